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
	/// Only returns the mode; this object is not destroyed here.
	/// </summary>
	public virtual PlayersAmount GiveGameTypeAndKillYourSelf(){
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
	   // Escape quits the app wherever this object exists, including after the scene change, since
	   // it persists.
	   if(Input.GetKeyDown(KeyCode.Escape)){
        Application.Quit();    
    }
  }
}
