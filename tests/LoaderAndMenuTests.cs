using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoaderAndMenuTests {

	// A settings base URL: a file:// folder with this settings.json and the placeholder image.
	public static string Folder(string json) {
		string dir = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(Path.Combine(dir, "settings.json"), json);
		File.Copy(Path.Combine(AppContext.BaseDirectory, "assets", "blank.png"), Path.Combine(dir, "blank.png"));
		// The trailing slash makes the URL name the folder itself, so settings.json and blank.png
		// are found inside it.
		return new Uri(dir + "/").AbsoluteUri;
	}

	static UILabel Label(string name) {
		return GameObject.Find("menu/" + name).GetComponent<UILabel>();
	}

	/// <summary>
	/// Title and the two mode labels, always in this order.
	/// </summary>
	static string[] Texts() {
		return new[] { "Title", "SdkVsSdk", "YouVsSdk" }.Select(n => Label(n).text).ToArray();
	}

	[Fact]
	public void StartupShowsOpenDataThenTheMenuWithThePackagedSettings() {
		Scenes.Boot("you-vs-sdk", null);
		Application.Frame();
		Assert.Equal("loader", Application.loadedLevelName);
		// After one frame the loader has drawn only its loading text.
		Assert.Equal(new[] { "OPEN DATA..." }, GUI.drawn);
		Scenes.Run(3);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(new[] { "Ball Game", "SDK vs SDK", "You vs SDK" }, Texts());
	}

	[Fact]
	public void BaseUrlBringsItsSettingsAndReloadGoesBackToTheLoader() {
		Scenes.Boot("you-vs-sdk", Folder("{\"name\":\"Other\",\"SdkVsSdk\":\"A\",\"YouVsSdk\":\"B\"}"));
		Scenes.Run(3);
		Assert.Equal(new[] { "Other", "A", "B" }, Texts());
		GameObject first = ReloudTriger.relouder;
		first.SendMessage("Reload");
		Application.Frame();
		Assert.Equal("loader", Application.loadedLevelName);
		Scenes.Run(3);
		// After a reload the title still comes from the base URL's settings.
		Assert.Equal("Other", Label("Title").text);

		GameObject realTime = new GameObject("_RealTime");
		GameObject copy = new GameObject("copy");
		copy.AddComponent<ReloudTriger>();
		// A second _RealTime object is destroyed, the extra ReloudTriger is removed and the first
		// relouder stays.
		Assert.False(realTime);
		Assert.Null(copy.GetComponent<ReloudTriger>());
		Assert.Same(first, ReloudTriger.relouder);
	}

	[Fact]
	public void LabelsTakeTheirColoursAndAMissingColourKeyGivesWhite() {
		Scenes.Boot("you-vs-sdk", null);
		Scenes.Run(4);
		Assert.Equal(new Color(1, 204 / 255f, 0, 1), Label("Title").color);
		Assert.Equal(new Color(192 / 255f, 192 / 255f, 192 / 255f, 1), Label("YouVsSdk").color);

		// These settings set no colours, so the labels fall back to white.
		Scenes.Boot("you-vs-sdk", Folder("{\"name\":\"T\",\"SdkVsSdk\":\"A\",\"YouVsSdk\":\"B\"}"));
		Scenes.Run(4);
		Assert.Equal(Color.white, Label("Title").color);
		Assert.Equal(Color.white, Label("SdkVsSdk").color);
	}

	[Fact]
	public void SettingsAreNullBeforeLoadingAndANonStringValueThrows() {
		JsonTools.json = null;
		Assert.Null(JsonTools.getString("name"));
		// A number where a string is expected makes getString throw rather than convert it.
		JsonTools.json = "{\"name\":7}";
		Assert.Throws<InvalidCastException>(() => JsonTools.getString("name"));
	}
}
