/*
 * Reads string settings from a JSON file. getJson is a coroutine that downloads settings.json
 * through WWW, stores the text in the static json, then loads scene 1. getString parses that text
 * with MiniJSON on every call, and getStringColor substitutes "ffffff" when nothing is found.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

public class JsonTools {

    public static string json;
    public static string getString(string key) {
		getJson();
		if(json != null) {
			// MiniJSON yields a generic dictionary, and its non-generic indexer returns null for a
			// missing key, so getString returns null.
			IDictionary dictionary = (IDictionary)Json.Deserialize(json);	
			return (string)dictionary[key];
		}
		return null;
	}
	public static string getStringColor(string key) {
		string color = getString(key);
		if(color != null)
		   return color;
		return "ffffff";
	}
	
	public static IEnumerator getJson(){
	    WWW www = new WWW(pathTool.getPath("settings.json"));
	    yield return www;
	    json = www.text;
		// The text is stored before the next scene loads, so readers there can find it.
		Application.LoadLevel(1); 
	}
}
