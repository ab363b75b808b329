/*
 * Loops two wall elements: when the front of the queue has left the camera view from below, it
 * moves delta_position above the other and rejoins at the back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WallManager : MonoBehaviour 
{
	public GameObject pref_obstacle;
	public GameObject pref_small_obstacle;
	public Vector3 position_obstacle;
	const float delta_position = 20f;
	Queue<Transform> q_elements;
	Queue<Transform> q_obstacles;

	// Use this for initialization
	void Start () 
	{
		q_elements = new Queue<Transform>();
		q_elements.Enqueue(GameObject.Find("Element1").transform);
		q_elements.Enqueue(GameObject.Find("Element2").transform);
	}
	
	// Update is called once per frame
	void Update () 
	{
		Transform old_element = q_elements.Peek();
		// Checks a point 10 units above the element; viewport y below 0 means it is off-screen
		// below.
		Vector3 bot_corner = new Vector3(0f, old_element.localPosition.y + 10f, 0f);
		if(Camera.main.WorldToViewportPoint(bot_corner).y < 0)
		{
			old_element = q_elements.Dequeue();
			old_element.localPosition = new Vector3(0f, q_elements.Peek().localPosition.y + delta_position, 0f);
			q_elements.Enqueue(old_element);
		}
	}
}
