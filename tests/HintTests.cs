/*
 * Tests the hint feature on small generated levels. Play registers a scene that builds every
 * object the hint code looks up by name, then loads it and waits past the tiles' one-second
 * registration. Routes are lines of cell indices, each followed by '|'. Moves fills CreateFile.m
 * and Global.countobject as if those steps had been played. Buy opens the fan of options, waits
 * for it to finish, then presses one. The Solver tests instead build a lone Hint component on a
 * fixed 5 x 4 board and read its printed boards from Host.Log.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Hints. A small level of the tests' own: tiles (DestroyOzer) row by row, its routes
// registered as levels/hint_lvl, the hint buttons, HINT (CreateFile) and the windows.
public class HintTests : EngineTest, IDisposable
{
	const string Level = "hint_lvl";
	// 4 x 2 cells, cell 3 a Cube: 0 1 2 [3] / 4 5 6 7.
	const string Routes = "7|6|2|1|5|4|0|\n0|4|5|1|2|6|7|\n";
	GameObject hint, h1, h2, h3;
	GameObject[] tiles;
	Global global;
	CreateFile file;
	/// <summary>
	/// Each test gets its own temp file for CreateFile to write.
	/// </summary>
	readonly string path = Path.Combine(Path.GetTempPath(), "hint-" + Guid.NewGuid().ToString("N") + ".txt");

	/// <summary>
	/// Because the class lists IDisposable again, the interface call reaches this hiding method. It
	/// therefore calls base.Dispose itself, so the PlayerPrefs file and Host are still cleaned up.
	/// </summary>
	public new void Dispose() { File.Delete(path); base.Dispose(); }

	static GameObject Prefab(string path, string name)
	{
		var g = new GameObject(name);
		Host.RegisterAsset(path, g);
		return g;
	}
	/// <summary>
	/// The SphereCollider is what the tests check for enabled, to tell whether a button can be
	/// pressed.
	/// </summary>
	GameObject Button(string name, Vector3 pos)
	{
		var b = Make(name, pos);
		b.AddComponent<SphereCollider>();
		b.AddComponent<MeshRenderer>();
		b.AddComponent<AudioSource>();
		b.AddComponent<HintButton>();
		return b;
	}
	void Play(int col, int line, string routes, int[] cubes, int[] reka = null, bool kamen = false, bool water = false)
	{
		Host.RegisterScene(Level, () =>
		{
			Host.RegisterAsset("levels/" + Level, new TextAsset(routes));
			Prefab("prefabs/Rubli", "Rubli").AddComponent<TextMesh>();
			for (int i = 0; i < 3; i++) Prefab("prefabs/Hint" + i, "Hint" + i).AddComponent<ParticleSystem>();
			Prefab("prefabs/Hint_kamen", "Hint_kamen").AddComponent<ParticleSystem>();
			for (int i = 1; i <= 8; i++) Prefab("prefabs/birds/Fly" + i, "Fly" + i);
			foreach (var name in new[] { "WIN_buy", "WIN_donthint" })
			{
				// Each window prefab gets a closeu child whose DestroyObj targets the window with
				// glob "hint"; clicking it closes the window.
				var close = Make("closeu", Vector3.zero, Prefab("prefabs/" + name, name));
				close.AddComponent<BoxCollider>();
				var d = close.AddComponent<DestroyObj>();
				d.obj = close.transform.parent.gameObject;
				d.glob = "hint";
			}
			MainCamera(new Vector3(0, 30, 0));
			global = Make("GLOBAL", Vector3.zero).AddComponent<Global>();
			global.birds = false; global.WaterLevel = water;
			global.needobject = col * line;
			Make("proigral", Vector3.zero).AddComponent<MeshRenderer>();
			var music = Make("Music", Vector3.zero);
			music.AddComponent<AudioSource>();
			music.AddComponent<MusicPlay>();
			Make("GamePanel", Vector3.zero);
			var panel = Make("but_invent", new Vector3(-10, 0, 10));
			panel.AddComponent<InventButton>();
			Make("Sphere2", Vector3.zero).AddComponent<Center>();
			Make("CountMoney", new Vector3(0, 0, -10)).AddComponent<TextMesh>();
			if (kamen) Make("kamen", new Vector3(0, 0, -20));
			var hintObj = Make("HINT", new Vector3(0, 0, -30));
			hintObj.AddComponent<MeshRenderer>();
			hintObj.AddComponent<BoxCollider>();
			file = hintObj.AddComponent<CreateFile>();
			// RemoveEmptyEntries drops the empty piece after the last '|'. For the 4 x 2 routes, 7
			// route cells give 8 - 7 = 1 obstacle.
			file.path = path; file.col = col; file.line = line; file.obstace = col * line - routes.Split('\n')[0].Split('|', StringSplitOptions.RemoveEmptyEntries).Length;
			tiles = new GameObject[col * line];
			for (int i = 0; i < tiles.Length; i++)
			{
				// Tiles are laid row by row, 2.56 apart: x grows with the column and z falls with
				// the row. For example, cell 5 of a 4-wide grid is at (-17.44, 0, -12.56).
				tiles[i] = Make("ozer", new Vector3(-20 + i % col * 2.56f, 0, -10 - i / col * 2.56f));
				var t = tiles[i].AddComponent<DestroyOzer>();
				// The index is the tile's number, so the numbers in a route name tiles directly.
				t.numberhint = i;
				t.Cube = cubes.Contains(i);
				t.reka = reka != null && reka.Contains(i);
			}
			hint = Button("hint", new Vector3(10, 0, 10));
			h1 = Button("hint1", hint.transform.position);
			h2 = Button("hint2", hint.transform.position);
			h3 = Button("hint3", hint.transform.position);
			// All four buttons share the same references. The three options start at the hint's
			// position with zero scale.
			foreach (var b in new[] { hint, h1, h2, h3 })
			{
				var hb = b.GetComponent<HintButton>();
				hb.hint = hint; hb.h1 = h1; hb.h2 = h2; hb.h3 = h3; hb.panel = panel;
				if (b != hint) b.transform.localScale = Vector3.zero;
			}
		});
		Host.LoadLevel(Level);
		Host.Seconds(1.1f); // the tiles register in CreateFile.objects after 1 s
	}
	void Level4x2(int money = 1000, bool water = false) { PlayerPrefs.SetInt("money", money); Play(4, 2, Routes, new[] { 3 }, water: water); }
	// The moves so far, as DestroyOzer records them on each step.
	void Moves(params int[] cells)
	{
		for (int i = 0; i < cells.Length; i++) file.m[i] = cells[i];
		global.countobject = cells.Length;
	}
	HintButton State { get { return hint.GetComponent<HintButton>(); } }
	/// <summary>
	/// The 0.7 s wait lets the fan finish opening, as the fan test confirms, before the option is
	/// pressed.
	/// </summary>
	void Buy(GameObject button) { Host.Click(hint); Host.Seconds(0.7f); Host.Click(button); Host.Seconds(0.2f); }
	/// <summary>
	/// Returns, in ascending order, the tile indices whose hints marker is set.
	/// </summary>
	int[] Marked() { return Enumerable.Range(0, tiles.Length).Where(i => tiles[i].GetComponent<DestroyOzer>().hints != null).ToArray(); }
	static int Count(string name) { return UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Count(o => o.name == name); }

	/// <summary>
	/// Prices are 190, 350 and 500. After the money drops, a rubl1 label shows the minus amount and
	/// is gone within 0.6 s.
	/// </summary>
	[Theory]
	[InlineData("hint1", 190, new[] { 4 })]
	[InlineData("hint2", 350, new[] { 4, 5 })]
	[InlineData("hint3", 500, new[] { 1, 4, 5 })]
	public void HintMarksNextCellsOfTheMatchingRouteForItsPrice(string name, int price, int[] cells)
	{
		Level4x2();
		Moves(0);
		Buy(GameObject.Find(name));
		Assert.Equal(cells, Marked());
		foreach (int c in cells)
		{
			var marker = tiles[c].GetComponent<DestroyOzer>().hints;
			Assert.Equal("ObjectHint", marker.name);
			Assert.Same(tiles[c].transform, marker.transform.parent);
			Assert.True(marker.particleSystem.isPlaying);
		}
		Assert.Equal(1000 - price, PlayerPrefs.GetInt("money"));
		Assert.Equal((1000 - price).ToString(), GameObject.Find("CountMoney").GetComponent<TextMesh>().text);
		Assert.Equal("-" + price, GameObject.Find("rubl1").GetComponent<TextMesh>().text);
		Host.Seconds(0.6f);
		Assert.Null(GameObject.Find("rubl1"));
		Assert.False(State.ShowHint); // a purchase folds the buttons back
		Assert.False(h1.GetComponent<SphereCollider>().enabled);
		NoErrors();
	}

	/// <summary>
	/// With no moves, hint2 marks 7 and 6. After those moves, hint1 marks 2, and only one
	/// ObjectHint remains, so the earlier markers were removed.
	/// </summary>
	[Fact]
	public void NextHintReplacesTheOldMarkers()
	{
		Level4x2();
		Buy(h2);
		Assert.Equal(new[] { 6, 7 }, Marked());
		Moves(7, 6);
		Host.Seconds(0.6f);
		Buy(h1);
		Assert.Equal(new[] { 2 }, Marked());
		Assert.Equal(1, Count("ObjectHint"));
		NoErrors();
	}

	/// <summary>
	/// No route starts 0, 1. The second refused purchase neither charges money nor opens a second
	/// WIN_donthint; win stays set until closeu is clicked.
	/// </summary>
	[Fact]
	public void NoMatchRefusesWithoutChargeAndOneWindowUntilCloseu()
	{
		Level4x2();
		Moves(0, 1);
		Buy(h1);
		Host.Seconds(0.6f);
		Buy(h3);
		Assert.True(State.DontHint);
		Assert.Equal(1000, PlayerPrefs.GetInt("money"));
		Assert.Empty(Marked());
		Assert.Equal(1, Count("WIN_donthint"));
		Assert.True(State.win);
		Host.Seconds(0.6f);
		Host.Click(GameObject.Find("WIN_donthint/closeu"));
		Host.Seconds(0.3f);
		Assert.Null(GameObject.Find("WIN_donthint"));
		Assert.False(State.win);
		NoErrors();
	}

	/// <summary>
	/// 300 is below hint2's 350, so only WIN_buy appears. The next purchase, hint1, succeeds (300 -
	/// 190 = 110) and the buy window goes away.
	/// </summary>
	[Fact]
	public void ShortMoneyOpensBuyWindowClosedByTheNextPurchase()
	{
		Level4x2(money: 300);
		Buy(h2);
		Assert.Equal(300, PlayerPrefs.GetInt("money"));
		Assert.Empty(Marked());
		Assert.Equal(1, Count("WIN_buy"));
		Assert.Equal("300", GameObject.Find("CountMoney").GetComponent<TextMesh>().text);
		Host.Seconds(0.6f);
		Buy(h1);
		Assert.Equal(110, PlayerPrefs.GetInt("money"));
		Assert.False(State.win);
		Host.Seconds(0.6f);
		Assert.Null(GameObject.Find("WIN_buy"));
		NoErrors();
	}

	/// <summary>
	/// The second click arrives while the buttons are still moving, so it changes nothing. Open, h1
	/// sits at an offset of (1.8, 0, 1.7) and h3 at scale 1.6. Closed, they return to the hint's
	/// position at scale 0 with colliders off.
	/// </summary>
	[Fact]
	public void HintFansOutAndBackIgnoringPressesWhileMoving()
	{
		Level4x2();
		Host.Click(hint);
		Host.Click(hint); // still moving: ignored
		Host.Seconds(0.7f);
		Assert.True(State.ShowHint);
		Assert.Equal(hint.transform.position + new Vector3(1.8f, 0, 1.7f), h1.transform.position);
		Assert.Equal(1.6f, h3.transform.localScale.x, 3);
		Assert.True(h3.GetComponent<SphereCollider>().enabled);
		Host.Click(hint);
		Host.Seconds(0.7f);
		Assert.False(State.ShowHint);
		Assert.Equal(hint.transform.position, h1.transform.position);
		Assert.Equal(0f, h3.transform.localScale.x, 3);
		Assert.False(h3.GetComponent<SphereCollider>().enabled);
		NoErrors();
	}

	[Theory]
	[InlineData("won")]
	[InlineData("lost")]
	[InlineData("paused")]
	[InlineData("water")] // the button is hidden
	public void NoPressOnceWonLostOrPausedOrOnAWaterLevel(string state)
	{
		Level4x2(water: state == "water");
		var center = GameObject.Find("Sphere2").GetComponent<Center>();
		center.won = state == "won";
		center.lost = state == "lost";
		global.paused = state == "paused";
		Host.Click(hint);
		Host.Seconds(0.7f);
		Assert.False(State.ShowHint);
		Assert.False(h1.GetComponent<SphereCollider>().enabled);
		NoErrors();
	}

	// On river levels the cell between two route cells that are not neighbours is marked too;
	// on a diagonal step the first free corner. 5 x 5 cells, the route 12, next, the rest.
	[Theory]
	[InlineData(10, -1, 11)]
	[InlineData(14, -1, 13)]
	[InlineData(2, -1, 7)]
	[InlineData(22, -1, 17)]
	[InlineData(16, -1, 17)]
	[InlineData(16, 17, 11)]
	[InlineData(18, -1, 17)]
	[InlineData(18, 17, 13)]
	[InlineData(8, -1, 13)]
	[InlineData(8, 13, 7)]
	[InlineData(6, -1, 11)]
	[InlineData(6, 11, 7)]
	public void RiverMarksTheCellBetweenNonNeighbours(int next, int cube, int between)
	{
		// The route opens 12, next, then every other cell except the cube; the between cell is the
		// only river cell. Two cells apart, such as 12 and 10, mark the cell between them (11). On
		// a diagonal the corner with the larger index is tried first. From 12 to 16 the corners
		// are 17 and 11, so 17 is marked, or 11 if 17 is a cube.
		var cubes = cube < 0 ? new int[0] : new[] { cube };
		var route = new[] { 12, next }.Concat(Enumerable.Range(0, 25).Where(c => c != 12 && c != next && c != cube));
		PlayerPrefs.SetInt("money", 1000);
		Play(5, 5, string.Join("", route.Select(c => c + "|")) + "\n", cubes, reka: new[] { between });
		Buy(h2);
		Assert.Equal(new[] { 12, next, between }.OrderBy(c => c), Marked());
		NoErrors();
	}

	/// <summary>
	/// Cell 3 is a cube and the route skips 7. Hint1 marks 0, and an extra hints_kamen marker goes
	/// on 7.
	/// </summary>
	[Fact]
	public void StoneLevelMarksCellsTheRouteLeaves()
	{
		PlayerPrefs.SetInt("money", 1000);
		Play(4, 2, "0|1|2|6|5|4|\n", new[] { 3 }, kamen: true);
		Buy(h1);
		Assert.Equal(new[] { 0 }, Marked());
		var marker = tiles[7].GetComponent<DestroyOzer>().hints_kamen;
		Assert.Equal("ObjectHint", marker.name);
		Assert.Same(tiles[7].transform, marker.transform.parent);
		NoErrors();
	}

	[Theory]
	[InlineData("0|4|5|1|2|6|7|", false)]
	[InlineData("2|1|0|4|5|6|7|", true)]
	public void WinRecordsRouteAndAppendsNewOnesToTheFile(string route, bool added)
	{
		// Each of the two wins appends "\n" plus the route to the wons string. Only the route not
		// in Routes (2, 1, 0, ...) is written to the file and counted under "new".
		for (int win = 1; win <= 2; win++)
		{
			Level4x2();
			Moves(route.TrimEnd('|').Split('|').Select(int.Parse).ToArray());
			GameObject.Find("HINT").SendMessage("WriteToFile"); // as Center.Woon does
		}
		Assert.Equal("\n" + route + "\n" + route, PlayerPrefs.GetString(Level + "wons"));
		Assert.Equal(1, PlayerPrefs.GetInt(Level + "variation"));
		// The level's own file is not the one written, so a new route is appended at each win.
		var lines = new[] { Level }.Concat(Enumerable.Repeat(route, added ? 2 : 0));
		Assert.Equal(lines, File.ReadAllLines(path));
		Assert.Equal(added ? 2 : 0, PlayerPrefs.GetInt(Level + "new"));
		NoErrors();
	}

	// The solver on a 5 x 4 board, walls 1, from cell 6 (5 on the board), before the first move
	// or after it.
	Hint Solver(int moves, int countbox, params int[] board)
	{
		// The board has 20 cells, 5 per row. The click runs the solver and Host.Log collects the
		// printed boards.
		Hint solver = null;
		Host.Build(() =>
		{
			MainCamera(new Vector3(0, 30, 0));
			global = Make("GLOBAL", Vector3.zero).AddComponent<Global>();
			global.birds = false; global.WaterLevel = true;
			Make("proigral", Vector3.zero).AddComponent<MeshRenderer>();
			var music = Make("Music", Vector3.zero);
			music.AddComponent<AudioSource>();
			music.AddComponent<MusicPlay>();
			var g = Make("Hint", Vector3.zero);
			g.AddComponent<BoxCollider>();
			solver = g.AddComponent<Hint>();
			solver.col = 5; solver.line = 4; solver.countbox = countbox; solver.m = board;
		});
		Host.Frames(1);
		global.countobject = moves;
		// Set after the first frame, so cell 6 is the current cell when the click arrives.
		solver.m[6] = 5;
		Host.Click(solver.gameObject);
		Host.Seconds(1);
		return solver;
	}

	[Theory]
	[InlineData(0)]
	[InlineData(2)]
	public void SolverWalksFromStartOrCurrentCellAndPrintsIt(int moves)
	{
		// Free cells 7, 8 and 13 give the walk 6 → 7 → 8 → 13. The printed board has 1 everywhere
		// except 5 on 13. The arrow map marks 7 and 8 with '>' and 13 with 'v', the direction each
		// was entered from.
		var solver = Solver(moves, 3, 1, 1, 1, 1, 1, 1, 0, 0, 0, 1, 1, 1, 1, 0, 1, 1, 1, 1, 1, 1);
		Assert.True(solver.win);
		Assert.Contains("1|1|1|1|1|\n1|1|1|1|1|\n1|1|1|5|1|\n1|1|1|1|1|\n", Host.Log);
		Assert.Contains("*****\n**>>*\n***v*\n*****\n", Host.Log);
		NoErrors();
	}

	// Down from 6 to 11 is a dead end: each of the 8 tries restores the board and starts again.
	[Theory]
	[InlineData(0)]
	[InlineData(2)]
	public void SolverRetriesAfterADeadEnd(int moves)
	{
		// The first print shows 5 on 11 with 7 and 8 still free, and 'v' on 11. It is printed once
		// per try, 8 times in all.
		var solver = Solver(moves, 3, 1, 1, 1, 1, 1, 1, 0, 0, 0, 1, 1, 0, 1, 1, 1, 1, 1, 1, 1, 1);
		Assert.False(solver.win);
		Assert.Equal("1|1|1|1|1|\n1|1|0|0|1|\n1|5|1|1|1|\n1|1|1|1|1|\n", Host.Log.First(l => l.StartsWith("1|")));
		Assert.Equal("*****\n*****\n*v***\n*****\n", Host.Log.First(l => l.StartsWith("*")));
		Assert.Equal(8, Host.Log.Count(l => l.StartsWith("1|")));
		NoErrors();
	}

	// With two moves to make, the second try starts right and ends on 8, on the board restored.
	[Theory]
	[InlineData(0)]
	[InlineData(2)]
	public void SolverTriesTheNextDirectionAfterADeadEnd(int moves)
	{
		// Needing only two cells, the walk 6 → 7 → 8 succeeds. Cell 11 is back to 0 from the
		// restored board.
		var solver = Solver(moves, 2, 1, 1, 1, 1, 1, 1, 0, 0, 0, 1, 1, 0, 1, 1, 1, 1, 1, 1, 1, 1);
		Assert.True(solver.win);
		Assert.Equal(5, solver.m[8]);
		Assert.Equal(0, solver.m[11]);
		NoErrors();
	}

	// Down from 6 to 11, with 16 ahead closed to up and down moves (6): 10 on the left is still open.
	[Theory]
	[InlineData(0)]
	[InlineData(2)]
	public void SolverReadsEachNeighbourOwnCode(int moves)
	{
		// The free cells are 10 and 11, so the walk is 6 → 11 → 10 and ends with 5 on 10.
		var solver = Solver(moves, 2, 1, 1, 1, 1, 1, 1, 0, 1, 1, 1, 0, 0, 1, 1, 1, 1, 6, 1, 1, 1);
		Assert.True(solver.win);
		Assert.Equal(5, solver.m[10]);
		NoErrors();
	}
}
