using System;
using UnityEngine;
using Xunit;

// Layouts shared by the tile, stone, log and frog tests: plain objects, and the example's level
// (example/ExampleLevel.cs) with a test's own pieces added to its board.
public abstract class BoardTest : EngineTest
{
	protected static GameObject[,] Board { get { return ExampleLevel.Board; } }
	protected static Center Center { get { return ExampleLevel.Center; } }

	protected static GameObject Obj(string name, float x, float y, float z, params Type[] components)
	{
		var g = Make(name, new Vector3(x, y, z));
		foreach (var t in components) g.AddComponent(t);
		return g;
	}
	// A piece standing on tile [c, r] of the example's board, with a collider as tall as a tile's.
	protected static GameObject On(string name, int c, int r, params Type[] components)
	{
		var at = ExampleLevel.Tile(c, r);
		var g = Obj(name, at.x, 0, at.z, typeof(BoxCollider));
		g.GetComponent<BoxCollider>().size = new Vector3(2, 6, 2);
		foreach (var t in components) g.AddComponent(t);
		return g;
	}
	protected static Vector3 At(int c, int r, float y) { var at = ExampleLevel.Tile(c, r); return new Vector3(at.x, y, at.z); }
	protected static T Find<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

	// Loads the example's level with the extra objects and inspector values, taps the start tile
	// and presses the hero.
	protected static void Level(Action extra, bool start = true)
	{
		ExampleLevel.Register(extra);
		ExampleLevel.Load();
		if (!start) return;
		ExampleLevel.TapStart();
		ExampleLevel.PressHero();
	}
	protected static void Moves(string moves) { foreach (char m in moves) ExampleLevel.Move(m); }
}

// Job 7: special tiles (DestroyOzer, Point, Obstacle, Teleport, RotateMost, GoNext, ReplaceModelsLvl).
public class TileTests : BoardTest
{
	// The particle prefabs of the water, fire and sand tiles.
	static void Effects()
	{
		foreach (var (path, child) in new[] { ("prefabs/pwater", "Part_Water"), ("prefabs/pfire", "Part_fire1"), ("prefabs/pesokN", "") })
		{
			var g = Obj(path.Substring(8), 0, 0, 0, typeof(ParticleSystem));
			if (child != "") Make(child, Vector3.zero, g).AddComponent<ParticleSystem>();
			Host.RegisterAsset(path, g);
		}
	}
	static DestroyOzer Ozer(int c, int r) { return Board[c, r].GetComponent<DestroyOzer>(); }

	[Fact]
	public void WaterIsCarriedToTheFireWhichGoesOutAndSandIsNotCounted()
	{
		Level(() =>
		{
			Effects();
			Ozer(1, 0).water = Ozer(2, 0).fire = Ozer(2, 1).pesok = true;
			Find<Global>("GLOBAL").needobject = 5;
		});
		Assert.Equal(new[] { "water", "fire", "pesok" }, new[] { Board[1, 0].name, Board[2, 0].name, Board[2, 1].name });
		Assert.True(ExampleLevel.Move('R'));
		Assert.True(Center.water);
		Assert.False(Ozer(1, 0).Pwater.particleSystem.enableEmission);
		Assert.True(ExampleLevel.Move('R'));
		Assert.False(Center.water);
		Assert.False(Ozer(2, 0).Pfire.transform.Find("Part_fire1").particleSystem.enableEmission);
		Assert.False(Center.lost);
		Assert.True(ExampleLevel.Move('U'));
		Assert.Equal(3, ExampleLevel.Global.countobject);
		Assert.Equal("pesok", Board[2, 1].name);
		Moves("LL");
		ExampleLevel.Release();
		Assert.True(ExampleLevel.RunToEnd());
		Assert.True(Center.won);
		Assert.Equal(5, ExampleLevel.Global.countobject);
		NoErrors();
	}

	[Fact]
	public void FireWithoutWaterLosesTheLevel()
	{
		Level(() => { Effects(); Ozer(1, 0).fire = true; });
		Assert.True(ExampleLevel.Move('R'));
		Assert.True(ExampleLevel.RunToEnd(2));
		Assert.True(Center.lost);
		Assert.True(Ozer(1, 0).Pfire.particleSystem.enableEmission);
		NoErrors();
	}

	// An obstacle stops only the probe of its own side; a river stops the hero.
	[Theory]
	[InlineData("right", false)]
	[InlineData("up", true)]
	[InlineData("reka", false)]
	public void ObstacleOrRiverStopsTheStep(string what, bool moves)
	{
		Level(() =>
		{
			if (what == "reka") { Ozer(1, 0).reka = true; return; }
			var o = On("Obstacle", 1, 0, typeof(Obstacle)).GetComponent<Obstacle>();
			o.right = what == "right"; o.up = what == "up";
		});
		Assert.Equal(moves, ExampleLevel.Move('R'));
		Assert.Equal(what == "right" ? 1 : 0, Find<GoRight>("right").trigdetect);
		NoErrors();
	}

