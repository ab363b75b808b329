// The example host: starts the game in a mode and plays it as a person would, printing what it shows.
using System;
using UnityEngine;

static class Program {

	static int Main(string[] args) {
		string mode = args.Length > 0 ? args[0] : "";
		if(Array.IndexOf(new[] { "sdk-vs-sdk", "you-vs-sdk", "human-vs-human", "cube" }, mode) < 0) {
			Console.Error.WriteLine("usage: example sdk-vs-sdk|you-vs-sdk|human-vs-human|cube [settings-base-url]");
			return 2;
		}
		Scenes.Boot(mode, args.Length > 1 ? args[1] : null);
		Application.Frame();
		Console.WriteLine("scene 0 draws: " + string.Join(", ", GUI.drawn));
		Scenes.Run(3);
		Console.WriteLine("scene: " + Application.loadedLevelName);
		Menu();
		return 0;
	}

	static void Menu() {
		foreach(string n in new[] { "Title", "SdkVsSdk", "YouVsSdk" }) {
			UILabel l = GameObject.Find("menu/" + n).GetComponent<UILabel>();
			Console.WriteLine("  " + n + ": \"" + l.text + "\" " + l.color);
		}
	}
}
