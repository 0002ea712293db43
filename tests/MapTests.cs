/*
 * Builds a small map scene in code and drives it through the test host to check page swiping,
 * achievement icons and popups, menu music, level tiles and the play button. OpenMap saves the
 * starting page under LevelCountSel, registers the music and popup prefabs, then loads the scene,
 * whose builder Map reads the align field; a test that changes align must therefore set it before
 * OpenMap. Map fills the strip, night, icon, tile and black fields that the asserts read
 * afterwards, while the other tests build their own scenes inline with Host.Build.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Map and level choice (Slider, GoLevel, ButLoadLevel, AchivCounter, AchivmentPanel).
public class MapTests : EngineTest
{
	/// <summary>
	/// Strip x positions for pages 0 to 3, handed to Slider as xpos; after settling on page n the
	/// strip is expected at Pages[n], so page 2 puts it at 48.96.
	/// </summary>
	static readonly float[] Pages = { 0, 24.48f, 48.96f, 73.44f };
	/// <summary>
	/// Filled by Map, or by a test's own build, and read by the asserts after the scene has loaded.
	/// </summary>
	GameObject strip, night, icon, tile, black;
	/// <summary>
	/// Read by Map while the scene is built, so it takes effect only when set before OpenMap.
	/// </summary>
	AchivmentPanel.Align align;

	/// <summary>
	/// The clip does not play on awake, so an isPlaying assert only sees sounds started by a tap or
	/// a page turn.
	/// </summary>
	static void Sound(GameObject g)
	{
		var a = g.AddComponent<AudioSource>();
		a.clip = new AudioClip("click", 5);
		a.playOnAwake = false;
	}

	// The map: the pager on the camera moves the page strip; a level tile on page 2, one achievement icon.
	void Map()
	{
		var cam = MainCamera(new Vector3(0, 20, 0));
		Sound(cam);
		strip = Make("pages", Vector3.zero);
		night = Make("Back_night", new Vector3(0, -5, 0));
		night.AddComponent<MeshRenderer>();
		var slider = cam.AddComponent<Slider>();
		slider.obj = strip;
		// Four xpos entries with Maxcount 3: the theories expect page 3 to be the last page a
		// swipe can reach.
		slider.Maxcount = 3;
		slider.xpos = Pages;
		black = Make("black", new Vector3(0, 5, 0));
		// The black screen starts fully transparent; a tap on the tile is expected to raise its
		// alpha to 1.
		black.AddComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 0);
		// Parented to the strip, so the tile travels with the pages.
		tile = Make("lvl_12", new Vector3(-Pages[2], 0, -5), strip);
		tile.AddComponent<BoxCollider>();
		Sound(tile);
		var go = tile.AddComponent<GoLevel>();
		go.levelname = "lvl_12";
		go.BlackScreen = black;
		icon = Make("achiv", new Vector3(-8, 1, -6));
		icon.AddComponent<MeshRenderer>();
		icon.AddComponent<BoxCollider>();
		Sound(icon);
		icon.AddComponent<AchivCounter>().AchivName = "Achivka1";
		var panel = icon.AddComponent<AchivmentPanel>();
		panel.AchivmentText = "Achivka1";
		panel.align = align;
	}

	void OpenMap(int page)
	{
		// The Slider starts on this saved page, which is why the first test finds the strip at
		// Pages[1] right after OpenMap(1).
		PlayerPrefs.SetInt("LevelCountSel", page);
		var music = new GameObject("MainMenuMusic");
		music.AddComponent<AudioSource>();
		Host.RegisterAsset("prefabs/MainMenuMusic", music);
		// The popup prefab is registered at zero scale; the popup test expects it at scale 1 by
		// 0.7 s after the press, so it grows in.
		Host.RegisterAsset("prefabs/achivment/Achivka1", new GameObject("Achivka1")).transform.localScale = Vector3.zero;
		Host.RegisterScene("map", Map);
		Host.LoadLevel("map");
		// Gives the strip time to settle on the saved page before any assert reads its position.
		Host.Seconds(1.6f);
	}

	[Fact]
	public void SwipeToAPageAndOpenItsLevel()
	{
		OpenMap(1);
		Assert.Equal(Pages[1], strip.transform.position.x, 3);
		Assert.Equal(1f, night.renderer.material.color.a, 3);
		Assert.False(icon.renderer.enabled);

		// Holding an achievement shows its popup and keeps the map still.
		Host.MouseDown(icon);
		// A press on the icon is expected to instantiate the registered popup prefab under its
		// clone name.
		var popup = GameObject.Find("Achivka1(Clone)");
		Assert.True(popup);
		Host.Drag(icon.transform.position + new Vector3(3, 0, 0));
		Assert.Equal(Pages[1], strip.transform.position.x, 3);
		Host.MouseUp();
		Host.Seconds(0.2f);
		Assert.False(popup);

		// The press lands away from the icon and tile, and the 3-unit drag is longer than the 2
		// units needed to turn, so the strip moves from page 1 to page 2.
		Host.MouseDown(new Vector3(0, 0, 6));
		Host.Drag(new Vector3(3, 0, 6));
		Host.MouseUp();
		Host.Seconds(1.3f);
		Assert.Equal(Pages[2], strip.transform.position.x, 3);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelCountSel"));
		Assert.Equal(0f, night.renderer.material.color.a, 3);

		var tap = tile.audio;
		var dark = black.renderer.material;
		Host.Click(tile);
		Host.Seconds(0.5f);
		Assert.Equal("lvl_12", Application.loadedLevelName);
		Assert.Equal(1f, dark.color.a, 3);
		Assert.True(tap.isPlaying);
		NoErrors();
	}

	[Theory]
	[InlineData(0, 1.5f, 0)]	// short drags spring back
	[InlineData(1, -1.5f, 1)]
	[InlineData(0, -3f, 0)]		// no page before the first
	[InlineData(3, 3f, 3)]		// nor after the last
	[InlineData(2, -3f, 1)]		// a long leftward drag goes back a page
	public void SwipeTurnsOnlyPastTwoUnitsAndWithinThePages(int saved, float dx, int page)
	{
		OpenMap(saved);
		Host.MouseDown(new Vector3(0, 0, 6));
		Host.Drag(new Vector3(dx, 0, 6));
		// The strip follows the finger only while the drag stays under 2 units: saved 0 with dx
		// 1.5 gives x 1.5, while saved 0 with dx -3 skips this check.
		if (page == saved && dx * dx < 4) Assert.Equal(Pages[saved] + dx, strip.transform.position.x, 3);
		Host.MouseUp();
		Host.Seconds(1.3f);
		Assert.Equal(Pages[page], strip.transform.position.x, 3);
		Assert.Equal(page, PlayerPrefs.GetInt("LevelCountSel"));
		// Night is opaque on odd pages and clear on even ones: page 1 gives alpha 1, page 2 gives
		// 0.
		Assert.Equal(page % 2, night.renderer.material.color.a, 3);
		// The camera's click only sounds when the page actually changes.
		Assert.Equal(page != saved, Camera.main.audio.isPlaying);
		NoErrors();
	}

	[Theory]
	[InlineData(false, 0f)]
	[InlineData(true, 1f)]
	public void MapMakesMenuMusicOnlyWhenNoneIsCarriedOver(bool carried, float volume)
	{
		PlayerPrefs.SetInt("Music", 1);
		PlayerPrefs.SetInt("Sound", 2);
		// The carried source survives the load and keeps its own volume; without it, the map makes
		// one at Music 1 volume, which is 0.
		if (carried) Object.DontDestroyOnLoad(new GameObject("MainMenuMusic").AddComponent<AudioSource>());
		OpenMap(0);
		Assert.Single(Object.FindObjectsOfType(typeof(AudioSource)), a => a.name == "MainMenuMusic");
		Assert.Equal(volume, GameObject.Find("MainMenuMusic").audio.volume);
		NoErrors();
	}

	[Theory]
	[InlineData(AchivmentPanel.Align.center, 0f)]
	[InlineData(AchivmentPanel.Align.left, -5f)]
	[InlineData(AchivmentPanel.Align.right, 5f)]
	public void PressedAchievementShowsItsPopupBesideTheTouch(AchivmentPanel.Align side, float offset)
	{
		align = side;
		OpenMap(0);
		Host.MouseDown(icon);
		Host.Seconds(0.7f);
		var popup = GameObject.Find("Achivka1(Clone)").transform;
		// Center, left and right shift the popup 0, -5 and +5 from the icon's x of -8, while y and
		// z come out fixed.
		Assert.Equal(-8 + offset, popup.position.x, 3);
		Assert.Equal(8f, popup.position.y, 3);
		Assert.Equal(-6f, popup.position.z, 3);
		Assert.Equal(1f, popup.localScale.x, 3);
		Assert.True(icon.audio.isPlaying);
		Host.MouseUp();
		// The popup outlives the release by at least 0.1 s and is gone by 0.2 s.
		Host.Seconds(0.1f);
		Assert.True(popup);
		Host.Seconds(0.1f);
		Assert.False(popup);
		NoErrors();
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(1, true)]
	public void AchievementIconShowsOnlyOnceWon(int won, bool shown)
	{
		PlayerPrefs.SetInt("Achivka2", won);
		AchivCounter counter = null;
		Host.Build(() =>
		{
			var g = Make("achiv", Vector3.zero);
			g.AddComponent<MeshRenderer>();
			counter = g.AddComponent<AchivCounter>();
			counter.AchivName = "Achivka2";
		});
		Host.Frames(1);
		Assert.Equal(shown, counter.renderer.enabled);
		// A locked achievement hides both the renderer and the whole object.
		Assert.Equal(shown, counter.active);
		NoErrors();
	}

	[Theory]
	[InlineData(0.3f)]	// while the interface still fades the black screen out
	[InlineData(3f)]	// after it has hidden it
	public void LevelTapFadesTheBlackCanvasInThenLoads(float wait)
	{
		CanvasGroup group = null;
		Host.Build(() =>
		{
			MainCamera(new Vector3(0, 20, 0));
			black = Make("Black", Vector3.zero);
			black.AddComponent<Image>();
			group = black.AddComponent<CanvasGroup>();
			var ui = Make("Interface", Vector3.zero);
			var mail = ui.AddComponent<SendMail>();
			mail.Black = black;
			mail.lng = new GameObject[0];
			mail.titles = new[] { Make("title", Vector3.zero) };
			tile = Make("lvl_3", new Vector3(2, 0, 0));
			tile.AddComponent<BoxCollider>();
			Sound(tile);
			var go = tile.AddComponent<GoLevel>();
			go.levelname = "lvl_3";
			go.BlackScreen = black;
			go.Interface = ui;
		});
		Host.Seconds(wait);
		// At 0.3 s the interface is still fading the black screen out; by 3 s it has hidden it.
		Assert.Equal(wait < 1, black.active);
		Host.Click(tile);
		Assert.True(black.active);
		// RunUntil allows at most one second for the fade in and the load.
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "lvl_3", 1));
		Assert.True(group.alpha >= 1);
		NoErrors();
	}

	[Fact]
	public void PlayButtonLoadsTheChosenLevelAndStopsMenuMusic()
	{
		GameObject play = null;
		Material back = null;
		Host.Build(() =>
		{
			MainCamera(new Vector3(0, 20, 0));
			back = Make("Back_day1", Vector3.zero).AddComponent<MeshRenderer>().material;
			back.color = new Color(1, 1, 1, 0);
			Make("GLOBAL", Vector3.zero).AddComponent<MapGlobal>().LoadLeveName = "lvl_7";
			// Kept across the load, yet the play button is expected to remove it.
			Object.DontDestroyOnLoad(Make("MainMenuMusic", Vector3.zero));
			play = Make("play", Vector3.zero);
			play.AddComponent<BoxCollider>();
			play.AddComponent<ButLoadLevel>();
		});
		Host.Click(play);
		Host.Seconds(0.4f);
		// The load happens between 0.4 s and 0.5 s after the click.
		Assert.Equal("", Application.loadedLevelName);
		Host.Seconds(0.1f);
		Assert.Equal("lvl_7", Application.loadedLevelName);
		Assert.Equal(1f, back.color.a, 3);
		Assert.Null(GameObject.Find("MainMenuMusic"));
		NoErrors();
	}
}
