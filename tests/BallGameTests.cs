using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BallGameTests {

	// Boots to the menu and clicks the button; with no button the loader is gone and "game" opens.
	static ControlGame Game(string button, string baseUrl = null) {
		Scenes.Boot("you-vs-sdk", baseUrl);
		Scenes.Run(3);
		if(button == null) {
			UnityEngine.Object.Destroy(GameObject.Find("levelLoader"));
			Application.LoadLevel("game");
		} else {
			GameObject.Find("levelLoader").SendMessage(button);
		}
		Scenes.Run(2);
		return GameObject.Find("game").GetComponent<ControlGame>();
	}

	static string[] Controllers(ControlGame game) {
		return new[] { game.leftPlayer, game.rightPlayer }.Select(p => p.GetComponent<ControlPlayer>().GetType().Name).ToArray();
	}

	static void Hit(string target, GameObject other, string message = "OnCollisionEnter2D") {
		GameObject.Find(target).SendMessage(message, new Collision2D(other));
	}

	static void Land(ControlGame game, float x) {
		game.ball.transform.position = new Vector3(x, -9);
		Hit("flour", game.ball);
	}

	static Rigidbody2D Body(GameObject g) {
		return g.GetComponent<Rigidbody2D>();
	}

	[Fact]
	public void MenuButtonOpensTheGameWithItsModeAndEscapeQuitsOnlyInTheMenu() {
		ControlGame game = Game("OnSDKvsHuman");
		Assert.Equal("game", Application.loadedLevelName);
		Assert.Equal(new[] { "ControlPlayerHuman", "ControlPlayerAI" }, Controllers(game));
		Assert.False(GameObject.Find("levelLoader"));
		Scenes.Press(KeyCode.Escape);
		Assert.False(Application.quitRequested);

		Scenes.Boot("you-vs-sdk", null);
		Scenes.Run(3);
		Scenes.Press(KeyCode.Escape);
		Assert.True(Application.quitRequested);
	}

	[Theory]
	[InlineData("OnSDKvsSDK", "ControlPlayerAI", "ControlPlayerAI")]
	[InlineData("OnHumanvsHuman", "ControlPlayerHuman", "ControlPlayerHuman")]
	[InlineData(null, "ControlPlayerAI", "ControlPlayerAI")]
	public void EachModeSpawnsItsPlayersAndNoLoaderGivesTwoComputers(string button, string left, string right) {
		Assert.Equal(new[] { left, right }, Controllers(Game(button)));
	}

	[Fact]
	public void ServeComesThreeSecondsAfterARoundAboveTheScorer() {
		ControlGame game = Game("OnSDKvsSDK");
		Assert.Equal("0 : 0", game.count.text);
		Scenes.Run(145);
		Assert.Null(game.ball);
		Scenes.Run(7);
		Assert.Equal(-2, game.ball.transform.position.x, 0.01);
		Land(game, -3);
		Assert.Equal("0 : 1", game.count.text);
		Scenes.Run(152);
		Assert.True(game.ball.transform.position.x > 0);
		Assert.Equal(2, Enumerable.Range(0, 100).Select(i => game.GetFirstPlayer()).Distinct().Count());
	}

	[Fact]
	public void ASecondLandingOfTheSameBallEndsNoRound() {
		ControlGame game = Game("OnSDKvsSDK");
		Scenes.Run(152);
		Land(game, -3);
		Land(game, 3);
		Assert.Equal("0 : 1", game.count.text);
	}

	[Fact]
	public void EscapePausesOnResumeGoesOnAndEscapeWhilePausedOpensTheMenuRunning() {
		ControlGame game = Game("OnSDKvsHuman");
		Scenes.Press(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.pauseScreen.activeSelf);
		game.gameObject.SendMessage("OnResume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.pauseScreen.activeSelf);
		Scenes.Press(KeyCode.Escape);
		Scenes.Press(KeyCode.Escape);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ServedBallHangsUntilAPlayerTouchesItAndOnlyPlayersOnTheFloorJump() {
		ControlGame game = Game("OnHumanvsHuman");
		Scenes.Run(152);
		Hit("ball", GameObject.Find("flour"));
		Assert.Equal(0, Body(game.ball).gravityScale);
		Hit("ball", game.leftPlayer);
		Assert.Equal(1, Body(game.ball).gravityScale);

		Hit("flour", game.leftPlayer);
		Hit("flour", game.leftPlayer, "OnCollisionExit2D");
		Hit("flour", game.rightPlayer);
		Scenes.Press(KeyCode.W);
		Assert.Equal(0, Body(game.leftPlayer).velocity.y);
		Assert.True(Body(game.rightPlayer).velocity.y > 0);
		Assert.Equal("0 : 0", game.count.text);
	}

	[Fact]
	public void KeysMoveTheHumanPlayer() {
		ControlGame game = Game("OnSDKvsHuman");
		Input.held.Add(KeyCode.D);
		Scenes.Run(10);
		Assert.Equal(-2 + 1.2f, game.leftPlayer.transform.position.x, 3);
		Input.held.Clear();
		Input.held.Add(KeyCode.A);
		Scenes.Run(5);
		Input.held.Clear();
		Assert.Equal(-2 + 0.6f, game.leftPlayer.transform.position.x, 3);
	}

	[Fact]
	public void AndroidTouchQuartersMoveLeftMoveRightDoNothingAndJump() {
		ControlGame game = Game("OnSDKvsHuman");
		Application.platform = RuntimePlatform.Android;
		Hit("flour", game.leftPlayer);
		float[] xs = new[] { 100f, 400f, 800f, 320f, 1100f }.Select(x => {
			Input.touches.Add(new Touch { position = new Vector2(x, 50), phase = TouchPhase.Stationary });
			Application.Frame();
			Input.touches.Clear();
			return game.leftPlayer.transform.position.x;
		}).ToArray();
		Assert.Equal(new[] { -2.12f, -2f, -2f, -2f, -2f }, xs.Select(x => (float)Math.Round(x, 3)));
		Assert.True(Body(game.leftPlayer).velocity.y > 0);
	}

	[Fact]
	public void ComputerChasesTheBallOnItsSideAndJumpsUnderALowBall() {
		ControlGame game = Game("OnSDKvsSDK");
		Scenes.Run(152);
		GameObject ai = game.rightPlayer;
		Hit("flour", ai);
		game.ball.transform.position = new Vector3(5, 3);
		Scenes.Run(100);
		Assert.Equal(5, ai.transform.position.x, 0.2);
		Assert.Equal(0, Body(ai).velocity.y);
		game.ball.transform.position = new Vector3(5, -1);
		Application.Frame();
		Assert.True(Body(ai).velocity.y > 0);
	}

	[Fact]
	public void ComputerGoesHomeWhileTheBallIsAwayOrTheRoundIsStopped() {
		ControlGame game = Game("OnSDKvsSDK");
		Scenes.Run(190);
		GameObject ai = game.rightPlayer;
		Assert.Equal(3, ai.transform.position.x, 0.2);
		game.ball.transform.position = new Vector3(5, 3);
		Scenes.Run(30);
		Land(game, 5);
		Scenes.Run(60);
		Assert.Equal(3, ai.transform.position.x, 0.2);
	}

	[Fact]
	public void SettingsPaintPlayersBallCameraFloorAndBackground() {
		ControlGame game = Game("OnSDKvsSDK");
		Scenes.Run(154);
		Material player = game.leftPlayer.GetComponent<Renderer>().material;
		Assert.Equal(new Color(1, 0, 0, 1), player.color);
		Assert.Equal("Diffuse", player.shader.name);
		Assert.Equal(new Color(1, 128 / 255f, 0, 1), game.ball.GetComponent<SpriteRenderer>().color);
		Assert.Equal(new Color(30 / 255f, 144 / 255f, 1, 1), Camera.main.backgroundColor);
		Assert.Equal(100, GameObject.Find("flour").GetComponent<Renderer>().material.mainTexture.width);
		SpriteRenderer background = GameObject.Find("background").GetComponent<SpriteRenderer>();
		Assert.True(background.enabled);
		Assert.Equal(2, background.sprite.bounds.size.x);
		Assert.Equal(20f / 720 * 1280 / 2, background.transform.localScale.x, 3);
		Assert.Equal(10, background.transform.localScale.y, 3);
	}

	[Fact]
	public void AnImageKeyOfTwoCharactersLeavesTheTextureAlone() {
		string url = LoaderAndMenuTests.Folder("{\"FlourImage\":\"ab\",\"BackgroundImage\":\"ab\"}");
		File.Copy(Path.Combine(new Uri(url).LocalPath, "blank.png"), Path.Combine(new Uri(url).LocalPath, "ab"));
		Game("OnSDKvsSDK", url);
		Scenes.Run(2);
		Assert.Null(GameObject.Find("flour").GetComponent<Renderer>().material.mainTexture);
		SpriteRenderer background = GameObject.Find("background").GetComponent<SpriteRenderer>();
		Assert.Equal(4 / 50f, background.sprite.bounds.size.x);
		Assert.True(background.enabled);
	}
}
