/*
 * Base behavior shared by human and AI players. It moves sideways at step units per second and
 * jumps only while floor contact allows it. ControlGame calls Init and sends StartRound and
 * StopRound, and BallDetection sends OnTheFlour. Subclasses decide when to call MoveLeft,
 * MoveRight and Jump from Update.
 */
using UnityEngine;

public class ControlPlayer : MonoBehaviour {
	public GameObject ball;
	public GameObject gate;
	public GameObject flour;
	public float step = 6;
	public float jumpHight = 10;
	
	/// <summary>
	/// This stays false until BallDetection reports floor contact, and each jump clears it.
	/// </summary>
	private bool canJump = false;
	
	protected bool stop = false;
	protected GameObject game;
	
	virtual public void Init(GameObject ball, GameObject gate, GameObject flour) {
		this.ball = ball;
		this.gate = gate;
		this.flour = flour;
		GetPersSide();
	}
	
	virtual public void Start () {}
	
	virtual public void Update () {}
	
	virtual public void MoveRight() {
		Move(Directrion.Right);
	}
	
	virtual public void MoveLeft(){
		Move(Directrion.Left);
	}
	
	
	virtual public void Jump () {
	  Debug.Log("Jump Try");
      	if(canJump) {
			// The force scales with mass, so the upward acceleration is 800 whatever the body's
			// mass.
			rigidbody2D.AddForce(new Vector3(0,rigidbody2D.mass*800));
		  	canJump = false;
		}
	}
	
	virtual protected void Move(Directrion d) {
		float step = (d==Directrion.Right)?this.step:(-1f)*this.step;
		// With step 6 and deltaTime 0.02, one frame moves 0.12 units. The two-argument Vector3
		// resets z to 0.
		transform.position = new Vector3(transform.position.x + step*Time.deltaTime, transform.position.y);
	}
	
	/// <summary>
	/// A ball at exactly x = 0 counts as Left.
	/// </summary>
	virtual protected Directrion BallSideCheck() {
		if(ball.transform.position.x>0)
		    return Directrion.Right;
		return Directrion.Left;
	}
	
	virtual protected Directrion GetPersSide() {
		return (transform.position.x>0)?Directrion.Right:Directrion.Left;
	}
	
	virtual protected float GetStartPoint(Directrion side)
	{	
		if(side == Directrion.Left) {
			GameObject wall = GameObject.Find("Walls/wallLeft");
			// The start point is half the wall's x. A wall at -8 gives -4.
			return (wall.transform.position.x) / 2; } else {
			GameObject wall = GameObject.Find("Walls/wallRight");
			return (wall.transform.position.x) / 2;
		}		
	}

	
	/// <summary>
	/// BallDetection sends true on collision enter and false on exit.
	/// </summary>
	virtual protected void OnTheFlour(bool onFlour) {
		canJump = onFlour;			
	}
	
	virtual public void StopRound() {
		stop = true;
	}
	
	virtual public void StartRound() {
		stop = false;
	}
	
	public bool Diaposon(float min, float max, float value){
		// Both bounds are exclusive, so a value equal to min or max returns false.
		return (value>min && value<max)?true:false;
	}
}
