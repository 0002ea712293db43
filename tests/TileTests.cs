using System;
using UnityEngine;
using Xunit;

// Layouts of the tile, stone, log and frog tests: plain objects, or the example's level
// (example/ExampleLevel.cs) with a test's own pieces added to its board.
public abstract class BoardTest : EngineTest
{
	protected static GameObject[,] Board { get { return ExampleLevel.Board; } }
	protected static Center Center { get { return ExampleLevel.Center; } }
	protected static Global Global { get { return ExampleLevel.Global; } }
	protected static GameObject Go(string name) { return GameObject.Find(name); }
	protected static Vector3 At(int c, int r, float y) { var at = ExampleLevel.Tile(c, r); return new Vector3(at.x, y, at.z); }

	protected static GameObject Obj(string name, float x, float y, float z, params Type[] components)
	{
		var g = Make(name, new Vector3(x, y, z));
		foreach (var t in components) g.AddComponent(t);
		return g;
	}
	// A piece on tile [c, r] of the example's board, its collider as big as a tile's.
	protected static GameObject On(string name, int c, int r, params Type[] components)
	{
		var g = Obj(name, At(c, r, 0).x, 0, At(c, r, 0).z);
		g.AddComponent<BoxCollider>().size = new Vector3(2, 6, 2);
		foreach (var t in components) g.AddComponent(t);
		return g;
	}
	// Sets each named field of the script to the scene object of the same name.
	protected static void Wire(Component c, params string[] names) { foreach (var n in names) c.GetType().GetField(n).SetValue(c, Go(n)); }

	// Loads the example's level with the extra pieces and values; by default taps the start tile
	// and presses the hero.
	protected static void Level(Action extra, bool start = true)
	{
		ExampleLevel.Register(extra);
		ExampleLevel.Load();
		if (start) { ExampleLevel.TapStart(); ExampleLevel.PressHero(); }
	}
	protected static void Moves(string moves) { foreach (char m in moves) Assert.True(ExampleLevel.Move(m)); }
	protected static void Won() { ExampleLevel.Release(); Assert.True(ExampleLevel.RunToEnd()); Assert.True(Center.won); NoErrors(); }
}

// Special tiles (DestroyOzer, Point, Obstacle, Teleport, RotateMost, GoNext, ReplaceModelsLvl).
public class TileTests : BoardTest
{
	// The particle prefabs of the water, fire and sand tiles.
	static void Effects()
	{
		foreach (var (path, child) in new[] { ("prefabs/pwater", "Part_Water"), ("prefabs/pfire", "Part_fire1"), ("prefabs/pesokN", "") })
		{
			var g = Obj(path, 0, 0, 0, typeof(ParticleSystem));
			if (child != "") Make(child, Vector3.zero, g).AddComponent<ParticleSystem>();
			Host.RegisterAsset(path, g);
		}
	}
	static DestroyOzer Ozer(int c, int r) { return Board[c, r].GetComponent<DestroyOzer>(); }

	[Fact]
	public void WaterIsCarriedToTheFireWhichGoesOutAndSandIsNotCounted()
	{
		Level(() => { Effects(); Ozer(1, 0).water = Ozer(2, 0).fire = Ozer(2, 1).pesok = true; Go("GLOBAL").GetComponent<Global>().needobject = 5; });
		Moves("R");
		Assert.True(Center.water);
		Assert.False(Ozer(1, 0).Pwater.particleSystem.enableEmission);
		Moves("R");
		Assert.False(Center.water);
		Assert.False(Ozer(2, 0).Pfire.transform.Find("Part_fire1").particleSystem.enableEmission);
		Moves("U");
		Assert.Equal(3, Global.countobject);
		Assert.Equal("pesok", Board[2, 1].name);
		Moves("LL");
		Won();
	}

	// A tile named for the side it is entered from scores its step like any other.
	[Theory]
	[InlineData("inright")]
	[InlineData("inleft")]
	public void AnInTileScoresItsStep(string name)
	{
		Level(() => { Board[1, 0].SetActive(false); On(name, 1, 0, typeof(DestroyOzer)); });
		int stars = Global.stars;
		Moves("R");
		Assert.InRange(Global.stars - stars, 5, 9);
		NoErrors();
	}

