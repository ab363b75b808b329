// The host's part: builds each scene's objects and the prefabs as a scene file and the inspector
// would hold them, packs assets/ as an Android build does, and boots the game.
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;

public static class Scenes {

	static string archive;

	// A fresh start of the app; "cube" has the cube jumper as scene 1, the ball modes a menu and a game.
	// A base URL is sent to the ReloudTriger object as the Android app does.
	public static void Boot(string mode, string baseUrl) {
		JsonTools.json = null;
		pathTool.baseURL = null;
		ReloudTriger.relouder = null;
		GameEventManager.GameStart = null;
		GameEventManager.GameOver = null;
		Application.dataPath = Archive();
		Application.Boot(mode == "cube" ? new[] { "loader", "cube" } : new[] { "loader", "menu", "game" }, Build);
		if(baseUrl != null)
			GameObject.Find("reloader").SendMessage("SetBaseURL", baseUrl);
	}

	public static void Run(int frames) {
		for(int i = 0; i < frames; i++)
			Application.Frame();
	}

	public static void Press(KeyCode key) {
		Input.pressed.Add(key);
		Application.Frame();
	}

	// A tap: mouse button 0 at this x.
	public static void Tap(float x) {
		Input.mousePosition = new Vector3(x, 300);
		Press(KeyCode.Mouse0);
	}

	static string Archive() {
		if(archive == null) {
			archive = Path.Combine(AppContext.BaseDirectory, "game.apk");
			File.Delete(archive);
			ZipFile.CreateFromDirectory(Path.Combine(AppContext.BaseDirectory, "assets"), archive, CompressionLevel.Fastest, true);
		}
		return archive;
	}

	static T Add<T>(string name, float x, float y) where T : Component, new() {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y);
		return g.AddComponent<T>();
	}

	static T Child<T>(Component parent, string name, float x, float y) where T : Component, new() {
		T c = Add<T>(name, x, y);
		c.transform.parent = parent.transform;
		return c;
	}

	static void Build(string scene) {
		if(scene == "loader") {
			Add<getJson>("loader", 0, 0);
			Add<ReloudTriger>("reloader", 0, 0);
		} else if(scene == "menu") {
			NGUITool gui = Add<NGUITool>("menu", 0, 0);
			gui.Title = Child<UILabel>(gui, "Title", 0, 3);
			gui.SdkVsSdk = Child<UILabel>(gui, "SdkVsSdk", 0, 0);
			gui.YouVsSdk = Child<UILabel>(gui, "YouVsSdk", 0, -3);
			Add<LevelLoader>("levelLoader", 0, 0);
			MainCamera();
		} else if(scene == "game") {
			ControlGame game = Add<ControlGame>("game", 0, 0);
			game.count = Child<UILabel>(game, "count", 0, 9);
			game.pauseScreen = Child<UILabel>(game, "pauseScreen", 0, 0).gameObject;
			game.pauseScreen.SetActive(false);
			BallDetection flour = Add<BallDetection>("flour", 0, -9);
			flour.gameObject.AddComponent<Renderer>();
			flour.gameObject.AddComponent<TextureTool>().url = "FlourImage";
			Transform walls = new GameObject("Walls").transform;
			Child<Collider>(walls, "wallLeft", -6, 0);
			Child<Collider>(walls, "wallRight", 6, 0);
			SpriteRenderer background = Add<SpriteRenderer>("background", 0, 0);
			background.sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(.5f, .5f), 50f);
			background.gameObject.AddComponent<TextureTool2D>().url = "BackgroundImage";
			background.gameObject.AddComponent<ColorTool2D>().key = "BackgroundColor";
			background.gameObject.AddComponent<ScreenTool>();
			MainCamera();
			GameObject ball = new GameObject("ball");
			ball.AddComponent<Rigidbody2D>().gravityScale = 0;
			ball.AddComponent<BallGravity>();
			ball.AddComponent<SpriteRenderer>();
			ball.AddComponent<ColorTool2D>().key = "BallColor";
			Resources.Add(ball);
			foreach(string name in new[] { "Player1", "Player2" }) {
				GameObject player = new GameObject(name);
				player.AddComponent<Rigidbody2D>();
				player.AddComponent<Renderer>();
				player.AddComponent<ColorTool>().key = name + "Color";
				Resources.Add(player);
			}
		} else if(scene == "cube") {
			Cube cube = Add<Cube>("ragdoll", 0, 0);
			cube.jumpVelocity = new Vector3(2, 10, 0);
			cube.gameObject.AddComponent<Rigidbody>();
			Add<Camera>("Main Camera", 0, 0).orthographicSize = 10;
			WallManager shaft = Add<WallManager>("shaft", 0, 0);
			Child<Collider>(shaft, "Element1", 0, 0).gameObject.tag = "Wall";
			Child<Collider>(shaft, "Element2", 0, 20).gameObject.tag = "Wall";
			ObstacleController bars = Add<ObstacleController>("obstacles", 0, 8);
			bars.left = Child<Collider>(bars, "left", -6.5f, 8).transform;
			bars.right = Child<Collider>(bars, "right", 6.5f, 8).transform;
			bars.minSize = 1;
			bars.maxSize = 5;
			bars.minDistance = 4;
			bars.minSpeed = 1;
			bars.maxSpeed = 3;
			GameObject small = new GameObject("SmallObstacle");
			small.AddComponent<SmallObstacle>();
			small.AddComponent<Collider>();
			Resources.Add(small);
			Add<SmallObstacleController>("smallObstacles", 0, 14).prefab = small;
		}
	}

	static void MainCamera() {
		Camera c = Add<Camera>("Main Camera", 0, 0);
		c.orthographicSize = 10;
		c.gameObject.AddComponent<CameraTool>().key = "CameraColor";
	}
}
