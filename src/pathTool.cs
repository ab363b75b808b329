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

		// The path points inside the packaged Android archive, so baseURL plays no part here.
		string path = "jar:file://" + Application.dataPath + "!/assets/" + filename;
		return path;
	}
}
