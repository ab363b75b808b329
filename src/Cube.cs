/*
 * Controls a tap-to-jump ragdoll. GameEventManager's start and over events switch play on and off.
 * A tap queues a jump that FixedUpdate applies as a velocity change, mirrored sideways by the
 * tapped half of the screen. The score is the highest truncated local y plus 12. Any non-Wall
 * collision or leaving the view ends the game, and PlayerPrefs stores a beaten best score.
 */
using UnityEngine;

public class Cube : MonoBehaviour {

	public Vector3 jumpVelocity;
	public int scores;
	public int best_scores;

	/// <summary>
	/// AddForceAtPosition takes this as a world point, so the body also receives a spin.
	/// </summary>
	private Vector3 pos = new Vector3(0, 1, 0);
	private Rigidbody myRigidbody;
	private bool isGamePlayed;
	private bool jump;
	
	// Use this for initialization
	void Start () {
		// The handlers are removed in OnDestroy so the static events drop this object.
		GameEventManager.GameStart += HandleGameStart;	
		GameEventManager.GameOver += HandleGameOver;
		scores = 0;
		// The forces go to the Rigidbody of the object named "ragdoll".
		myRigidbody = GameObject.Find("ragdoll").GetComponent<Rigidbody>();
		if (PlayerPrefs.HasKey("hight_score_cube")) {
			best_scores = PlayerPrefs.GetInt("hight_score_cube");
		}
		else {
			best_scores = 0;
		}
	}

	void HandleGameOver ()
	{
		isGamePlayed = false;
		if (scores > best_scores) {
			PlayerPrefs.SetInt("hight_score_cube", scores);
		}
	}

	void HandleGameStart ()
	{
		isGamePlayed = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(isGamePlayed == false)
		    return;
		// A tap is seen only in the frame it happens, which may have no physics step; the jump is
		// kept for the next FixedUpdate.
		if (Input.GetKeyDown(KeyCode.Mouse0)) {
			jump = true;
		}
		if (scores < 0) {
			scores = 0;
		}
		if (scores < (int)transform.localPosition.y + 12) {
			// The cast truncates toward zero: y 3.7 gives 15, and y -0.5 gives 12. The score only
			// rises.
			scores = (int)transform.localPosition.y + 12;
		}
	}

	void FixedUpdate () {
		if(isGamePlayed == false)
		    return;
		if (jump) {
			jump = false;
			var vel = jumpVelocity;

			vel.x *= Input.mousePosition.x < Screen.width/2 ? -1 : 1;

			// Zeroing velocity first makes each jump independent of the current fall.
			myRigidbody.velocity = Vector3.zero;
			myRigidbody.AddForceAtPosition( vel, pos, ForceMode.VelocityChange );
		}		
	}
	void OnDestroy () {
		GameEventManager.GameStart -= HandleGameStart;
		GameEventManager.GameOver -= HandleGameOver;
	}

	void OnCollisionEnter(Collision c)
    {
        if (c.collider.gameObject.tag == "Wall")
            return;

        GameEventManager.TriggerGameOver();
    }

	void OnBecameInvisible() {
		// Disabling stops Update and FixedUpdate, so no jump or score follows.
		this.enabled = false;
		GameEventManager.TriggerGameOver();
	}
}
