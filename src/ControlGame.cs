/*
 * Runs a match. Start finds the mode left by the menu's LevelLoader, builds the two players and
 * calls BallOnTheFlour to close an empty first round. BallOnTheFlour scores the landed ball and
 * arms a one-shot timer. Update polls that timer, which calls StartRound to spawn a ball at the
 * last scorer and release both players. BallDetection calls BallOnTheFlour again when the ball
 * touches the floor, so rounds repeat. Players get StopRound and StartRound through SendMessage.
 */
using UnityEngine;

public class ControlGame : MonoBehaviour {

  
	public int roundsAmount = 7;
	public float endRoundTime = 3f;
	public Vector3 leftStartPos = new Vector3(-2f, -8, 0f);
	public Vector3 rightStartPos = new Vector3(2f, -8, 0f);
	private float ballStartHight = -0.1f;
	public float ballGateOffset = 2.2f;
	
	public int leftWins=0;
	public int rightWins=0;

	public bool ballOnTheFlour=false;
	public GameObject leftPlayer;
	public GameObject rightPlayer;
	public GameObject WinPlayer;
	public GameObject ball;
	public GameObject gate;
	public GameObject flour;
	private float timer;
	public UILabel count;
    public GameObject pauseScreen;
	// Use this for initialization
	public virtual void Start () {
		// gate takes whatever object is named "ball" at Start, and each player receives it through
		// Init.
		gate = GameObject.Find("ball");
		flour = GameObject.Find("flour");
		NewGame();		
	}
	virtual public void NewGame() {
		try {
		   // The catch takes any failure, such as a missing levelLoader, and then both sides are
		   // played by AI.
		   PlayersAmount type = GameObject.Find("levelLoader").GetComponent<LevelLoader>().GiveGameTypeAndKillYourSelf();
		   NewGame(type);
		} 
		catch
		{
		   NewGame(PlayersAmount.None);
		}
	}
	
	protected void NewBall() {
		float xPos = 0f;
		
		// The scorer serves. Before any point is scored, the left player serves.
		if(WinPlayer != null)
			xPos = WinPlayer.transform.position.x;
		else 
			xPos = leftPlayer.transform.position.x;
			
		ball = GameObject.Find("ball");	
		if(ball != null)
				Destroy(ball);
		// Instantiate names the copy with a "(Clone)" suffix, so it is renamed to "ball", the name
		// that BallDetection and the AI search for.
		ball = Instantiate(Resources.Load("ball")) as GameObject;
		ball.transform.position = new Vector2(xPos,  ballStartHight);
		ball.name = "ball";
		
		// Clearing the guard lets the next floor contact end this round.
		ballOnTheFlour = false;
	}
	/// <summary>
	/// The old players are destroyed and rebuilt. None makes both AI, One makes the left side
	/// human, and Two makes both human.
	/// </summary>
	virtual public void NewGame(PlayersAmount amount) {
		if(leftPlayer != null)
			Destroy(leftPlayer);
		if(rightPlayer != null)
			Destroy(rightPlayer);
		if(amount == PlayersAmount.None)
		{
			leftPlayer = LoadPers(Directrion.Left, false);
			rightPlayer = LoadPers(Directrion.Right, false);
		}
		if(amount == PlayersAmount.One)
		{
			leftPlayer = LoadPers(Directrion.Left, true);
			rightPlayer = LoadPers(Directrion.Right, false);
		}
		if(amount == PlayersAmount.Two)
		{	
			leftPlayer = LoadPers(Directrion.Left, true);
			rightPlayer = LoadPers(Directrion.Right, true);		
		}
		// The ball is still null here, so EndRound scores nothing and only the restart timer
		// starts.
		BallOnTheFlour();
	}
	