	// A Point is the start of a level whose flower is already placed: a tap moves the hero, the
	// piece and the probes onto it before the first step, and the piece entering sinks it.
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
			Find<Center>("Sphere2").shot = shot;
			point = On("Point", 0, 0);
			point.GetComponent<BoxCollider>().size = new Vector3(2, 8, 2);
			var p = point.AddComponent<Point>();
			p.right = GameObject.Find("right"); p.left = GameObject.Find("left"); p.up = GameObject.Find("up"); p.down = GameObject.Find("down");
			p.Sphere = GameObject.Find("Sphere"); p.pers = ExampleLevel.Hero; p.pointgroup = Obj("group", 0, 0, 0); p.step = 1;
		}, false);
		Host.Click(point);
		Host.Seconds(0.2f);
		Assert.Equal(At(0, 0, 8), ExampleLevel.Hero.transform.position);
		Assert.Equal(At(0, 0, 0), ExampleLevel.Piece);
		Assert.Equal(At(1, 0, 2), GameObject.Find("right").transform.position);
		Assert.Equal(At(0, 0, 4), GameObject.Find("Sphere_shot").transform.position);
		Assert.Equal(2, ExampleLevel.Hero.GetComponent<AnimatedTextureUV>().rowNumber);
		Assert.Equal(-10, point.transform.position.y);
		Assert.Equal("exit", GameObject.Find("group").name);
		Host.Seconds(0.5f);
		Assert.False(point.GetComponent<BoxCollider>().enabled);
		ExampleLevel.PressHero();
		Moves("RRULL");
		ExampleLevel.Release();
		Assert.True(ExampleLevel.RunToEnd());
		Assert.True(Center.won);
		NoErrors();
	}

	[Fact]
	public void TeleportMovesTheHeroToItsExitAndLocksTheArrowsMeanwhile()
	{
		GameObject tele = null, exit = null, closed = null;
		Level(() =>
		{
			Board[1, 0].SetActive(false);
			tele = On("teleport", 1, 0, typeof(Teleport));
			var t = tele.GetComponent<Teleport>();
			t.PortExit = exit = Board[2, 1];
			t.NoraOpen = Obj("NoraOpen", 0, 0, 0, typeof(MeshRenderer));
			t.NoraClose = closed = Obj("NoraClose", 0, 0, 0, typeof(MeshRenderer));
			closed.renderer.enabled = false;
			t.PartGround = Obj("PartGround", 0, 0, 0, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
			Obj("SphereShotP1", 0, 0, 0, typeof(ParticleSystem));
			Find<Global>("GLOBAL").needobject = 4;
		});
		Assert.True(ExampleLevel.Move('R'));
		Assert.False(Find<Toleft>("toright").go);
		Assert.False(Find<GoUp>("up").go);
		Assert.Equal("Cube Cube", tele.name + " " + exit.name);
		Host.Seconds(2.2f);
		Assert.Equal(At(2, 1, 0.5f), ExampleLevel.Piece);
		Assert.Equal(At(2, 1, 8), ExampleLevel.Hero.transform.position);
		Assert.True(Find<Toleft>("toright").go);
		Assert.True(closed.renderer.enabled);
		ExampleLevel.Release();
		ExampleLevel.PressHero();
		Moves("LL");
		ExampleLevel.Release();
		Assert.True(ExampleLevel.RunToEnd());
		Assert.True(Center.won);
		NoErrors();
	}

	[Fact]
	public void RotatingBridgeTurnsAQuarterPerPressButNotUnderThePiece()
	{
		GameObject most = null;
		GameObject[] sides = null;
		Level(() =>
		{
			most = On("most", 1, 0, typeof(AudioSource), typeof(RotateMost));
			most.GetComponent<BoxCollider>().size = new Vector3(2.5f, 6, 2.5f);
			most.audio.playOnAwake = false;
			var r = most.GetComponent<RotateMost>();
			r.Rote = Obj("Rote", 0, 0, 0);
			r.up_right = Obj("up_right", 0, 0, 0, typeof(MeshRenderer)); r.down_right = Obj("down_right", 0, 0, 0, typeof(MeshRenderer));
			r.down_left = Obj("down_left", 0, 0, 0, typeof(MeshRenderer)); r.up_left = Obj("up_left", 0, 0, 0, typeof(MeshRenderer));
			sides = new[] { Obj("ozer", 0, 0, 30), Obj("ozer", 0, 0, 30), Obj("Cube", 0, 0, 30), Obj("ozer", 0, 0, 30) };
			r.Cup = sides[0]; r.Cright = sides[1]; r.Cdown = sides[2]; r.Cleft = sides[3];
		}, false);
		Func<string> names = () => string.Join(" ", most.name, sides[0].name, sides[1].name, sides[2].name, sides[3].name);
		Action press = () => { Host.MouseDown(most.transform.position + new Vector3(1.1f, 0, 0)); Host.MouseUp(); Host.Seconds(0.5f); };
		Assert.Equal("most ozer ozer Cube ozer", names());
		press();
		Assert.Equal("MNoDownNoLeft NoUp NoRight Cube m_left", names());
		Assert.True(most.GetComponent<RotateMost>().up_right.renderer.enabled);
		ExampleLevel.TapStart();
		ExampleLevel.PressHero();
		Assert.True(ExampleLevel.Move('R'));
		ExampleLevel.Release();
		press();
		Assert.Equal("MNoDownNoLeft NoUp NoRight Cube m_left", names());
		ExampleLevel.PressHero();
		Assert.True(ExampleLevel.Move('U'));
		ExampleLevel.Release();
		press();
		Assert.Equal("MNoUpNoRight NoUp m_right Cube NoLeft", names());
		press();
		press();
		Assert.Equal("MNoDownNoLeft NoUp NoRight Cube m_left", names());
		Assert.Equal(2f, most.transform.position.y, 3);
		Assert.Equal(5, most.audio.playCount);
		NoErrors();
	}

	// Entering an exit edge scrolls the camera a screen that way and, 2 s later, steps the hero,
	// piece and probes one tile further; the arrows are locked until then.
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
			cam = GameObject.Find("Main Camera");
			cam.transform.rotation = Quaternion.Euler(90, 0, 0);
			var n = On("GoNext", 1, 0, typeof(GoNext)).GetComponent<GoNext>();
			n.camera = cam; n.share = GameObject.Find("Sphere"); n.pers = GameObject.Find("pers");
			n.right = GameObject.Find("right"); n.left = GameObject.Find("left"); n.up = GameObject.Find("up"); n.down = GameObject.Find("down");
			n.GoRight = dx > 0; n.GoLeft = dx < 0; n.GoUp = dz > 0; n.GoDown = dz < 0;
		});
		var from = cam.transform.position;
		Assert.True(ExampleLevel.Move('R'));
		Assert.Equal(3, ExampleLevel.Global.countobject);
		Assert.False(Find<Toleft>("toup").go);
		Assert.Equal(-100, GameObject.Find("toup").transform.position.y);
		Host.Seconds(2.2f);
		Assert.Equal(dx * 20.48f, cam.transform.position.x - from.x, 2);
		Assert.Equal(dz * 15.36f, cam.transform.position.z - from.z, 2);
		var to = At(1, 0, 0) + new Vector3(dx, 0, dz) * ExampleLevel.Step;
		Assert.Equal(new Vector3(to.x, 8, to.z), ExampleLevel.Hero.transform.position);
		Assert.Equal(new Vector3(to.x, 0.5f, to.z), ExampleLevel.Piece);
		Assert.Equal(new Vector3(to.x + 2.56f, 2, to.z), GameObject.Find("right").transform.position);
		Assert.True(GameObject.Find("right").GetComponent<MeshCollider>().enabled);
		Assert.True(Find<Toleft>("toup").go);
		Assert.Equal(row, ExampleLevel.Hero.GetComponent<AnimatedTextureUV>().rowNumber);
		NoErrors();
	}

	// A saved variation equal to the component's number swaps the lakes and obstacles and points
	// GLOBAL at the next level; any other leaves the layout as built.
	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void SavedVariationSwapsLakesAndObstacles(int saved, bool swapped)
	{
		GameObject lake = null, obstacle = null;
		PlayerPrefs.SetInt(ExampleLevel.Name + "LvlVariation", saved);
		Level(() =>
		{
			lake = Obj("ozer", 0, 0, 30, typeof(BoxCollider));
			lake.collider.enabled = false;
			obstacle = Obj("Obstacle", 0, 0, 30, typeof(MeshRenderer));
			obstacle.renderer.enabled = false;
			var r = Obj("Replace", 0, 0, 0).AddComponent<ReplaceModelsLvl>();
			r.ozers = new[] { Board[1, 0] }; r.ozersReplace = new[] { lake };
			r.Objstacles = new[] { Board[2, 0] }; r.ObjstaclesReplace = new[] { obstacle };
			r.varuationNumber = 1; r.lvlcount = 12; r.LvlNextName = "lvl_2_5"; r.LvlNextVariation = 2;
		}, false);
		Assert.Equal(!swapped, Board[1, 0].collider.enabled);
		Assert.Equal(swapped, lake.collider.enabled);
		Assert.Equal(!swapped, Board[2, 0].renderer.enabled);
		Assert.Equal(swapped, obstacle.renderer.enabled);
		var global = ExampleLevel.Global;
		Assert.Equal(swapped ? "lvl_2_5" : ExampleLevel.NextLevel, global.lvl);
		Assert.Equal(swapped ? 12 : 1, global.LevelCount);
		Assert.Equal(swapped ? 2 : 0, global.LevelVariation);
		NoErrors();
	}
}
