/*
 * Hides the sprite, downloads the image whose path is stored under key url, makes it a centered
 * sprite at 50 pixels per unit, then shows the renderer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class TextureTool2D : MonoBehaviour {

	public string url = null;

	IEnumerator Start() {
		SpriteRenderer sr = GetComponent<SpriteRenderer> ();
		sr.enabled = false;
		WWW www = new WWW(pathTool.getPath(JsonTools.getString(url)));
		yield return www;
		Texture2D t = www.texture;
		if (JsonTools.getString (url).Length > 2 && t != null) {
			Sprite sprite = Sprite.Create (t,new Rect(0,0,t.width,t.height),new Vector2(.5f,.5f),50f);
			if(sr != null){
				sr.sprite = sprite;
			}
		}
		// Runs whether or not the load succeeded.
		sr.enabled = true;
		
	}

	void Update () {
		
	}

	void OnGUI() {
	}
}
