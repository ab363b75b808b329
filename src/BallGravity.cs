/*
 * Keeps gravity off the ball until a player first touches it, then sets gravityScale to 1.
 */
using UnityEngine;

public class BallGravity : MonoBehaviour {

	virtual public void OnCollisionEnter2D(Collision2D coll){
		if(this.rigidbody2D.gravityScale!=0)return;
		if(coll.gameObject.GetComponent<ControlPlayer>()!=null)
		{
			this.rigidbody2D.gravityScale = 1;
		}
	}
}
