using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Achievements, on the example's level as tests/PauseTests.cs (Kit) sets it up.
public class AchievementTests : EngineTest
{
	static string[] Popups { get { return UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Select(g => g.name).Where(n => n.StartsWith("AchiWin")).ToArray(); } }
	static int[] Waiting { get { return Kit.Find("GLOBAL").GetComponent<Global>().Achivka; } }
	static void Close() { Kit.Tap("but_achiclose"); Host.Seconds(0.5f); }
	static void Load(string scene) { Host.LoadLevel(scene); Host.Frames(1); }

	// The fifth flower's popup (GoRight) is up first; the flower reward (Center.ItemTake), the win
	// and gold streaks (Center) and Score 25000 (interfeis) wait, and each close shows the next.
	[Fact]
	public void AwardsWaitTheirTurnAndEachCloseShowsTheNext()
	{
		PlayerPrefs.SetInt("wons", 4);
		PlayerPrefs.SetInt("gold", 3);
		PlayerPrefs.SetInt("Score", 25000);
		PlayerPrefs.SetInt("scorelvl2", 10001);
		Kit.Load(() => { ExampleLevel.Global.flowernumber = 4; ExampleLevel.Center.ItemTakeInt = 490; });
		ExampleLevel.Play('R', 'R', 'U', 'L', 'L');
		Assert.True(ExampleLevel.RunToEnd());
		Host.Seconds(8);
		Assert.Equal(new[] { "AchiWin5(Clone)" }, Popups);
		Assert.Equal(new[] { 0, 1, 6, 17 }, Enumerable.Range(0, 25).Where(i => Waiting[i] == 1));
		Assert.Equal(new[] { 1, 1, 0, 1 }, new[] { "Achivka5", "Achivka2", "Achivka1", "Achivka7" }.Select(k => PlayerPrefs.GetInt(k)));
		foreach (int n in new[] { 1, 2, 7, 18 })
		{
			Close();
			Assert.Equal(new[] { "AchiWin" + n + "(Clone)" }, Popups);
			Assert.Equal(1, PlayerPrefs.GetInt("Achivka" + n));
		}
		Close();
		Assert.Empty(Popups);
		Assert.All(Waiting, v => Assert.Equal(0, v));
		NoErrors();
	}

	// Global.Start's awards by scene name, once: on lvl_1_11 the second waits for the first.
	[Theory]
	[InlineData("tutor_lvl1", "Achivka_flower1", 17, -1)]
	[InlineData("lvl_1_11", "Achivka_grib1", 9, 3)]
	[InlineData("lvl_4_48", "Achivka6", 6, -1)]
	public void SceneAwardsOnceAndTheNextWaits(string scene, string pref, int popup, int waiting)
	{
		ExampleLevel.Register();
		Kit.Assets();
		Host.RegisterScene(scene, () =>
		{
			MainCamera(new Vector3(0, 20, 0));
			Make("proigral", Vector3.zero).AddComponent<MeshRenderer>();
			var global = Make("GLOBAL", Vector3.zero).AddComponent<Global>();
			global.birds = false;
			global.WaterLevel = true;
		});
		Load(scene);
		Assert.Equal(new[] { "AchiWin" + popup + "(Clone)" }, Popups);
		Assert.Equal(1, PlayerPrefs.GetInt(pref));
		Assert.Equal(waiting, Array.IndexOf(Waiting, 1));
		Close();
		Assert.Equal(waiting < 0 ? 0 : 1, Popups.Length);
		Load(scene);
		Assert.Empty(Popups);
		NoErrors();
	}

	// The fifth flower by each probe, on the step it is taken.
	[Theory]
	[InlineData("R")]
	[InlineData("U")]
	[InlineData("RUL")]
	[InlineData("URRD")]
	public void FifthFlowerAwardsOnAnyStep(string moves)
	{
		Kit.Load();
		ExampleLevel.TapStart();
		ExampleLevel.PressHero();
		foreach (char move in moves.Substring(0, moves.Length - 1)) Assert.True(ExampleLevel.Move(move));
		Assert.Empty(Popups);
		ExampleLevel.Global.flowernumber = 4;
		Assert.True(ExampleLevel.Move(moves[moves.Length - 1]));
		Assert.Equal(new[] { "AchiWin5(Clone)" }, Popups);
		Assert.Equal(1, PlayerPrefs.GetInt("Achivka5"));
		NoErrors();
	}

	// Both flower sets complete: the first scored tile shows it. The fifth flower waits for it to
	// close, and the win streak waits for the fifth flower's popup that the close revealed.
	[Fact]
	public void BothFlowerSetsAwardAtTheFirstTileAndTheNextAwardsWait()
	{
		PlayerPrefs.SetInt("CountLevel", 7);
		PlayerPrefs.SetInt("CountLevelNight", 7);
		PlayerPrefs.SetInt("wons", 4);
		Kit.Load();
		ExampleLevel.TapStart();
		Assert.Equal(new[] { "AchiWin3(Clone)" }, Popups);
		Assert.Equal(1, PlayerPrefs.GetInt("Achivka3"));
		ExampleLevel.Global.flowernumber = 4;
		ExampleLevel.PressHero();
		Assert.True(ExampleLevel.Move('R'));
		ExampleLevel.Release();
		Assert.Equal(new[] { "AchiWin3(Clone)" }, Popups);
		Close();
		Assert.Equal(new[] { "AchiWin5(Clone)" }, Popups);
		ExampleLevel.PressHero();
		foreach (char move in "RULL") Assert.True(ExampleLevel.Move(move));
		ExampleLevel.Release();
		Assert.True(ExampleLevel.RunToEnd());
		Host.Seconds(8);
		Assert.Equal(new[] { "AchiWin5(Clone)" }, Popups);
		Close();
		Assert.Equal(new[] { "AchiWin2(Clone)" }, Popups);
		NoErrors();
	}
}
