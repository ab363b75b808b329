/// <summary>
/// The cube game's start and end. Cube listens to both; the start tap raises GameStart and Cube
/// raises GameOver. A fresh start of the app has no listeners.
/// </summary>
public static class GameEventManager {

	public delegate void GameEvent();

	public static GameEvent GameStart;
	public static GameEvent GameOver;

	public static void TriggerGameStart() {
		if(GameStart != null)
			GameStart();
	}

	public static void TriggerGameOver() {
		if(GameOver != null)
			GameOver();
	}
}
