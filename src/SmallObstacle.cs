using UnityEngine;

/// <summary>
/// Placed once at a random spot in the parent's local space. Spinning and sideways drift switch on
/// past score thresholds read from the "ragdoll" Cube.
/// </summary>
public class SmallObstacle : MonoBehaviour {
	private float miny;
	private float minx = -3f;
	private float maxx = 3f;
	private float maxy = 6f;
	private float min_rotation = 1f;
	private float max_rotation = 5f;
	private float rotation = 1f;
	private float translation;
	private float  translation_step = 0.01f;
	private int direction = 1;
	private Cube CubeScript;
	// Use this for initialization
	void Start () {
		transform.localPosition = new Vector3( 
			Random.Range(minx, maxx),
			Random.Range(miny, maxy),
			0f
		);
		CubeScript = GameObject.Find("ragdoll").GetComponent<Cube>();
	}
	
	// Update is called once per frame
	void Update () {
		if (CubeScript.scores >= 50) {
			if (CubeScript.scores == 50) {
				rotation = Random.Range(min_rotation, max_rotation);
			}
			transform.Rotate(0f,0f,rotation); 
		}
		if (CubeScript.scores >= 100) {
			if (CubeScript.scores == 100) {
				direction = (Random.Range(0, 2) == 0) ? 1 : -1;
			}
			if (Mathf.Abs(translation) >= 5) {
				translation = 0f;
				direction = direction * -1;
			}
			// translation_step is a fixed step per frame, so the drift speed depends on frame rate.
			transform.Translate(direction * translation_step, 0f, 0f);
			// translation is the signed offset drifted since the last reset.
			translation += direction * translation_step;

		}
	}
}
