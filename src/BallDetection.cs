/*
 * Reports collisions with this object to the match controller and the players. Start takes the
 * ball and both players from the ControlGame on the object named "game". A collision with an
 * object named "ball" sends BallOnTheFlour to that object. Collision enter and exit send
 * OnTheFlour true or false to either cached player, which switches its permission to jump.
 */
using UnityEngine;

public class BallDetection : MonoBehaviour {

	public GameObject game;
	
	public GameObject ball;
	public GameObject leftPlayer;
	public GameObject rightPlayer;
		
	virtual public void Start () {
		GameObject gameCtr = GameObject.Find("game");
		ball = gameCtr.GetComponent<ControlGame>().ball;
		leftPlayer = gameCtr.GetComponent<ControlGame>().leftPlayer;
		rightPlayer = gameCtr.GetComponent<ControlGame>().rightPlayer;
	}
	
	
	virtual public void OnCollisionEnter2D(Collision2D coll) {
	Debug.Log(coll.gameObject.name);
		if(coll.gameObject.name == "ball")
		{
			GameObject.Find("game").SendMessage("BallOnTheFlour");
		}
		PlayersPermotions(coll, true);
	}
	
	virtual public void OnCollisionExit2D(Collision2D coll) {
		PlayersPermotions(coll, false);
	}
	
	virtual protected void PlayersPermotions(Collision2D coll, bool permition) {
		if(coll.gameObject == leftPlayer || coll.gameObject == rightPlayer)
		{	
				coll.gameObject.SendMessage("OnTheFlour",permition);	
		}
	}
}
