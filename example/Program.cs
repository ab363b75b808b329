// The example host: starts the game in a mode and plays it as a person would, printing what it shows.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program {

	static Dictionary<string, string> buttons = new Dictionary<string, string> {
		{ "sdk-vs-sdk", "OnSDKvsSDK" }, { "you-vs-sdk", "OnSDKvsHuman" }, { "human-vs-human", "OnHumanvsHuman" }, { "cube", null }
	};

	static int Main(string[] args) {
		string mode = args.Length > 0 ? args[0] : "";
		if(!buttons.ContainsKey(mode)) {
			Console.Error.WriteLine("usage: example sdk-vs-sdk|you-vs-sdk|human-vs-human|cube [settings-base-url]");
			return 2;
		}
		Scenes.Boot(mode, args.Length > 1 ? args[1] : null);
		Application.Frame();
		Console.WriteLine("scene 0 draws: " + string.Join(", ", GUI.drawn));
		Scenes.Run(3);
		Console.WriteLine("scene: " + Application.loadedLevelName);
		if(mode == "cube") {
			PlayCube();
			return 0;
		}
		Menu();
		PlayBall(mode);
		Console.WriteLine("the menu again:");
		PlayBall(mode);
		return 0;
	}

	static void Menu() {
		foreach(string n in new[] { "Title", "SdkVsSdk", "YouVsSdk" }) {
			UILabel l = GameObject.Find("menu/" + n).GetComponent<UILabel>();
			Console.WriteLine("  " + n + ": \"" + l.text + "\" " + l.color);
		}
	}

	// Clicks the mode's menu button and plays two rounds, one landing on each side, then pauses,
	// resumes and leaves for the menu. Human sides are driven with the keys.
	static void PlayBall(string mode) {
		GameObject.Find("levelLoader").SendMessage(buttons[mode]);
		Scenes.Run(2);
		ControlGame game = GameObject.Find("game").GetComponent<ControlGame>();
		Console.WriteLine("scene: " + Application.loadedLevelName + ", mode " + mode);
		Players(game);
		GameObject flour = GameObject.Find("flour");
		foreach(GameObject p in new[] { game.leftPlayer, game.rightPlayer })
			flour.SendMessage("OnCollisionEnter2D", new Collision2D(p));
		foreach(float landing in new[] { -3f, 3f }) {
			Scenes.Run(152);
			Console.WriteLine("serve above x " + game.ball.transform.position.x.ToString("F1"));
			if(mode != "sdk-vs-sdk") {
				Input.pressed.Add(KeyCode.W);
				Input.held.Add(landing < 0 ? KeyCode.A : KeyCode.D);
			}
			Scenes.Run(25);
			Input.held.Clear();
			Players(game);
			game.ball.SendMessage("OnCollisionEnter2D", new Collision2D(game.ball.transform.position.x < 0 ? game.leftPlayer : game.rightPlayer));
			game.ball.transform.position = new Vector3(landing, -9);
			flour.SendMessage("OnCollisionEnter2D", new Collision2D(game.ball));
			Console.WriteLine("ball lands at x " + landing + ", count " + game.count.text);
		}
		Scenes.Press(KeyCode.Escape);
		Console.WriteLine("Escape: timeScale " + Time.timeScale + ", pause screen shown " + game.pauseScreen.activeSelf);
		game.gameObject.SendMessage("OnResume");
		Console.WriteLine("OnResume: timeScale " + Time.timeScale + ", pause screen shown " + game.pauseScreen.activeSelf);
		Scenes.Press(KeyCode.Escape);
		Scenes.Press(KeyCode.Escape);
		Console.WriteLine("Escape twice: scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
	}

	// The start tap, then taps on the right and left halves by turns; the host moves the ragdoll as
	// its velocity and gravity would and keeps the camera at its highest point. Then it touches a
	// wall and an obstacle.
	static void PlayCube() {
		bool over = false;
		GameEventManager.GameOver += () => over = true;
		Cube cube = GameObject.Find("ragdoll").GetComponent<Cube>();
		Rigidbody body = cube.GetComponent<Rigidbody>();
		Transform camera = Camera.main.transform;
		GameEventManager.TriggerGameStart();
		Console.WriteLine("start tap");
		for(int frame = 0; cube.scores <= 105 && !over; frame++) {
			if(frame % 25 == 0)
				Scenes.Tap(frame % 50 == 0 ? 1000 : 200);
			else
				Application.Frame();
			body.velocity = body.velocity + new Vector3(0, -9.81f * Time.deltaTime, 0);
			cube.transform.Translate(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime, 0);
			camera.position = new Vector3(0, Math.Max(camera.position.y, cube.transform.position.y));
			if(Camera.main.WorldToViewportPoint(cube.transform.position).y < 0)
				cube.gameObject.SendMessage("OnBecameInvisible");
			if(frame % 100 == 0)
				CubeStatus(cube, over);
		}
		CubeStatus(cube, over);
		cube.gameObject.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Element1")));
		Console.WriteLine("touches a Wall: over " + over);
		cube.gameObject.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("smallObstacles").transform.GetChild(0).gameObject));
		Console.WriteLine("touches an obstacle: over " + over + ", best score saved " + PlayerPrefs.GetInt("hight_score_cube"));
	}

	static void CubeStatus(Cube cube, bool over) {
		Transform small = GameObject.Find("smallObstacles").transform;
		Console.WriteLine("score " + cube.scores + ", over " + over + ", best " + PlayerPrefs.GetInt("hight_score_cube")
			+ ", elements at y " + GameObject.Find("Element1").transform.position.y + " and " + GameObject.Find("Element2").transform.position.y
			+ ", bars " + GameObject.Find("obstacles/left").transform.localScale.x.ToString("F2") + " and " + GameObject.Find("obstacles/right").transform.localScale.x.ToString("F2") + " wide"
			+ ", small obstacles at " + small.GetChild(0).position + " turned " + small.GetChild(0).eulerAngles.z.ToString("F0") + " and " + small.GetChild(1).position);
	}

	static void Players(ControlGame game) {
		foreach(GameObject p in new[] { game.leftPlayer, game.rightPlayer })
			Console.WriteLine("  " + p.name + " (" + p.GetComponent<ControlPlayer>().GetType().Name + ") at " + p.transform.position);
	}

}
