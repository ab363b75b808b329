/*
 * Computer player. Each frame it looks up the ball. If the ball is on its own half and the round
 * is running, it chases the ball and jumps under it. Otherwise it walks back to a point halfway to
 * its own wall. Start lowers its speed to 2.
 */
using UnityEngine;

public class ControlPlayerAI : ControlPlayer {

	public GameObject wall;
	public float ballHitOffset = 0.5f;
	public float decisionTime = 0.02f;
	private float randomOffset;
	public float accuracy = 0.12f;
	public float hieghtDiaposon = 1f;
	private Vector2 ballPos;
	private Vector2 lastPos;
	protected Directrion side;
	private float startPoint;
	
	
		
	public override void Start () {
		base.Start();
		// The side comes from the spawn position chosen by ControlGame.
		side = GetPersSide();
		startPoint = GetStartPoint(side);
		wall = GameObject.Find("Walls/wallRight");
		step = 2f;
	}
	
	public override void Update () {
		base.Update();
		ball = GameObject.Find("ball");
		if(ball != null) {
			if(BallSideCheck() == side && !stop) {
			  DecisionMaker();
			} else {
			    ReturnToStartPoint();
			}
		}
	
	}
	
	protected void ReturnToStartPoint() {
		MoveTo(startPoint);
	}
	
	protected void DecisionMaker() {
		// The offset lies in [-ballHitOffset, 0] and flips sign for the left side. With a roll of
		// -0.3, the right player aims at ball.x+0.3 and the left at ball.x-0.3, the outer side of
		// the ball for each.
		randomOffset = Random.Range(-ballHitOffset, 0);
		if(side == Directrion.Left )
			randomOffset *= -1f;
		ballPos.x = ball.transform.position.x;
		ballPos.y = ball.transform.position.y;
		if(ballPos.y < 1)
		{
			MoveTo(ballPos.x - randomOffset);
		}
		else
		{
			MoveTo(ballPos.x);
		}
		
		// The AI jumps only within ±ballHitOffset of the ball's x, below the ball, and while the
		// ball is at or under y=0.
		if(Diaposon(ballPos.x - ballHitOffset,
			 ballPos.x + ballHitOffset,
			 transform.position.x))
		{
			if(transform.position.y < ballPos.y &&  ballPos.y <= 0)
				Jump();
		}
	}
	
	protected void MoveTo(float xPos)
	{	
		// lastPos is updated only after a move, so once the AI has stopped inside target±accuracy
		// it stays idle. With accuracy 0.12, target 3 and lastPos 2.95, it does not move.
		if(xPos - accuracy < lastPos.x && lastPos.x < xPos + accuracy)
			return;
		if(transform.position.x<xPos)
			MoveRight();
		else
			MoveLeft();		
		lastPos = transform.position;
	}
}