	// An obstacle stops only the probe of its own side; a river stops the hero, and so does a
	// stone whatever else the probe enters on its tile after it; fire without water loses.
	[Theory]
	[InlineData("right", false)]
	[InlineData("up", true)]
	[InlineData("reka", false)]
	[InlineData("kamen", false)]
	[InlineData("fire", true)]
	public void ObstacleOrRiverStopsTheStepAndFireLoses(string what, bool moves)
	{
		Level(() =>
		{
			Effects();
			if (what == "reka" || what == "fire") { typeof(DestroyOzer).GetField(what).SetValue(Ozer(1, 0), true); return; }
			if (what == "kamen") { On("kamen", 1, 0); On("ObjectHint", 1, 0); return; }
			var o = On("Obstacle", 1, 0, typeof(Obstacle)).GetComponent<Obstacle>();
			o.right = what == "right"; o.up = what == "up";
		});
		Assert.Equal(moves, ExampleLevel.Move('R'));
		Assert.Equal(what == "right" ? 1 : 0, Go("right").GetComponent<GoRight>().trigdetect);
		Assert.Equal(what == "fire", ExampleLevel.RunToEnd(2) && Center.lost);
		NoErrors();
	}

	// A Point starts a level whose flower is already placed: a tap moves the hero, piece and
	// probes onto it, and the piece entering sinks it.
	[Fact]
	public void PointMovesTheHeroThereBeforeTheFirstStepAndSinks()
	{
		GameObject point = null;
		Level(() =>
		{
			Ozer(0, 0).Point = false;
			var shot = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/SphereShots/Day_1"));
			shot.name = "Sphere_shot";
			shot.AddComponent<AudioSource>();
			Go("Sphere2").GetComponent<Center>().shot = shot;
			point = On("Point", 0, 0);
			point.GetComponent<BoxCollider>().size = new Vector3(2, 8, 2);
			var p = point.AddComponent<Point>();
			Wire(p, "right", "left", "up", "down", "Sphere", "pers");
			p.pointgroup = Obj("group", 0, 0, 0);
		}, false);
		Host.Click(point);
		Host.Seconds(0.2f);
		Assert.Equal(At(0, 0, 8), ExampleLevel.Hero.transform.position);
		Assert.Equal(At(0, 0, 0), ExampleLevel.Piece);
		Assert.Equal(At(1, 0, 2), Go("right").transform.position);
		Assert.Equal(-10, point.transform.position.y);
		Host.Seconds(0.5f);
		Assert.False(point.collider.enabled);
		ExampleLevel.PressHero();
		Moves("RRULL");
		Won();
	}

	[Fact]
	public void TeleportMovesTheHeroToItsExitAndLocksTheArrowsMeanwhile()
	{
		Teleport t = null;
		Level(() =>
		{
			Board[1, 0].SetActive(false);
			t = On("teleport", 1, 0, typeof(Teleport)).GetComponent<Teleport>();
			t.PortExit = Board[2, 1];
			t.NoraOpen = Obj("NoraOpen", 0, 0, 0, typeof(MeshRenderer));
			(t.NoraClose = Obj("NoraClose", 0, 0, 0, typeof(MeshRenderer))).renderer.enabled = false;
			t.PartGround = Obj("PartGround", 0, 0, 0, typeof(ParticleSystem)).particleSystem;
			Obj("SphereShotP1", 0, 0, 0, typeof(ParticleSystem));
			Go("GLOBAL").GetComponent<Global>().needobject = 4;
		});
		Moves("R");
		Assert.False(Go("toright").GetComponent<Toleft>().go);
		Assert.Equal("Cube Cube", t.name + " " + t.PortExit.name);
		Host.Seconds(2.2f);
		Assert.Equal(At(2, 1, 0.5f), ExampleLevel.Piece);
		Assert.Equal(At(2, 1, 8), ExampleLevel.Hero.transform.position);
		Assert.True(Go("toright").GetComponent<Toleft>().go);
		Assert.True(t.NoraClose.renderer.enabled && !t.NoraOpen.renderer.enabled);
		ExampleLevel.Release();
		ExampleLevel.PressHero();
		Moves("LL");
		Won();
	}

