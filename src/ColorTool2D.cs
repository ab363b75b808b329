using UnityEngine;

/// <summary>
/// Tints this object's SpriteRenderer from a six-digit hex settings string found by key. getColor
/// returns the same color for other callers, or opaque white when the lookup gives null.
/// </summary>
public class ColorTool2D : MonoBehaviour {
	public string key;
	private byte red;
	private byte green;
	private byte blue;
	
	private static int red_color = 0;
	private static int green_color = 1;
	private static int blue_color = 2;
	void Start () {
		string color = JsonTools.getStringColor(key);
		if(color != null) {
			red = getIntColor(color, red_color);
			green = getIntColor(color, green_color);
			blue = getIntColor(color, blue_color);	
			// GetComponent assumes a SpriteRenderer on the same object; without one the color
			// assignment throws.
			SpriteRenderer renderer = this.GetComponent<SpriteRenderer>();
			renderer.color = new Color32(red, green, blue,255);
		}
	}
	void Update () {
		
	}
	/// <summary>
	/// For "1a2b3c", channel 2 reads "3c", which gives 60; a string shorter than six digits throws
	/// in Substring.
	/// </summary>
	static byte getIntColor(string hex, int channel) {
	    return (byte)int.Parse(hex.Substring(channel * 2, 2), System.Globalization.NumberStyles.HexNumber);
	}
	public static Color getColor(string key) {
		string color = JsonTools.getStringColor(key);
		if(color != null) {
			byte r = getIntColor(color, red_color);
			byte g = getIntColor(color, green_color);
			byte b = getIntColor(color, blue_color);
		    return new Color32(r,g,b,255);
		}
		return new Color32(255,255,255,255);
	}
}
