/*
 * Sets this camera's background to the settings color stored under key.
 */
using UnityEngine;

public class CameraTool : MonoBehaviour {
	public string key;
	void Start () {
		gameObject.camera.backgroundColor = ColorTool.getColor(key);
	}
	void Update () {
		
	}
}
