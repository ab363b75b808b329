// Stand-in for NGUI's UILabel, not the library: only the text and colour the scripts set.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
	public Color color = Color.white;
}
