/*
 * Keeps one instance alive across scene loads, clears any _RealTime object on wake, and can reload
 * scene 0 or set a base URL and refetch JSON.
 */
using UnityEngine;

public class ReloudTriger : MonoBehaviour {

	public static GameObject relouder = null;

	void Awake() {
		if(GameObject.Find("_RealTime")) {
			Destroy(GameObject.Find("_RealTime"));
		}
		if(relouder == null) {
			DontDestroyOnLoad(transform.gameObject);
			relouder = this.gameObject;
		}else{
			// Removes only this component, not its object.
			Destroy(this);	 
		}
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
	}

	void Reload(){
		Application.LoadLevel(0);
	}

	void SetBaseURL(string url){
		pathTool.setBaseURL(url);
		StartCoroutine(JsonTools.getJson());
	}
}
