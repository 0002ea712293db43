/*
 * Tests the sound components by building GLOBAL, mixer objects and clips in code. Clips are
 * registered under Sounds/, so AudioMixer finds them by name. Each AudioMixer.Play request leaves
 * an AudioMixerObject(Clone), which the tests read back through Clones. The mixer's coutPlays
 * counts these clones and falls as they end or turn out to have no clip. Across the tests, Sound 0
 * keeps the source volume, 1 mutes and 2 gives full volume. AdsTests, in the same file, plays the
 * example level or a bare GLOBAL and counts the ad and analytics lines written to Host.Log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Sound and music (AudioMixer, AudioPlay, MusicPlay, FonSound, SoundPlay; AudioMeneger is
// played by the main menu tests).
public class SoundTests : EngineTest
{
	// GLOBAL with the Music prefab and the proigral overlay it reads; no birds or butterflies.
	internal static Global Level(int levelCount)
	{
		// The Music prefab is registered only when it is not already there. A second call, like
		// the one the lvl_1_2 scene makes, reuses it.
		if (Resources.Load("prefabs/Music") == null)
		{
			var music = new GameObject("Music");
			music.AddComponent<AudioSource>().clip = new AudioClip("theme", 60);
			music.AddComponent<MusicPlay>();
			Host.RegisterAsset("prefabs/Music", music);
		}
		// The overlay is parked at y -5 with its collider off.
		var overlay = Make("proigral", new Vector3(0, -5, 0));
		overlay.AddComponent<MeshRenderer>();
		overlay.AddComponent<BoxCollider>().enabled = false;
		var global = Make("GLOBAL", Vector3.zero).AddComponent<Global>();
		global.birds = false;
		global.WaterLevel = true;
		global.LevelCount = levelCount;
		return global;
	}

	/// <summary>
	/// main points at the object's own AudioPlay. Its 0.5 source volume is what Sound 0 keeps.
	/// </summary>
	static AudioPlay Mixer(string name)
	{
		var mixer = Make(name, Vector3.zero);
		mixer.AddComponent<AudioSource>().volume = 0.5f;
		var play = mixer.AddComponent<AudioPlay>();
		play.main = play;
		return play;
	}

	static void Sounds(params string[] names)
	{
		foreach (var n in names) Host.RegisterAsset("Sounds/" + n, new AudioClip(n, 1));
	}

	static AudioSource[] Clones()
	{
		// Matched by clone name, so the AudioMixerObject template itself is left out.
		return Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Where(s => s.name == "AudioMixerObject(Clone)").ToArray();
	}

	[Fact]
	public void SoundCloneRemovesItselfAndMusicFollowsTheSetting()
	{
		// With Sound 2, clones play at 1. With Music 1, the music runs at volume 0.
		PlayerPrefs.SetInt("Sound", 2);
		PlayerPrefs.SetInt("Music", 1);
		Sounds("Won", "theme");
		AudioPlay mixer = null;
		// The lvl_1_2 scene holds only what Level(2) builds.
		Host.RegisterScene("lvl_1_2", () => Level(2));
		Host.Build(() => { mixer = Mixer("AudioMixerObject"); Mixer("MusicMixerObject"); Level(1); });
		Host.Frames(1);
		var music = GameObject.Find("Music").audio;
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal(0f, music.volume);

		AudioMixer.Play("Won");
		var clone = Clones().Single();
		Assert.Equal("Won", clone.clip.name);
		Assert.True(clone.isPlaying);
		Assert.Equal(1f, clone.volume);
		// coutPlays is 1 while the clip plays and drops to 0 once the clone is gone after 1.1
		// seconds.
		Assert.Equal(1, mixer.coutPlays);
		AudioMixer.PlayMusic("theme", true);
		Host.Seconds(1.1f);
		Assert.Empty(Clones());
		Assert.Equal(0, mixer.coutPlays);
		var mixed = GameObject.Find("MusicMixerObject").audio;
		Assert.True(mixed.clip.name == "theme" && mixed.loop && mixed.isPlaying);
		// PlayMusic on the music mixer swaps its clip at once.
		mixed.GetComponent<AudioPlay>().PlayMusic("Won");
		Assert.True(mixed.clip.name == "Won" && mixed.isPlaying);

		// The next level reuses the playing music and applies the new setting.
		PlayerPrefs.SetInt("Music", 2);
		Host.LoadLevel("lvl_1_2");
		Host.Frames(1);
		// The same AudioSource survives the load. Music 2 then raises its volume from 0 to 1.
		Assert.Same(music, GameObject.Find("Music").audio);
		Assert.Equal(1f, music.volume);
		Assert.True(music.isPlaying);
		NoErrors();
	}

	// A volume asked for (0.3 here) takes the place of the full one; Sound 1 still mutes.
	[Theory]
	[InlineData(0, 0f, 0.5f)]
	[InlineData(1, 0f, 0f)]
	[InlineData(2, 0f, 1f)]
	[InlineData(0, 0.3f, 0.3f)]
	[InlineData(1, 0.3f, 0f)]
	[InlineData(2, 0.3f, 0.3f)]
	public void CloneVolumeFollowsTheSoundSetting(int sound, float asked, float volume)
	{
		// Traces: Sound 0 keeps the mixer's 0.5, or the asked 0.3; Sound 1 gives 0 either way;
		// Sound 2 gives 1, or 0.3 when asked.
		PlayerPrefs.SetInt("Sound", sound);
		Sounds("lost");
		Host.Build(() => Mixer("AudioMixerObject"));
		// An asked value of 0 selects the overload that takes no volume.
		if (asked > 0) AudioMixer.Play("lost", asked); else AudioMixer.Play("lost");
		Assert.Equal(volume, Clones()[0].volume);
		NoErrors();
	}

	[Fact]
	public void PriorityDropsPerPlayingClonePitchIsPerRequestAndMissingSoundsFreeTheirCount()
	{
		Sounds("Won", "lost");
		AudioPlay mixer = null;
		Host.Build(() => mixer = Mixer("AudioMixerObject"));
		AudioMixer.Play("Won", true);
		AudioMixer.Play("lost");
		AudioMixer.Play("Won", 1f, 7);
		AudioMixer.Play("nothing");
		var clones = Clones();
		// The priorities fit 128 less 10 for every clone counted, this one included: 118, then
		// 108, then 88 for the fourth. The third request passes 7 explicitly.
		Assert.Equal(new[] { 118, 108, 7, 88 }, clones.Select(s => s.priority));
		// Play with true varies the pitch between 1 and 1.5. The plain call keeps 1.
		Assert.InRange(clones[0].pitch, 1f, 1.5f);
		Assert.Equal(1f, clones[1].pitch);
		// All four requests count at first, including the missing "nothing". One frame later that
		// one is dropped, and after 1.1 seconds the count is 0.
		Assert.Equal(4, mixer.coutPlays);
		Host.Frames(1);
		Assert.Equal(3, mixer.coutPlays);
		Host.Seconds(1.1f);
		Assert.Equal(0, mixer.coutPlays);
		NoErrors();
	}

	// The last enabled list (day, night, water, ozer) gives the clip; Sound 1 mutes, 2 keeps the volume.
	[Theory]
	[InlineData(1, 0f)]
	[InlineData(2, 0.7f)]
	public void AmbientLoopsAClipOfTheLastEnabledList(int sound, float volume)
	{
		// Only Playday and Playwater are set. Water is the last enabled list, so the one-clip day
		// list goes unused.
		PlayerPrefs.SetInt("Sound", sound);
		FonSound fon = null;
		Host.Build(() =>
		{
			fon = Make("fon", Vector3.zero).AddComponent<FonSound>();
			fon.gameObject.AddComponent<AudioSource>().volume = 0.7f;
			fon.day = new[] { new AudioClip("day", 5) };
			fon.water = new[] { new AudioClip("w1", 5), new AudioClip("w2", 5), new AudioClip("w3", 5) };
			fon.Playday = fon.Playwater = true;
		});
		Host.Seconds(6);
		Assert.Contains(fon.audio.clip.name, new[] { "w1", "w2", "w3" });
		Assert.True(fon.audio.loop && fon.audio.isPlaying);
		Assert.Equal(volume, fon.audio.volume);
		NoErrors();
	}

	/// <summary>
	/// The random press and release names are the same three, a, b and c, so both can be checked
	/// against one set. trigger and upMouse choose what sets the sounds off.
	/// </summary>
	SoundPlay Button(bool random, bool trigger, bool upMouse)
	{
		Sounds("click", "release", "a", "b", "c");
		SoundPlay s = null;
		Host.Build(() =>
		{
			MainCamera(new Vector3(0, 20, 0));
			var g = Make("button", Vector3.zero);
			g.AddComponent<BoxCollider>();
			s = g.AddComponent<SoundPlay>();
			s.FileName = "click"; s.FileUpName = "release";
			s.ranFileName1 = s.ranUpFileName1 = "a";
			s.ranFileName2 = s.ranUpFileName2 = "b";
			s.ranFileName3 = s.ranUpFileName3 = "c";
			s.random = random; s.trigger = trigger; s.upMouse = upMouse;
		});
		return s;
	}

	// Random picks among its three names.
	[Theory]
	[InlineData(false, true, "click", "release")]
	[InlineData(false, false, "click", "click")]
	[InlineData(true, true, "a b c", "a b c")]
	public void PressAndReleasePlayTheirSounds(bool random, bool upMouse, string down, string up)
	{
		// Sound 1 mutes the source, but the clips still change and report playing.
		PlayerPrefs.SetInt("Sound", 1);
		var s = Button(random, false, upMouse);
		for (int i = 0; i < 3; i++)
		{
			Host.MouseDown(s.gameObject);
			// A press plays FileName. A release plays FileUpName only with upMouse set; otherwise
			// the press clip stays.
			Assert.Contains(s.audio.clip.name, down.Split(' '));
			Host.MouseUp();
			Assert.Contains(s.audio.clip.name, up.Split(' '));
			Assert.True(s.audio.isPlaying);
		}
		Assert.Equal(0f, s.audio.volume);
		NoErrors();
	}

	[Fact]
	public void TriggerSoundPlaysOnOverlapOnly()
	{
		var s = Button(false, true, false);
		Host.Click(s.gameObject);
		// With trigger set, a click plays nothing.
		Assert.Null(s.audio.clip);
		var ball = Make("ball", new Vector3(3, 0, 0));
		ball.AddComponent<BoxCollider>();
		// The ball gets a Rigidbody so its overlap is detected. It moves from 3 units away to 0.5,
		// inside the button's collider.
		ball.AddComponent<Rigidbody>();
		Host.Frames(1);
		ball.transform.position = new Vector3(0.5f, 0, 0);
		Host.Frames(1);
		Assert.Equal("click", s.audio.clip.name);
		Assert.True(s.audio.isPlaying);
		NoErrors();
	}
}

// Ads and analytics (UpsightSender, AddFlurry, InterButton.NextLevel on level 50, Center's
// EndGame on a win or a loss, played on the example's level).
public class AdsTests : EngineTest
{
	/// <summary>
	/// Counts exact log lines, so each check sees how many times a single request was made.
	/// </summary>
	static int Count(string line) { return Host.Log.Count(l => l == line); }
	/// <summary>
	/// Adds PlayHavenManager with OnQuit, which every ad test builds.
	/// </summary>
	static void Ads() { Make("PlayHavenManager", Vector3.zero).AddComponent<OnQuit>(); }

	[Theory]
	[InlineData("RRULL")]
	[InlineData("URRDLL")]
	public void LevelEndAsksForTheEndGameAd(string moves)
	{
		// Ads is the Register callback, so the level scene also holds PlayHavenManager.
		ExampleLevel.Register(Ads);
		ExampleLevel.Load();
		ExampleLevel.Play(moves.ToCharArray());
		Assert.True(ExampleLevel.RunToEnd());
		Host.Seconds(1);
		// RRULL wins and URRDLL loses; both give exactly one EndGame request.
		Assert.Equal(1, Count("Ads: EndGame requested"));
		NoErrors();
	}

	[Fact]
	public void PlacementsAndEventsReachTheStandIns()
	{
		Host.Build(() =>
		{
			Ads();
			Make("upsight", Vector3.zero).AddComponent<UpsightSender>().namePlacment = "level_start";
			Make("flurry", Vector3.zero).AddComponent<AddFlurry>().name = "map_open";
		});
		Host.Frames(1);
		Assert.Equal(1, Count("Ads: placement level_start requested"));
		Assert.Equal(1, Count("Flurry: session started"));
		Assert.Equal(1, Count("Flurry: event map_open"));
		NoErrors();
	}

	// Random mode: only on every third level, and only when the 0..randomRate-1 draw is 0
	// (the engine's seeded first draw from 0..999 is not 0).
	[Theory]
	[InlineData(3, 1, 1)]
	[InlineData(4, 1, 0)]
	[InlineData(6, 1000, 0)]
	public void RandomPlacementOnEveryThirdLevel(int levelCount, int rate, int placed)
	{
		// Traces: level 3 with rate 1 is a third level, and a draw from 0..0 is 0, so it is
		// placed. Level 4 is not a multiple of 3. Level 6 qualifies, but the draw from 0..999 is
		// not 0.
		Host.Build(() =>
		{
			Ads();
			SoundTests.Level(levelCount);
			var sender = Make("upsight", Vector3.zero).AddComponent<UpsightSender>();
			sender.namePlacment = "more_games";
			sender.random = true;
			sender.randomRate = rate;
		});
		Host.Frames(1);
		Assert.Equal(placed, Count("Ads: placement more_games requested"));
		NoErrors();
	}

	// Music 2 fades a "Sound" object for a second more; this scene has none.
	[Theory]
	[InlineData(50, 0, 1, 0)]
	[InlineData(50, 1, 0, 0)]
	[InlineData(49, 0, 0, 2)]
	public void LeavingLevel50SendsEndGameOnce(int levelCount, int endGame, int sent, int music)
	{
		// Traces: level 50 with end_game 0 sends once and sets end_game to 1. With end_game
		// already 1, nothing is sent. Level 49 sends nothing and leaves end_game at 0.
		PlayerPrefs.SetInt("end_game", endGame);
		PlayerPrefs.SetInt("Music", music);
		GameObject button = null;
		Host.Build(() =>
		{
			MainCamera(new Vector3(0, 20, 0));
			Ads();
			// lvl names the scene the next-level button loads; the test checks it after the wait.
			SoundTests.Level(levelCount).lvl = "lvl_next";
			Make("BackForLoading", Vector3.zero).AddComponent<MeshRenderer>();
			Host.RegisterAsset("prefabs/Loading", new GameObject("Loading"));
			button = Make("but_nextlevel", Vector3.zero);
			button.AddComponent<SphereCollider>();
			button.AddComponent<AudioSource>();
			button.AddComponent<InterButton>().butt = new GameObject[0];
		});
		Host.Click(button);
		// Five seconds covers the loading and, with Music 2, the extra second of fade.
		Host.Seconds(5);
		Assert.Equal("lvl_next", Application.loadedLevelName);
		Assert.Equal(sent, Count("Ads: placement end_game requested"));
		Assert.Equal(sent, Count("Flurry: event end_game"));
		Assert.Equal(levelCount == 50 ? 1 : 0, PlayerPrefs.GetInt("end_game"));
		NoErrors();
	}
}
