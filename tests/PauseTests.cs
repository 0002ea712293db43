using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The example's level as the pause, achievement and reward tests play it. Its interface sits at
// y 11, under the overlay (y 12) that takes the taps while a menu is up, so it is lifted 2 above;
// the pause menu gets the sound and music toggles and restart, each menu button the six (butt) it
// closes; plus the "bar" Center refreshes, the loading screen, the reward bag and the achievement
// popups.
static class Kit
{
	public static void Load(Action extra = null)
	{
		ExampleLevel.Register(extra);
		Assets();
		ExampleLevel.Load();
		Host.Seconds(1.1f); // the start overlay moves out of the way
	}

	public static void Assets()
	{
		Host.Build(() =>
		{
			var ui = (GameObject)Resources.Load("prefabs/Interface");
			ui.transform.position = new Vector3(0, 2, 0);
			var pause = ui.transform.Find("pause_button").GetComponent<PauseButton>();
			pause.inter = pause.inter.Concat(new[] { Toggle("but_sound", -3, ui), Toggle("but_music", 3, ui), ui.transform.Find("but_restart").gameObject }).ToArray();
			foreach (var b in ui.GetComponentsInChildren<InterButton>()) b.butt = pause.inter;
			var bar = Part("bar", 0, ui).AddComponent<ProgressBar>();
			bar.center = Part("bar_c", 0, bar.gameObject);
			Host.RegisterAsset("prefabs/Interface", ui);

			var loading = Part("Loading", 0);
			Part("BackForLoading", 0, loading).AddComponent<MeshRenderer>();
			Host.RegisterAsset("prefabs/Loading", loading);
			Host.RegisterAsset("prefabs/Meshochek", Part("Meshochek", 0)).AddComponent<TakeObject>();
			for (int n = 1; n <= 24; n++)
			{
				var popup = Part("AchiWin" + n, 0, null, -9);
				popup.AddComponent<AudioSource>();
				Part("box", 0, popup, -9).AddComponent<MeshRenderer>();
				var close = Button("but_achiclose", 3, popup, -9);
				close.AddComponent<InterButton>().achi_close = popup;
				Host.RegisterAsset("prefabs/achivment/" + popup.name, popup);
			}
		});
	}

	static GameObject Part(string name, float x, GameObject parent = null, float z = 2)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, 13.5f, z);
		return g;
	}
	static GameObject Button(string name, float x, GameObject parent, float z = 2)
	{
		var g = Part(name, x, parent, z);
		g.AddComponent<SphereCollider>();
		g.AddComponent<AudioSource>().playOnAwake = false;
		return g;
	}
	static GameObject Toggle(string name, float x, GameObject ui)
	{
		var g = Button(name, x, ui);
		g.transform.localScale = Vector3.zero;
		var toggle = g.AddComponent<InterButton>();
		toggle.on = Part("on", x, g);
		toggle.off = Part("off", x, g);
		toggle.on.AddComponent<MeshRenderer>();
		toggle.off.AddComponent<MeshRenderer>();
		return g;
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static void Tap(string name) { Host.Click(Find(name)); }
	public static void Escape() { Host.PressKey(KeyCode.Escape); Host.Seconds(1.1f); }
}

// Pause, resume, restart, next level.
public class PauseTests : EngineTest
{
	static Global Global { get { return ExampleLevel.Global; } }
	static GameObject[] Menu { get { return Kit.Find("pause_button").GetComponent<PauseButton>().inter; } }
	static Transform Overlay { get { return Kit.Find("proigral").transform; } }

