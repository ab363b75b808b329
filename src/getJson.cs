using UnityEngine;

public class getJson : MonoBehaviour {

	public bool ready;

	// Use this for initialization
	void Start () {
		StartCoroutine(JsonTools.getJson());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI() {
		string msg = "OPEN DATA...";
		// Width assumes about 10 pixels per character, so the label is centred horizontally at
		// mid-screen height.
		int bw = (msg.Length)*10;

		GUI.Label(new Rect((Screen.width/2)-(bw/2),(Screen.height/2), bw, 20), msg);
	}
}
