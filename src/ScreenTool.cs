using UnityEngine;

public class ScreenTool : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		float orthoSize = Camera.main.orthographicSize * 2.0f;
		// Visible world width equals the visible height times the screen aspect, e.g. 10 units
		// high on 1920x1080 gives about 17.8 wide.
		float scale = orthoSize/Screen.height*Screen.width;
		transform.localScale =new Vector3(scale / sr.sprite.bounds.size.x,orthoSize / sr.sprite.bounds.size.y, 1);
	}
}
