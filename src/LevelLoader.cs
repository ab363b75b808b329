using UnityEngine;

/// <summary>
/// Survives the scene change to carry the chosen mode into the "game" scene, where ControlGame
/// reads it.
/// </summary>
public class LevelLoader : MonoBehaviour {
	private PlayersAmount gametype;

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
	
	/// <summary>
	/// Returns the mode and destroys this object, so no loader outlives the game it started.
	/// </summary>
	public virtual PlayersAmount GiveGameTypeAndKillYourSelf(){
		Destroy(gameObject);
		return gametype;
	}
	
	
	public virtual void OnSDKvsSDK () {
		LoadLevelWithParams(PlayersAmount.None);
	}
	
	public virtual void OnSDKvsHuman () {
		LoadLevelWithParams(PlayersAmount.One);
	}
	
	public virtual void OnHumanvsHuman () {
		LoadLevelWithParams(PlayersAmount.Two);
	}
	
	virtual protected void LoadLevelWithParams(PlayersAmount parametrs){
		gametype = parametrs;
		Application.LoadLevel("game");
	}
	
	public virtual void Update() {
	   // Escape quits the app from the menu; the game destroys this object once it has the mode.
	   if(Input.GetKeyDown(KeyCode.Escape)){
        Application.Quit();    
    }
  }
}
