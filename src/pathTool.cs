using UnityEngine;

public class pathTool : MonoBehaviour {
	public static string baseURL = null;

	public static void setBaseURL(string url){
		baseURL = url;
	}

	public static string getBaseURL(){
		return baseURL;
	}

	public static string getPath(string filename){

		// A base URL set by the outside command wins; else the path points inside the packaged
		// Android archive.
		if(baseURL != null)
			return baseURL + filename;
		return "jar:file://" + Application.dataPath + "!/assets/" + filename;
	}
}
