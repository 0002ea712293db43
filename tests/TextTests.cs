/*
 * Tests that text components show entries from the language file, built through Host and checked
 * after Host advances frames or seconds. XmlCamera gives the scene the camera that carries
 * MyLoadXML, which the text components sit beside. Caption builds a UI Text whose LoadText gets an
 * entry number, a saved-value kind and a PlayerPrefs key. PlayerPrefs values are written before
 * each Build, so the components find them when the scene starts. Each test ends with NoErrors.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Texts from the chosen language file; the language part of the settings panel's ChangeLanguage.
public class TextTests : EngineTest
{
	static GameObject XmlCamera() { var cam = MainCamera(new Vector3(0, 20, 0)); cam.AddComponent<MyLoadXML>(); return cam; }
	static TextMesh Text(string name, GameObject parent = null) { return Make(name, Vector3.zero, parent).AddComponent<TextMesh>(); }
	/// <summary>
	/// Builds a UI Text whose LoadText shows entry `entry` followed by the PlayerPrefs value read
	/// under `key` as `kind`.
	/// </summary>
	static UnityEngine.UI.Text Caption(int entry, LoadText.texts kind, string key)
	{
		var caption = Make("caption", Vector3.zero).AddComponent<UnityEngine.UI.Text>();
		var load = caption.gameObject.AddComponent<LoadText>();
		load.NumTextXML = entry; load.Prefs = kind; load.keyPrefs = key;
		return caption;
	}

	[Fact]
	public void TextLoadShowsEntriesAtOnceTypedWithPrefsAndAtRandom()
	{
		// Written before Build so the prefs text reads it: entry 4 followed by 120 gives "Day
		// total: 120".
		PlayerPrefs.SetInt("Score", 120);
		TextMesh once = null, prefs = null, random = null, typedRandom = null;
		UnityEngine.UI.Text typed = null;
		Host.Build(() =>
		{
			XmlCamera();
			once = Text("once"); once.gameObject.AddComponent<TextLoad>().Number = 65;
			typed = Make("typed", Vector3.zero).AddComponent<UnityEngine.UI.Text>();
			var t = typed.gameObject.AddComponent<TextLoad>(); t.Number = 66; t.oneChart = true;
			prefs = Text("prefs");
			var p = prefs.gameObject.AddComponent<TextLoad>(); p.Number = 4; p.PlusePrefs = true; p.PlusePrefsStr = "Score";
			random = Text("random");
			var r = random.gameObject.AddComponent<TextLoad>(); r.RandomText = true; r.Arraytext = new[] { 65, 66, 67 };
			typedRandom = Text("typedRandom");
			var tr = typedRandom.gameObject.AddComponent<TextLoad>(); tr.RandomText = tr.oneChart = true; tr.Arraytext = new[] { 66 };
		});
		// Keeps each distinct state of the typed text, one check per frame, so the
		// letter-by-letter reveal can be traced.
		var seen = new List<string>();
		float full = 0;
		for (int i = 0; i < 60; i++)
		{
			Host.Frames(1);
			if (seen.Count == 0 || seen[seen.Count - 1] != typed.text) seen.Add(typed.text);
			// Records the first frame on which the whole phrase is shown.
			if (full == 0 && typed.text == "Try again!") full = Host.time;
		}
		Assert.Equal("Don't give up!", once.text);
		Assert.Equal("Day total: 120", prefs.text);
		Assert.Contains(random.text, new[] { "Don't give up!", "Try again!", "So close! One more try." });
		Assert.Equal("Try again!", typedRandom.text);
		// One letter at a time, 0.07 s apart, after the 0.1 s wait.
		Assert.Equal(11, seen.Count);
		// State i is the first i letters: "", "T", "Tr" and so on up to the 10-letter phrase.
		for (int i = 0; i < seen.Count; i++) Assert.Equal("Try again!".Substring(0, i), seen[i]);
		// Ten letters 0.07 s apart after the 0.1 s wait give at least 0.8 s; 1.2 s leaves room for
		// whole frames.
		Assert.InRange(full, 0.1f + 10 * 0.07f, 1.2f);
		NoErrors();
	}

	/// <summary>
	/// A key with no saved value shows 0 for floats. An empty key adds nothing after the entry.
	/// </summary>
	[Theory]
	[InlineData(LoadText.texts.ints, "i", "Night total: 42")]
	[InlineData(LoadText.texts.str, "s", "Night total: Ann")]
	[InlineData(LoadText.texts.floats, "f", "Night total: 0")]
	[InlineData(LoadText.texts.ints, "", "Night total: ")]
	public void LoadTextShowsEntryAndSavedValue(LoadText.texts kind, string key, string expected)
	{
		// Only "i" and "s" are saved; "f" stays unset for the floats case.
		PlayerPrefs.SetInt("i", 42); PlayerPrefs.SetString("s", "Ann");
		UnityEngine.UI.Text caption = null;
		Host.Build(() => caption = Caption(47, kind, key));
		Host.Frames(1);
		Assert.Equal(expected, caption.text);
		NoErrors();
	}

	[Fact]
	public void WindowShowsItsTextsSlidesInAndBackWhenPressed()
	{
		PlayerPrefs.SetInt("WinTimeSecond", 1);
		GameObject win = null;
		TextMesh a = null, b = null;
		Host.Build(() =>
		{
			XmlCamera();
			win = Make("popup", new Vector3(0, 1, 6));
			win.AddComponent<BoxCollider>();
			a = Text("text1", win); b = Text("text2", win);
			var w = win.AddComponent<Windows>();
			w.PlayInStart = true; w.pos = new Vector3(0, 1, 0);
			w.texts = new[] { a.gameObject, b.gameObject }; w.numbernod = new[] { 66, 67 };
		});
		// After 0.4 s both entries (66 and 67) are already on the window's texts.
		Host.Seconds(0.4f);
		Assert.Equal("Try again!", a.text);
		Assert.Equal("So close! One more try.", b.text);
		// Waits WinTimeSecond, then the tween's 0.5 s delay and 0.5 s move.
		Host.Seconds(1);
		// At 1.4 s the window has not moved, because the 1 s wait plus the 0.5 s delay has not yet
		// passed.
		Assert.Equal(6f, win.transform.position.z, 3);
		Host.Seconds(0.8f);
		// At 2.2 s the move has ended (1 + 0.5 + 0.5 = 2.0 s), so the window stands at `pos`.
		Assert.Equal(0f, win.transform.position.z, 3);
		// The click raises the saved wait by one and moves the window back to where it was built.
		Host.Click(win);
		Assert.Equal(2, PlayerPrefs.GetInt("WinTimeSecond"));
		Host.Seconds(0.6f);
		Assert.Equal(new Vector3(0, 1, 6), win.transform.position);
		NoErrors();
	}

	[Theory]
	[InlineData("", "lvl_1_7", "Level 7")]
	[InlineData("lang_ru", "bonus_3", "Уровень 9")]
	public void LevelTextShowsLevelNumber(string language, string scene, string expected)
	{
		PlayerPrefs.SetString("language", language);
		// The builder runs when LoadLevel loads `scene`, creating the objects the level scripts
		// look up by name.
		Host.RegisterScene(scene, () =>
		{
			MainCamera(new Vector3(0, 20, 0));
			var global = Make("GLOBAL", Vector3.zero).AddComponent<Global>();
			global.LevelCount = 7; global.WaterLevel = true; global.enabled = false;
			var ui = Make("Interface", Vector3.zero);
			Text("LevelText", ui);
			// The "Interface" object, with its LevelText child, is also registered as the
			// prefabs/Interface asset.
			Host.RegisterAsset("prefabs/Interface", ui);
			Make("monetka", Vector3.zero).AddComponent<Renderer>();
			Make("color_nl", Vector3.zero).AddComponent<Renderer>();
			Make("but_nextlevel2", Vector3.zero).AddComponent<SphereCollider>();
			Text("CountMoney");
			Make("pause_button", Vector3.zero); Make("restart_but", Vector3.zero);
			var sphere = Make("Sphere2", Vector3.zero);
			sphere.AddComponent<Center>().enabled = false;
			sphere.AddComponent<AudioSource>();
			Make("Music", Vector3.zero).AddComponent<AudioSource>();
			Make("Sound", Vector3.zero).AddComponent<AudioSource>();
			Make("proigral", Vector3.zero).AddComponent<BoxCollider>();
			Make("interface", Vector3.zero).AddComponent<interfeis>();
		});
		Host.LoadLevel(scene);
		Host.Frames(1);
		Assert.Equal(expected, GameObject.Find("LevelText").GetComponent<TextMesh>().text);
		// Runs on for three seconds so that errors raised later are also caught.
		Host.Seconds(3);
		NoErrors();
	}

	[Fact]
	public void ChangeLanguageSwitchesCaptionsTitleAndLaterTexts()
	{
		PlayerPrefs.SetInt("Score", 5);
		TextMesh once = null, typed = null;
		UnityEngine.UI.Text caption = null;
		SendMail mail = null;
		MyLoadXML xml = null;
		GameObject[] toggles = null, titles = null;
		Host.RegisterScene("settings", () =>
		{
			xml = XmlCamera().GetComponent<MyLoadXML>();
			caption = Caption(4, LoadText.texts.ints, "Score");
			once = Text("once"); once.gameObject.AddComponent<TextLoad>().Number = 65;
			typed = Text("typed");
			var load = typed.gameObject.AddComponent<TextLoad>(); load.Number = 66; load.oneChart = true;
			var black = Make("Black", Vector3.zero);
			black.AddComponent<CanvasGroup>();
			// The toggles and titles share the names lang_en and lang_ru and are handed to
			// SendMail as arrays, English first.
			toggles = new[] { Make("lang_en", Vector3.zero), Make("lang_ru", Vector3.zero) };
			foreach (var t in toggles) t.AddComponent<UnityEngine.UI.Toggle>();
			titles = new[] { Make("lang_en", Vector3.zero), Make("lang_ru", Vector3.zero) };
			mail = Make("settings", Vector3.zero).AddComponent<SendMail>();
			mail.Black = black; mail.lng = toggles; mail.titles = titles;
		});
		Host.LoadLevel("settings");
		Host.Frames(1);
		Assert.Equal("Day total: 5", caption.text);
		// On the first load the English toggle is on and only the English title is shown.
		Assert.True(toggles[0].GetComponent<UnityEngine.UI.Toggle>().isOn);
		Assert.True(titles[0].active);
		Assert.False(titles[1].active);

		// Waits until the typed text has finished in English before the switch.
		Host.Seconds(1.2f);
		Assert.Equal("Try again!", typed.text);
		// The caption and titles change at once; the TextLoad texts change only after the 3 s wait
		// below.
		mail.ChangeLanguage("lang_ru");
		Assert.Equal("Всего днём: 5", caption.text);
		Assert.False(titles[0].active);
		Assert.True(titles[1].active);
		// TextLoad texts reload from the new file, each shown once.
		Host.Seconds(3);
		Assert.Equal("Не сдавайся!", once.text);
		Assert.Equal("Попробуй ещё раз!", typed.text);

		// Reloading the scene shows that the choice persists: the camera's first node holds
		// "lang_ru", and the Russian toggle and title are active.
		Host.LoadLevel("settings");
		Host.Frames(1);
		Assert.Equal("lang_ru", xml.nodeList[0].InnerText);
		Assert.True(toggles[1].GetComponent<UnityEngine.UI.Toggle>().isOn);
		Assert.False(toggles[0].GetComponent<UnityEngine.UI.Toggle>().isOn);
		Assert.False(titles[0].active);
		Assert.True(titles[1].active);
		NoErrors();
	}
}
