/*
 * Builds the main menu and a settings panel in code and checks their buttons, music, saved
 * settings and animations through the test host. Button pairs each menu button with a hidden
 * "_down" twin that the press is expected to show. Option places each on/off pair so the first
 * sits at y -4 and its twin at -10, and a click is expected to swap the two heights. LoadMainMenu
 * registers the music and language prefabs before loading the scene and then runs one frame, so
 * start-up code has run before any assert. The settings tests share the mail, win, button and
 * music fields, which Settings fills during a fresh build.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Main menu (MainMenuButton, AudioMeneger, MainBack, MainOptions).
// Settings panel (SendMail's public methods, ButtonClick).
public class MenuTests : EngineTest
{
	/// <summary>
	/// The renderer's enabled flag is what the press and popup asserts read to tell shown from
	/// hidden.
	/// </summary>
	static GameObject Sprite(string name, Vector3 at, bool shown = true)
	{
		var g = Make(name, at);
		g.AddComponent<MeshRenderer>().enabled = shown;
		return g;
	}
	/// <summary>
	/// T must be MainOptions or MainMenuButton; the cast below handles only these two.
	/// </summary>
	static GameObject Button<T>(string name, Vector3 at) where T : MonoBehaviour
	{
		var g = Sprite(name, at);
		g.AddComponent<BoxCollider>();
		// Gives each button a short click clip of its own, whose volume the sound toggle test
		// reads.
		g.AddComponent<AudioSource>().clip = new AudioClip("click", 0.2f);
		var b = g.AddComponent<T>();
		// Starts hidden; pressing the button is expected to hide the button and show this sprite.
		var down = Sprite(name + "_down", at, false);
		if (b is MainOptions o) o.down = down; else ((MainMenuButton)(object)b).down = down;
		return g;
	}
	/// <summary>
	/// A null twin leaves on and off unset, which is how the profile, language, yes and no buttons
	/// are made.
	/// </summary>
	static void Option(string name, string twin, float x, float y = -4)
	{
		var o = Button<MainOptions>(name, new Vector3(x, y, 0)).GetComponent<MainOptions>();
		if (twin == null) return;
		o.on = name;
		o.off = twin;
	}
	/// <summary>
	/// Counts live objects by name, so the test can prove that a second AudioMeneger adds no second
	/// MainMenuMusic.
	/// </summary>
	static int Count(string name) { return Object.FindObjectsOfType(typeof(GameObject)).Count(g => g.name == name); }
	static void RegisterMusic()
	{
		var music = new GameObject("MainMenuMusic");
		// A 60-second clip keeps isPlaying true for the rest of a test.
		music.AddComponent<AudioSource>().clip = new AudioClip("menu", 60);
		Host.RegisterAsset("prefabs/MainMenuMusic", music);
	}

	// The main menu scene: only the objects its scripts look up.
	static void MainMenu()
	{
		MainCamera(new Vector3(0, 20, 0));
		var back = Make("Back", new Vector3(0, -20, 0));
		// A 40 by 40 collider below everything else, so a press that misses every button, such as
		// (10, 0, 10), reaches MainBack.
		back.AddComponent<BoxCollider>().size = new Vector3(40, 1, 40);
		back.AddComponent<MainBack>();
		Button<MainMenuButton>("play", new Vector3(0, 0, 4));
		Button<MainMenuButton>("op", new Vector3(4, 0, 4));
		// Starts off the origin and scaled, so the back test can see it return to zero when the
		// options fold.
		Make("but_op", new Vector3(3, 0, 3)).transform.localScale = new Vector3(1.25f, 1, 1.25f);
		Make("c", Vector3.zero);
		Option("but_soundOff", "but_soundOn", -4);
		Option("but_soundOn", "but_soundOff", -4, -10);
		Option("but_musicOff", "but_musicOn", -2);
		Option("but_musicOn", "but_musicOff", -2, -10);
		Option("but_profil", null, 0);
		Option("but_language", null, 2);
		Option("but_yes", null, 6, -5);
		Option("but_no", null, 8, -5);
		// All three start hidden; the profile button is expected to show "remove".
		foreach (var name in new[] { "remove", "yes", "no" }) Sprite(name, Vector3.zero, false);
		Sprite("proigral", new Vector3(0, 10, 0));
		Make("Menu", Vector3.zero).AddComponent<AudioMeneger>();
	}
	void LoadMainMenu()
	{
		RegisterMusic();
		Host.RegisterAsset("prefabs/LanguageMenu", new GameObject("LanguageMenu"));
		Host.RegisterScene("mainmenu", MainMenu);
		Host.LoadLevel("mainmenu");
		// One frame lets the scene's start-up code create and play the menu music.
		Host.Frames(1);
	}

	[Fact]
	public void MainMenuDropsCarriedMusicPlaysItsOwnAndPlayLoadsMap()
	{
		// Music 1 means off, so the menu music is expected to play at volume 0.
		PlayerPrefs.SetInt("Music", 1);
		Host.Build(() =>
		{
			// Stands for music carried over from a level; the main menu is expected to destroy it.
			var level = Make("Music", Vector3.zero);
			level.AddComponent<AudioSource>();
			level.AddComponent<MusicPlay>();
		});
		LoadMainMenu();
		Assert.Null(GameObject.Find("Music"));
		var music = GameObject.Find("MainMenuMusic").audio;
		Assert.True(music.isPlaying);
		Assert.Equal(0f, music.volume);
		var play = GameObject.Find("play");
		Host.MouseDown(play);
		Assert.False(play.renderer.enabled);
		Assert.True(GameObject.Find("play_down").renderer.enabled);
		Host.MouseUp();
		Assert.Equal("map", Application.loadedLevelName);
		NoErrors();
	}

	[Theory]
	[InlineData(0, 1f)]
	[InlineData(1, 0f)]
	[InlineData(2, 1f)]
	public void MenuMusicMadeOnceAtTheMusicSetting(int setting, float volume)
	{
		PlayerPrefs.SetInt("Music", setting);
		RegisterMusic();
		Host.Build(() => Make("Menu", Vector3.zero).AddComponent<AudioMeneger>());
		Host.Frames(1);
		// A second AudioMeneger in a later build must reuse the existing music, not make a second
		// one.
		Host.Build(() => Make("Menu2", Vector3.zero).AddComponent<AudioMeneger>());
		Host.Frames(1);
		Assert.Equal(1, Count("MainMenuMusic"));
		Assert.Equal(volume, GameObject.Find("MainMenuMusic").audio.volume);
		NoErrors();
	}

	[Fact]
	public void OtherMenuButtonDoesNotLoad()
	{
		LoadMainMenu();
		Host.Click(GameObject.Find("op"));
		Assert.Equal("mainmenu", Application.loadedLevelName);
		NoErrors();
	}

	// Off sets 1 and mutes, then its twin is on top and On sets 2 and unmutes.
	[Theory]
	[InlineData("sound")]
	[InlineData("music")]
	public void OnOffPairsSetTheSettingAndVolume(string kind)
	{
		LoadMainMenu();
		string key = kind == "sound" ? "Sound" : "Music";
		GameObject off = GameObject.Find("but_" + kind + "Off"), on = GameObject.Find("but_" + kind + "On");
		// The sound pair is heard through the pressed button's own source, the music pair through
		// the menu music.
		AudioSource Heard(GameObject pressed) { return kind == "sound" ? pressed.audio : GameObject.Find("MainMenuMusic").audio; }
		Host.Click(off);
		Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal(0f, Heard(off).volume);
		// After the click the pressed Off button has dropped to -10 and its On twin has risen to
		// -4.
		Assert.Equal(-10f, off.transform.localPosition.y);
		Assert.Equal(-4f, on.transform.localPosition.y);
		Host.Click(on);
		Assert.Equal(2, PlayerPrefs.GetInt(key));
		Assert.Equal(1f, Heard(on).volume);
		NoErrors();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ProfileResetAsksThenYesWipesAllButLanguage(bool yes)
	{
		LoadMainMenu();
		// Both the int and the string language entries are set, so the test can check that a
		// reset, whether confirmed or not, leaves the language in place.
		PlayerPrefs.SetInt("Language", 3);
		PlayerPrefs.SetString("language", "lang_ru");
		PlayerPrefs.SetInt("CountLevel", 7);
		Host.Click(GameObject.Find("but_profil"));
		Assert.True(GameObject.Find("remove").renderer.enabled);
		Assert.Equal(5f, GameObject.Find("but_yes").transform.localPosition.y);
		Host.Click(GameObject.Find(yes ? "but_yes" : "but_no"));
		Assert.False(GameObject.Find("remove").renderer.enabled);
		Assert.Equal(3, PlayerPrefs.GetInt("Language"));
		// Text entry 91 still comes out in the language that was saved before the reset.
		Assert.Equal("Уровень ", Say.ShowSay(91));
		Assert.Equal(yes ? 0 : 7, PlayerPrefs.GetInt("CountLevel"));
		NoErrors();
	}

	[Fact]
	public void LanguageButtonOpensThePicker()
	{
		LoadMainMenu();
		Host.Click(GameObject.Find("but_language"));
		Assert.NotNull(GameObject.Find("LanguageMenu(Clone)"));
		NoErrors();
	}

	[Fact]
	public void BackFoldsTheOptionsInMainMenu()
	{
		LoadMainMenu();
		// Marks the options as opened, which is the state in which a press on the back is expected
		// to fold them.
		GameObject.Find("op").GetComponent<MainMenuButton>().click = 1;
		Host.MouseDown(new Vector3(10, 0, 10));
		Host.MouseUp();
		Host.Seconds(0.5f);
		Assert.Equal(Vector3.zero, GameObject.Find("but_op").transform.position);
		foreach (var name in new[] { "but_musicOn", "but_musicOff", "but_soundOn", "but_soundOff", "but_profil", "c" })
			Assert.Equal(1f, GameObject.Find(name).transform.localScale.x, 3);
		// Folding also sets the options button's click count back to 0.
		Assert.Equal(0, GameObject.Find("op").GetComponent<MainMenuButton>().click);
		NoErrors();
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void BackClosesTheLevelWindowUnlessAnimating(bool anim)
	{
		MapGlobal global = null;
		Host.Build(() =>
		{
			MainCamera(new Vector3(0, 20, 0));
			Make("Back", Vector3.zero).AddComponent<BoxCollider>().gameObject.AddComponent<MainBack>();
			global = Make("GLOBAL", Vector3.zero).AddComponent<MapGlobal>();
			global.anim = anim;
			global.win = true;
			Sprite("label", Vector3.zero).transform.parent = Make("win_lvl", Vector3.zero).transform;
		});
		Host.Click(GameObject.Find("Back"));
		Host.Seconds(0.6f);
		// While an animation runs, back leaves the win window and the win flag as they are.
		Assert.Equal(anim, GameObject.Find("win_lvl") != null);
		Assert.Equal(anim, global.win);
		NoErrors();
	}

	// ---- the settings panel ----
	SendMail mail;
	/// <summary>
	/// Shared by the settings tests; Settings assigns them inside a new build.
	/// </summary>
	GameObject win, button;
	MusicPlay music;

	void Settings()
	{
		Host.Build(() =>
		{
			var ui = Make("Interface", Vector3.zero);
			mail = ui.AddComponent<SendMail>();
			mail.Black = Make("Black", Vector3.zero);
			mail.Black.AddComponent<CanvasGroup>();
			mail.titles = new[] { Make("lang_en", Vector3.zero) };
			mail.lng = new GameObject[0];
			mail.opt = new[] { Make("opt1", Vector3.zero), Make("opt2", Vector3.zero) };
			// Options start at zero scale; ShowOpt is expected to grow them to 1 and shrink them
			// back.
			foreach (var o in mail.opt) o.transform.localScale = Vector3.zero;
			mail.win = win = Make("win", Vector3.zero);
			// The window starts inactive and transparent; Open is expected to activate it and fade
			// alpha above 0.99 within a second.
			win.AddComponent<CanvasGroup>().alpha = 0;
			win.SetActive(false);
			button = Make("send", Vector3.zero);
			button.AddComponent<Button>();
			var m = Make("Music", Vector3.zero);
			m.AddComponent<AudioSource>();
			music = m.AddComponent<MusicPlay>();
		});
		Host.Frames(1);
	}

	[Fact]
	public void SettingsWindowOpensTogglesSoundAndMusicAndCloses()
	{
		// Music starts at 2, so one MusicCheck turns it to 1 and mutes the "Music" source.
		PlayerPrefs.SetInt("Music", 2);
		Settings();
		mail.Open(win);
		Host.Seconds(1);
		Assert.True(win.active);
		Assert.True(win.GetComponent<CanvasGroup>().alpha > 0.99f);
		mail.SoundCheck();
		mail.MusicCheck();
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(0f, music.audio.volume);
		mail.Close(win);
		Host.Seconds(1);
		Assert.False(win.active);
		// Opened again while its close still fades, the window stays.
		mail.Open(win);
		Host.Seconds(1);
		mail.Close(win);
		// Two frames leave the close fade unfinished when Open runs again.
		Host.Frames(2);
		mail.Open(win);
		Host.Seconds(1);
		Assert.True(win.active);
		NoErrors();
	}

	// Both settings cycle between 1 (off) and 2 (on); unset Sound goes to 1, unset Music to 2.
	[Theory]
	[InlineData("Sound", new[] { 1, 2, 1 })]
	[InlineData("Music", new[] { 2, 1, 2 })]
	public void ChecksCycleTheSetting(string key, int[] cycle)
	{
		Settings();
		foreach (int expected in cycle)
		{
			if (key == "Sound") mail.SoundCheck(); else mail.MusicCheck();
			Assert.Equal(expected, PlayerPrefs.GetInt(key));
			// Music 1 mutes the source, and 2 plays it at full volume.
			if (key == "Music") Assert.Equal(expected == 1 ? 0f : 1f, music.audio.volume);
		}
		NoErrors();
	}

	[Fact]
	public void RemoveAllKeepsTheLanguage()
	{
		Settings();
		PlayerPrefs.SetString("language", "lang_ru");
		PlayerPrefs.SetInt("CountLevel", 7);
		mail.RemoveAll();
		Assert.Equal("lang_ru", PlayerPrefs.GetString("language"));
		Assert.Equal(0, PlayerPrefs.GetInt("CountLevel"));
		NoErrors();
	}

	// A press while the options scale is ignored; a press while they show hides them.
	[Fact]
	public void OptionsShowAndHide()
	{
		Settings();
		// The second call lands while the options are still scaling and is expected to change
		// nothing.
		mail.gameObject.SendMessage("ShowOpt");
		mail.gameObject.SendMessage("ShowOpt");
		Host.Seconds(0.6f);
		Assert.Equal(SendMail.open.on, mail.show);
		Assert.All(mail.opt, o => Assert.Equal(Vector3.one, o.transform.localScale));
		mail.gameObject.SendMessage("ShowOpt");
		Host.Seconds(0.7f);
		Assert.Equal(SendMail.open.off, mail.show);
		Assert.All(mail.opt, o => Assert.Equal(Vector3.zero, o.transform.localScale));
		NoErrors();
	}

	[Fact]
	public void DisabledButtonLocksAndClosesAndExitQuits()
	{
		PlayerPrefs.SetInt("Music", 2);
		Settings();
		mail.Open(win);
		Host.Seconds(1);
		// Expected both to make the button non-interactable and to close the open window.
		mail.DisabledButton(button);
		Host.Seconds(1);
		Assert.False(button.GetComponent<Button>().interactable);
		Assert.False(win.active);
		mail.Exit();
		Assert.True(Application.quitRequested);
		NoErrors();
	}

	[Theory]
	[InlineData(ButtonClick.button.sound, 0, true)]
	[InlineData(ButtonClick.button.sound, 1, false)]
	[InlineData(ButtonClick.button.sound, 2, true)]
	[InlineData(ButtonClick.button.music, 0, true)]
	[InlineData(ButtonClick.button.music, 1, false)]
	[InlineData(ButtonClick.button.music, 2, true)]
	public void IconsFollowTheSetting(ButtonClick.button kind, int setting, bool onShown)
	{
		// Settings 0 and 2 show the "on" icon and hide "off"; setting 1 does the reverse.
		PlayerPrefs.SetInt(kind == ButtonClick.button.sound ? "Sound" : "Music", setting);
		GameObject on = null, off = null;
		Host.Build(() =>
		{
			on = Make("on", Vector3.zero);
			on.AddComponent<ButtonClick>().but = kind;
			off = Make("off", Vector3.zero);
			var b = off.AddComponent<ButtonClick>();
			b.but = kind;
			b.off = true;
		});
		Host.Frames(1);
		Assert.Equal(onShown, on.active);
		Assert.Equal(!onShown, off.active);
		NoErrors();
	}

	[Fact]
	public void ButtonBouncesWithItsCompanionAndClicksAtTheSoundSetting()
	{
		PlayerPrefs.SetInt("Sound", 1);
		GameObject b = null, add = null;
		Host.Build(() =>
		{
			b = Make("b", Vector3.zero);
			var click = b.AddComponent<AudioSource>();
			click.clip = new AudioClip("click", 0.2f);
			click.playOnAwake = false;
			b.AddComponent<ButtonClick>().add = add = Make("add", Vector3.zero);
		});
		Host.Frames(1);
		// Pointer down shrinks to 0.8 and plays the click, up and exit return to 1, and enter
		// grows to 1.01; each time the companion "add" is expected to match the button's scale.
		foreach (var (send, scale) in new (System.Action<GameObject>, float)[] { (Host.PointerDown, 0.8f), (Host.PointerUp, 1f), (Host.PointerEnter, 1.01f), (Host.PointerExit, 1f) })
		{
			send(b);
			Assert.Equal(scale == 0.8f, b.audio.isPlaying);
			Host.Seconds(0.5f);
			Assert.Equal(scale, b.transform.localScale.x, 3);
			Assert.Equal(scale, add.transform.localScale.x, 3);
		}
		// Sound 1 is off, so the click still plays, but at volume 0.
		Assert.Equal(0f, b.audio.volume);
		NoErrors();
	}
}
