/*
 * At start, fills three labels with text fetched from JsonTools by key and colors from ColorTool;
 * the title has its own color key, the other two share one.
 */
using UnityEngine;

public class NGUITool : MonoBehaviour {

	public UILabel Title;
	public UILabel SdkVsSdk;
	public UILabel YouVsSdk;

	// Use this for initialization
	void Start () {
		Title.color = ColorTool.getColor ("GUITitleColor");
		Title.text = JsonTools.getString ("name");
		SdkVsSdk.color = ColorTool.getColor ("GUITextColor");
		SdkVsSdk.text = JsonTools.getString ("SdkVsSdk");
		YouVsSdk.color = ColorTool.getColor ("GUITextColor");
		YouVsSdk.text = JsonTools.getString ("YouVsSdk");
    }

	// Update is called once per frame
	void Update () {
	}
}
