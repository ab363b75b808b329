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
		Press(KeyCode.Escape);
		Console.WriteLine("Escape: timeScale " + Time.timeScale + ", pause screen shown " + game.pauseScreen.activeSelf);
		game.gameObject.SendMessage("OnResume");
		Console.WriteLine("OnResume: timeScale " + Time.timeScale + ", pause screen shown " + game.pauseScreen.activeSelf);
		Press(KeyCode.Escape);
		Press(KeyCode.Escape);
		Console.WriteLine("Escape twice: scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
	}

	static void Players(ControlGame game) {
		foreach(GameObject p in new[] { game.leftPlayer, game.rightPlayer })
			Console.WriteLine("  " + p.name + " (" + p.GetComponent<ControlPlayer>().GetType().Name + ") at " + p.transform.position);
	}

	static void Press(KeyCode key) {
		Input.pressed.Add(key);
		Application.Frame();
	}
}
