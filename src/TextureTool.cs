/*
 * Fetches an image from the path stored under key url and sets it as the material's main texture
 * when the stored value exceeds two characters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TextureTool : MonoBehaviour {

	public string url = null;


	IEnumerator Start() {
		WWW www = new WWW(pathTool.getPath(JsonTools.getString(url)));
		yield return www;
		Texture t = null;
		Debug.Log (www.error);
		if (JsonTools.getString(url).Length>2) {
			t = www.texture;
			if (t != null) {
				renderer.material.mainTexture = t;
			}
		}
    }
}