	[Fact]
	public void EscapePausesResumePlaysOnAndNextLevelLoadsGlobalLvl()
	{
		PlayerPrefs.SetInt("LevelCount", 3);
		PlayerPrefs.SetInt("Skils", 2);
		Kit.Load();
		Kit.Escape();
		Assert.True(Global.paused);
		Assert.All(Menu, b => Assert.Equal(Vector3.one, b.transform.localScale));
		Assert.Equal(12, Overlay.position.y);
		Kit.Tap("but_resume");
		Host.Seconds(1.1f);
		Assert.False(Global.paused);
		Assert.False(GameLogic.pausa);
		Assert.All(Menu, b => Assert.Equal(Vector3.zero, b.transform.localScale));
		Assert.Equal(25, Overlay.position.y);

		Kit.Tap("pause_button");
		Host.Seconds(1.1f);
		Assert.True(Global.paused);
		Kit.Find("GLOBAL").GetComponent<Global>().LevelVariation = 4;
		Kit.Tap("but_nextlevel2");
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == ExampleLevel.NextLevel, 5));
		Assert.Equal(2, PlayerPrefs.GetInt("Skils"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelCount"));
		Assert.Equal(ExampleLevel.NextLevel, PlayerPrefs.GetString("lvl"));
		Assert.Equal(4, PlayerPrefs.GetInt(ExampleLevel.NextLevel + "LvlVariation"));
		NoErrors();
	}

	// The pause menu, by button or Escape, closes next level on a level not reached yet.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PauseButtonClosesNextLevelBeforeTheLevelIsReached(bool escape)
	{
		Kit.Load();
		if (escape) Kit.Escape(); else { Kit.Tap("pause_button"); Host.Seconds(1.1f); }
		Assert.False(Kit.Find("but_nextlevel2").GetComponent<SphereCollider>().enabled);
		Assert.False(Kit.Find("color_nl2").GetComponent<Renderer>().enabled);
		Kit.Tap("but_nextlevel2");
		Host.Seconds(2);
		Assert.Equal(ExampleLevel.Name, Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelCount"));
		NoErrors();
	}

	// On the lose screen next level opens only while a skip is left; it spends one.
	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void LoseScreenNextLevelSpendsASkip(int skips)
	{
		PlayerPrefs.SetInt("Skils", skips);
		Kit.Load();
		ExampleLevel.Play('U', 'R', 'R', 'D', 'L', 'L');
		Assert.True(ExampleLevel.RunToEnd());
		Host.Seconds(2);
		Assert.Equal(skips == 0, Kit.Find("but_nextlevel") == null);
		Kit.Tap(skips > 0 ? "but_nextlevel" : "but_nextlevel_win");
		Host.Seconds(5);
		Assert.Equal(skips > 0 ? ExampleLevel.NextLevel : ExampleLevel.Name, Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Skils"));
		Assert.Equal(skips, PlayerPrefs.GetInt("LevelCount"));
		NoErrors();
	}

	// The win screen's stars by points against maxochki: all, a third, less; the tally saves them
	// and counts the money up. Next level after a win spends no skip.
	[Theory]
	[InlineData(120, 3)]
	[InlineData(300, 2)]
	[InlineData(1000, 1)]
	public void WinScreenAwardsStarsByPoints(int maxochki, int stars)
	{
		PlayerPrefs.SetInt("Skils", 1);
		Kit.Load(() => ExampleLevel.Global.maxochki = maxochki);
		ExampleLevel.Play('R', 'R', 'U', 'L', 'L');
		Assert.True(ExampleLevel.RunToEnd());
		int points = Global.ochki;
		Host.Seconds(8);
		Assert.Equal(stars, PlayerPrefs.GetInt(ExampleLevel.Name + "priz"));
		for (int i = 1; i <= 3; i++)
			Assert.Equal(i <= stars ? Vector3.one : Vector3.zero, Kit.Find("priz_" + i).transform.localScale);
		Assert.Equal(points.ToString(), Kit.Find("CountMoney").GetComponent<TextMesh>().text);
		Assert.EndsWith(points.ToString(), Kit.Find("3dtextTotal").GetComponent<TextMesh>().text);
		Assert.Equal(0, Global.ochki);
		Kit.Tap("but_nextlevel");
		Host.Seconds(5);
		Assert.Equal(ExampleLevel.NextLevel, Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Skils"));
		NoErrors();
	}

	[Theory]
	[InlineData("but_sound", "Sound")]
	[InlineData("but_music", "Music")]
	public void TogglesFlipThePrefIconsAndVolume(string button, string setting)
	{
		Kit.Load();
		Kit.Escape();
		var toggle = Kit.Find(button).GetComponent<InterButton>();
		foreach (int value in new[] { 1, 2 })
		{
			Kit.Tap(button);
			Assert.Equal(value, PlayerPrefs.GetInt(setting));
			Assert.Equal(value == 1, toggle.off.GetComponent<Renderer>().enabled);
			Assert.Equal(value == 2, toggle.on.GetComponent<Renderer>().enabled);
			Assert.Equal(value - 1, Kit.Find(setting).GetComponent<AudioSource>().volume);
		}
		NoErrors();
	}

	// With music on, main menu still loads "map" when there is no "Music" to silence.
	[Fact]
	public void MainMenuLoadsTheMapWithoutMusic()
	{
		PlayerPrefs.SetInt("Music", 2);
		Kit.Load();
		Kit.Find("Music").name = "tune";
		Kit.Escape();
		Kit.Tap("but_mainmenu");
		Host.Seconds(1.5f);
		Assert.Equal("map", Application.loadedLevelName);
		NoErrors();
	}

	// Main menu loads "map"; both restarts reload the level (its load count rises); each ends the
	// win streak.
	[Theory]
	[InlineData("but_mainmenu", "map")]
	[InlineData("but_restart", ExampleLevel.Name)]
	[InlineData("restart_but", ExampleLevel.Name)]
	public void LeavingButtonsLoadTheirScene(string button, string scene)
	{
		PlayerPrefs.SetInt("wons", 3);
		Kit.Load();
		if (button != "restart_but") Kit.Escape();
		Kit.Tap(button);
		Host.Seconds(1.5f);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(scene == "map" ? 1 : 2, PlayerPrefs.GetInt(ExampleLevel.Name + "reset"));
		Assert.Equal(0, PlayerPrefs.GetInt("wons"));
		// The reloaded level starts unpaused, and Escape pauses it again.
		if (scene != "map") { Kit.Escape(); Assert.True(Global.paused); }
		NoErrors();
	}
}
