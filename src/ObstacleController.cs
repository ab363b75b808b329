/*
 * Stretches two obstacle pieces along x to open and close a gap. The shared current_distance,
 * starting at 12, tracks that gap. Each frame each side grows or shrinks by its speed times
 * deltaTime. If the gap would fall below minDistance or a width below minSize, that side reverses
 * and both speeds are rolled again.
 */
using UnityEngine;

public class ObstacleController : MonoBehaviour {
	private const float maxDistance = 12f;
	public float minSize;
	public float maxSize;
	public float minDistance;
	public float minSpeed;
	public float maxSpeed;
	public Transform left;
	public Transform right;


	private float lspeed;
	private float rspeed;
	private float ldirection;
	private float rdirection;
	private float current_distance;

	// Use this for initialization
	void Start () {
		current_distance = maxDistance;
		lspeed = Random.Range(minSpeed, maxSpeed);
		rspeed = Random.Range(minSpeed, maxSpeed);
		ldirection = 1f;
		rdirection = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		ChangeWidth(left, lspeed * Time.deltaTime, ref ldirection);
		ChangeWidth(right, rspeed * Time.deltaTime, ref rdirection);
	}

	private void ChangeWidth(Transform obj, float delta, ref float direction) {
		// With gap 3, minDistance 2.5, delta 0.6 and direction 1, the result 2.4 is too small. The
		// side reverses and does not move this frame.
		if ((current_distance - delta * direction < minDistance) || (obj.localScale.x + delta *direction < minSize)) {
			// Both speeds are rolled again, even though only this side reverses.
			lspeed = Random.Range(minSpeed, maxSpeed);
			rspeed = Random.Range(minSpeed, maxSpeed);
			direction *= -1f;
			return;
		}
		// Because the gap is shared, one side growing also narrows the room left for the other.
		current_distance -= delta * direction;
		obj.localScale = new Vector3(
			obj.localScale.x + delta * direction,
			obj.localScale.y,
			obj.localScale.z
		);
	}
}