	virtual public GameObject LoadPers(Directrion side, bool isHuman) {
		Vector3 persPos = (side==Directrion.Left)?leftStartPos:rightStartPos;
		Object prefsLoader = (side==Directrion.Left)?Resources.Load("Player1"):Resources.Load("Player2");
		
		GameObject prefs = Instantiate(prefsLoader, persPos, Quaternion.identity) as GameObject;
		if(isHuman) {
			prefs.name = "Pers";
			prefs.AddComponent<ControlPlayerHuman>();
		} else {
			prefs.name = "PersAI";
			prefs.AddComponent<ControlPlayerAI>();
		}
		
		// ControlPlayerHuman and ControlPlayerAI derive from ControlPlayer, so GetComponent finds
		// the component just added.
		prefs.GetComponent<ControlPlayer>().Init(ball, gate, flour);
		
		return prefs;
	}
	
	bool timeInited = false;
	bool needTimer = false;
	float timeStart;
	float sec;
	/// <summary>
	/// This one-shot timer reads realtimeSinceStartup, so pausing through timeScale does not delay
	/// it. With sec 3 and a start of 10.0, it rings on the first frame after 13.0.
	/// </summary>
	void Timer () {
		if(!needTimer)
		    return;
		if(!timeInited)
		{
			timeStart = Time.realtimeSinceStartup;
			timeInited = true;
		}
		if (Time.realtimeSinceStartup-timeStart-sec>0)
		{
			TimerRing();
			needTimer = false;
		}
		
	}
	
	string methodName;
	
	public void TimerRing()
	{
		StartRound();
	}
	
	/// <summary>
	/// This only arms the timer. The start moment is taken on the next poll only if timeInited was
	/// cleared first, as BallOnTheFlour does.
	/// </summary>
	public void Timer(float seconds)
	{
		needTimer = true;		
		sec = seconds;
	}
	
	// Update is called once per frame
	virtual public void Update () {
	  Timer();
	  	// The first Escape pauses and shows pauseScreen. Escape while it is shown loads the menu,
	  	// with timeScale back at 1. OnResume undoes the pause.
	  	if(Input.GetKeyDown(KeyCode.Escape))
		{	
			Time.timeScale = 0f;
			if(pauseScreen.activeSelf == false)
			{
				pauseScreen.SetActive(true);
			}
			else
			{
				Time.timeScale = 1f;
				Application.LoadLevel("menu");
			}
		}
	}
	public void OnResume()
	{
		Time.timeScale = 1f;
		pauseScreen.SetActive(false);
	}
	/// <summary>
	/// A ball landing at x &lt; 0 gives the point to the right side, otherwise to the left. The
	/// player who scored serves next.
	/// </summary>
	public void EndRound() {
		// A ball at exactly x = 0 counts for the left side.
		if(ball != null) {
			if (ball.transform.position.x < 0) {
				
				rightWins++;
				WinPlayer = rightPlayer;
			} else {
				leftWins++;
				WinPlayer = leftPlayer;
			}	
		}
		count.text = leftWins.ToString() + " : " + rightWins.ToString();
		// SendMessage throws no error if a player lacks StopRound; both players rely on
		// ControlPlayer's handler.
		leftPlayer.SendMessage("StopRound");
		rightPlayer.SendMessage("StopRound");
	}
	
	public void StartRound() {
		NewBall();
		leftPlayer.SendMessage("StartRound");
		rightPlayer.SendMessage("StartRound");
	}
	
	/// <summary>
	/// The guard makes a round end only once per ball, and NewBall clears it. Resetting timeInited
	/// makes the endRoundTime delay count from now.
	/// </summary>
	public void BallOnTheFlour() {
		if(ballOnTheFlour) return;
		ballOnTheFlour = true;
		EndRound();
		timeInited = false;
		Timer(endRoundTime);
	}
	
	/// <summary>
	/// Random.Range returns a float in [-1, 1], and a draw of exactly 0 gives Left.
	/// </summary>
	public Directrion GetFirstPlayer() {
		float playerNumber = Random.Range(-1f,1f);
		return (playerNumber>0)?Directrion.Right:Directrion.Left;
	}
	
}