	// The bridge lies on the start tile, so the start tap (not a step) puts the piece on it.
	[Fact]
	public void RotatingBridgeTurnsAQuarterPerPressButNotUnderThePiece()
	{
		RotateMost r = null;
		GameObject[] sides = new GameObject[4];
		Level(() =>
		{
			r = On("most", 0, 0, typeof(AudioSource), typeof(RotateMost)).GetComponent<RotateMost>();
			r.GetComponent<BoxCollider>().size = new Vector3(2.5f, 6, 2.5f);
			r.count = 1;
			r.Rote = Obj("Rote", 0, 0, 0);
			foreach (var f in new[] { "up_right", "down_right", "down_left", "up_left" })
			{
				r.GetType().GetField(f).SetValue(r, Obj(f, 0, 0, 0, typeof(MeshRenderer)));
				Go(f).renderer.enabled = false;
			}
			for (int i = 0; i < 4; i++) sides[i] = Obj(i == 2 ? "Cube" : "s", 10 * i, 0, 30, typeof(BoxCollider), typeof(DestroyOzer));
			r.Cup = sides[0]; r.Cright = sides[1]; r.Cdown = sides[2]; r.Cleft = sides[3];
		});
		Func<string> names = () => string.Join(" ", r.name, sides[0].name, sides[1].name, sides[2].name, sides[3].name);
		Func<string> shown = () => string.Join(" ", Array.FindAll(new[] { r.up_right, r.down_right, r.down_left, r.up_left }, g => g.renderer.enabled));
		Action press = () => { Host.MouseDown(r.transform.position + new Vector3(1.1f, 0, 0)); Host.MouseUp(); Host.Seconds(0.5f); };
		const string first = "MNoDownNoLeft NoUp NoRight Cube m_left";
		Assert.Equal(first, names());
		ExampleLevel.Release();
		press();
		Assert.Equal(first, names());
		ExampleLevel.PressHero();
		Moves("R");
		ExampleLevel.Release();
		// The press made under the piece is not counted: the next one turns it a single quarter.
		press();
		Assert.Equal("MNoUpNoLeft m_up NoRight Cube m_left", names());
		Assert.Equal("down_right", shown());
		press();
		press();
		press();
		Assert.Equal(first, names());
		Assert.Equal("up_right", shown());
		NoErrors();
	}

	// An exit edge scrolls the camera a screen its way (from a screen left of the first) and, 2 s
	// later, steps the hero, piece and probes one tile further; the arrows are locked meanwhile.
	[Theory]
	[InlineData(1, 0, 1)]
	[InlineData(-1, 0, 0)]
	[InlineData(0, 1, 2)]
	[InlineData(0, -1, 3)]
	public void ExitEdgeScrollsTheScreenAndStepsEverythingOneTile(int dx, int dz, int row)
	{
		GameObject cam = null;
		Level(() =>
		{
			cam = Go("Main Camera");
			cam.transform.rotation = Quaternion.Euler(90, 0, 0);
			cam.transform.position = new Vector3(-20.48f, 14, 0);
			var n = On("GoNext", 1, 0, typeof(GoNext)).GetComponent<GoNext>();
			Wire(n, "right", "left", "up", "down", "pers");
			n.camera = cam; n.share = Go("Sphere");
			n.GoRight = dx > 0; n.GoLeft = dx < 0; n.GoUp = dz > 0; n.GoDown = dz < 0;
		});
		Moves("R");
		Assert.Equal(3, Global.countobject);
		Assert.False(Go("toup").GetComponent<Toleft>().go);
		Host.Seconds(2.2f);
		Assert.Equal(new Vector3((dx - 1) * 20.48f, 14, dz * 15.36f), cam.transform.position);
		var to = At(1 + dx, 0, 8) + new Vector3(0, 0, dz * ExampleLevel.Step);
		Assert.Equal(to, ExampleLevel.Hero.transform.position);
		Assert.Equal(to + new Vector3(0, -7.5f, 0), ExampleLevel.Piece);
		Assert.Equal(to + new Vector3(2.56f, -6, 0), Go("right").transform.position);
		Assert.True(Go("toup").GetComponent<Toleft>().go);
		Assert.Equal(row, ExampleLevel.Hero.GetComponent<AnimatedTextureUV>().rowNumber);
		NoErrors();
	}

	// A saved variation equal to the component's swaps the lakes and obstacles and points GLOBAL
	// at the next level; any other leaves the layout as built.
	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void SavedVariationSwapsLakesAndObstacles(int saved, bool swapped)
	{
		GameObject lake = null, obstacle = null;
		PlayerPrefs.SetInt(ExampleLevel.Name + "LvlVariation", saved);
		Level(() =>
		{
			lake = On("ozer", 1, 0, typeof(DestroyOzer));
			lake.collider.enabled = false;
			obstacle = Obj("Obstacle", 0, 0, 30, typeof(MeshRenderer));
			obstacle.renderer.enabled = false;
			var r = Obj("Replace", 0, 0, 0).AddComponent<ReplaceModelsLvl>();
			r.ozers = new[] { Board[1, 0] }; r.ozersReplace = new[] { lake };
			r.Objstacles = new[] { Board[2, 0] }; r.ObjstaclesReplace = new[] { obstacle };
			r.varuationNumber = 1; r.lvlcount = 12; r.LvlNextName = "lvl_2_5"; r.LvlNextVariation = 2;
		}, false);
		Assert.Equal(new[] { !swapped, swapped, !swapped, swapped }, new[] { Board[1, 0].collider.enabled, lake.collider.enabled, Board[2, 0].renderer.enabled, obstacle.renderer.enabled });
		Assert.Equal(swapped ? "lvl_2_5 12 2" : ExampleLevel.NextLevel + " 1 0", Global.lvl + " " + Global.LevelCount + " " + Global.LevelVariation);
		NoErrors();
	}
}
