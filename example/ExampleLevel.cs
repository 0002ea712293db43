// The example's level, built in code: a board of 3 columns x 2 rows of "ozer" tiles inside a
// ring of walls, the start bottom-left and the exit top-left, with the objects the level's
// scripts look up and the prefabs they load. Art is a blank placeholder. The moves are played
// as a player does: tap the start tile, press the hero, drag the pointer one tile per move,
// release.
using System;
using UnityEngine;

public static class ExampleLevel
{
	public const string Name = "lvl_1_1";
	public const string NextLevel = "lvl_1_2";
	public const int Columns = 3, Rows = 2;
	// One tile: the step of the hero, the probes and the arrows.
	public const float Step = 2.56f;

	// The tiles of the last build, [column, row]; [0, 0] is the start, [0, 1] the exit.
	public static GameObject[,] Board;

	public static Vector3 Tile(int column, int row) { return new Vector3((column - 1) * Step, 0, (row - 0.5f) * Step); }
	public static Global Global { get { return GameObject.Find("GLOBAL").GetComponent<Global>(); } }
	public static Center Center { get { return GameObject.Find("Sphere2").GetComponent<Center>(); } }
	public static GameObject Hero { get { return GameObject.Find("pers"); } }
	// The piece under the hero; it jumps to the new tile as a step starts.
	public static Vector3 Piece { get { return GameObject.Find("Sphere").transform.position; } }

	// Registers the level's scene (extra, if given, adds to it inside the build, e.g. a test's own
	// objects or other inspector values) and its prefabs. The prefabs are made inside a build so
	// that none of their scripts wakes before they become assets.
	public static void Register(Action extra = null)
	{
		Host.RegisterScene(Name, () => { BuildScene(); if (extra != null) extra(); });
		Host.Build(RegisterPrefabs);
	}

	// Loads the level and waits until its start overlay no longer takes the taps.
	public static void Load()
	{
		Host.LoadLevel(Name);
		Host.RunUntil(() => !GameObject.Find("proigral").GetComponent<BoxCollider>().enabled, 3);
	}

	public static void Play(params char[] moves)
	{
		TapStart();
		PressHero();
		foreach (char move in moves) Move(move);
		Release();
	}

	// Runs until the level is won or lost (at most the given time); tells whether it ended.
	public static bool RunToEnd(float seconds = 10)
	{
		return Host.RunUntil(() => Center.won || Center.lost, seconds);
	}

	public static void TapStart()
	{
		Host.MouseDown(Board[0, 0]);
		Host.MouseUp();
		Host.Seconds(0.1f);
	}

	public static void PressHero() { Host.MouseDown(Hero.transform.position); }

	// Drags the pointer from the hero one tile towards R, L, U or D; tells whether the hero
	// stepped. A refused step drags the pointer back onto the hero.
	public static bool Move(char move)
	{
		Vector3 from = Piece;
		Host.Drag(from + Direction(move) * Step);
		bool moved = Host.RunUntil(() => Piece != from, 0.6f);
		// The hero's tween and the other axis's lock both last 0.3 s.
		Host.Seconds(0.35f);
		if (!moved) Host.Drag(from);
		return moved;
	}

	public static void Release() { Host.MouseUp(); }

	static Vector3 Direction(char move)
	{
		switch (char.ToUpperInvariant(move))
		{
			case 'R': return new Vector3(1, 0, 0);
			case 'L': return new Vector3(-1, 0, 0);
			case 'U': return new Vector3(0, 0, 1);
			case 'D': return new Vector3(0, 0, -1);
		}
		throw new ArgumentException("A move is R, L, U or D, not " + move);
	}

	static GameObject Obj(string name, Vector3 position, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = position;
		return g;
	}
	static GameObject Box(string name, Vector3 position, Vector3 size, GameObject parent = null)
	{
		var g = Obj(name, position, parent);
		g.AddComponent<BoxCollider>().size = size;
		return g;
	}

	// GLOBAL comes before "interfeis": Global.Start makes the "Music" that interfeis.Start sets.
	static void BuildScene()
	{
		var cam = Obj("Main Camera", new Vector3(0, 14, 0));
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<MyLoadXML>();

		var global = Obj("GLOBAL", Vector3.zero).AddComponent<Global>();
		global.lvl = NextLevel;
		global.LevelCount = 1;
		global.needobject = 6;
		global.maxochki = 120;

		// The overlay that covers the board at the start and behind the win and lose screens.
		var overlay = Obj("proigral", new Vector3(0, 12, 0));
		overlay.transform.localScale = new Vector3(40, 1, 40);
		overlay.AddComponent<BoxCollider>();
		overlay.AddComponent<MeshRenderer>();

		Obj("interfeis", Vector3.zero).AddComponent<interfeis>();
		var mixer = Obj("AudioMixerObject", Vector3.zero);
		mixer.AddComponent<AudioSource>();
		mixer.AddComponent<AudioPlay>();
		var cursor = Obj("cam_cur", Vector3.zero);
		Obj("cur_start", Vector3.zero, cursor).SetActive(false);
		Obj("cur_default", Vector3.zero, cursor);
		Obj("Sound", Vector3.zero).AddComponent<AudioSource>();

		Board = new GameObject[Columns, Rows];
		var tileSize = new Vector3(2, 6, 2);
		for (int c = -1; c <= Columns; c++)
			for (int r = -1; r <= Rows; r++)
			{
				bool wall = c < 0 || r < 0 || c == Columns || r == Rows;
				var tile = Box(wall ? "Cube" : "ozer", Tile(c, r), tileSize);
				var ozer = tile.AddComponent<DestroyOzer>();
				ozer.Cube = wall;
				if (wall) continue;
				tile.AddComponent<MeshRenderer>();
				ozer.Point = c == 0 && r == 0;
				ozer.Exit = c == 0 && r == Rows - 1;
				Board[c, r] = tile;
			}

		// Off the board until the start tap places them.
		var sphere = Obj("Sphere", new Vector3(0, 0.5f, -20));
		var sphere2 = Obj("Sphere2", sphere.transform.position, sphere);
		sphere2.AddComponent<Center>();
		sphere2.AddComponent<AudioSource>();
		sphere2.AddComponent<SphereCollider>();
		sphere2.AddComponent<Rigidbody>();

		var pers = Box("pers", new Vector3(0, 8, -12), new Vector3(2, 1, 2));
		pers.AddComponent<MeshRenderer>();
		pers.AddComponent<GoTo>();
		pers.AddComponent<AnimatedTextureUV>();
		pers.AddComponent<Pers>();

		GameObject right = Probe("right", 20), left = Probe("left", 23), up = Probe("up", 26), down = Probe("down", 29);
		var goRight = right.AddComponent<GoRight>();
		goRight.go = true; goRight.right = right; goRight.left = left; goRight.up = up; goRight.down = down; goRight.share = sphere; goRight.pers = pers;
		var goLeft = left.AddComponent<GoLeft>();
		goLeft.go = true; goLeft.right = right; goLeft.left = left; goLeft.up = up; goLeft.down = down; goLeft.share = sphere; goLeft.pers = pers;
		var goUp = up.AddComponent<GoUp>();
		goUp.go = true; goUp.right = right; goUp.left = left; goUp.up = up; goUp.down = down; goUp.share = sphere; goUp.pers = pers;
		var goDown = down.AddComponent<GoDown>();
		goDown.go = true; goDown.right = right; goDown.left = left; goDown.up = up; goDown.down = down; goDown.share = sphere; goDown.pers = pers;

		// Hidden above the camera until the hero is pressed.
		foreach (var name in new[] { "toright", "toleft", "toup", "todown" })
			Box(name, new Vector3(0, 100, 20), new Vector3(2, 1, 2)).AddComponent<Toleft>();
	}

	static GameObject Probe(string name, float x)
	{
		var probe = Obj(name, new Vector3(x, 2, -20));
		probe.AddComponent<MeshCollider>();
		probe.AddComponent<Rigidbody>();
		return probe;
	}

	static void RegisterPrefabs()
	{
		Host.RegisterAsset("prefabs/Interface", Interface());
		Host.RegisterAsset("prefabs/InventarObject", InventarObject());

		var music = Obj("Music", Vector3.zero);
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicPlay>();
		Host.RegisterAsset("prefabs/Music", music);

		// The flower shots, day and night, in Center's order.
		for (int i = 0; i < 8; i++)
			foreach (var kind in new[] { "Day_", "Night_" })
			{
				var shot = Obj(kind + (i + 1), Vector3.zero);
				shot.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				shot.AddComponent<ParticleSystem>();
				shot.AddComponent<ParticleSystemRenderer>();
				shot.AddComponent<LevelNumber>().lvl = i;
				Obj("flower", Vector3.zero, shot);
				Host.RegisterAsset("prefabs/SphereShots/" + shot.name, shot);
			}

		// Art: birds, flies and the exit and dead-end grid marks.
		for (int i = 0; i <= 12; i++) Host.RegisterAsset("prefabs/birds/bird" + i, Obj("bird" + i, Vector3.zero));
		for (int i = 1; i <= 8; i++) Host.RegisterAsset("prefabs/birds/Fly" + i, Obj("Fly" + i, Vector3.zero));
		foreach (var mark in new[] { "FinishX1", "NoClear" })
		{
			var g = Obj(mark, Vector3.zero);
			g.AddComponent<MeshRenderer>();
			Host.RegisterAsset("prefabs/" + mark, g);
		}
		Host.RegisterAsset("models/Materials/finish 3", new Material { name = "finish 3" });
	}

	// The level's HUD, pause menu and win and lose screens, as interfeis and PauseButton name them.
	// The root sits at the origin; interfeis sets the x of the corner buttons.
	static GameObject Interface()
	{
		var root = Obj("Interface", Vector3.zero);
		GameObject Part(string name, float x, float z) { return Obj(name, new Vector3(x, 11, z), root); }
		GameObject Text(string name, float x, float z) { var g = Part(name, x, z); g.AddComponent<TextMesh>(); return g; }
		GameObject Shown(string name, float x, float z) { var g = Part(name, x, z); g.AddComponent<MeshRenderer>(); return g; }
		GameObject Button(string name, float x, float z)
		{
			var g = Part(name, x, z);
			g.transform.localScale = Vector3.zero;
			g.AddComponent<SphereCollider>();
			g.AddComponent<AudioSource>().playOnAwake = false;
			g.AddComponent<InterButton>();
			return g;
		}

		Text("LevelText", 0, 7).AddComponent<MeshRenderer>();
		Text("CountMoney", 3, 7);
		Text("3dtext", -3, 7);
		Text("3dtextTotal", 0, 5);
		var progress = Part("progress", -5, 7);
		progress.AddComponent<ProgressBar>().center = Obj("bar_center", progress.transform.position, progress);
		var flowers = Part("Flower_score", 0, 5);
		flowers.AddComponent<ParticleSystem>();
		flowers.AddComponent<ParticleSystemRenderer>();

		var pause = Part("pause_button", 0, 6.5f);
		pause.AddComponent<SphereCollider>();
		var pauseButton = pause.AddComponent<PauseButton>();
		var restart = Part("restart_but", 0, 6.5f);
		restart.AddComponent<SphereCollider>();
		restart.AddComponent<PauseButton>();

		// The pause menu, and the buttons of the win and lose screens; all start shrunk to 0.
		pauseButton.inter = new[] { Button("but_resume", -7, 2), Button("but_mainmenu", -7, -2), Button("but_nextlevel2", 7, 0) };
		pauseButton.woonbutton = new[] { Button("but_restart", -2, -6), Button("but_nextlevel", 2, -6) };
		foreach (var name in new[] { "color_nl", "color_nl2", "nextlvl_button", "nextlvl_button2", "redplane" }) Shown(name, 0, -6);
		Text("TextSkil", 2, -6).AddComponent<MeshRenderer>();

		// The prize stars of the win screen.
		for (int i = 1; i <= 3; i++)
		{
			string n = i == 1 ? "" : i.ToString();
			var empty = Shown("empty" + n, i * 2 - 4, -3);
			empty.AddComponent<MeshFilter>();
			empty.GetComponent<Renderer>().enabled = false;
			var priz = Shown("priz_" + i, i * 2 - 4, -3);
			priz.AddComponent<MeshFilter>();
			priz.transform.localScale = Vector3.zero;
			Part("podpriz" + n, i * 2 - 4, -3);
		}
		Part("Part_priz1", 0, -3).AddComponent<ParticleSystem>();
		return root;
	}

	// The inventory row: interfeis makes it at (0, 25, 25) and sets the x of its buttons.
	static GameObject InventarObject()
	{
		var root = Obj("InventarObject", new Vector3(0, 25, 25));
		GameObject Part(string name, float x, float z, GameObject parent = null) { return Obj(name, new Vector3(x, 11, z), parent ?? root); }

		var invent = Part("but_invent", 9, 6.5f);
		invent.AddComponent<SphereCollider>();
		invent.AddComponent<InventButton>().showpos = new Vector3(0, 11, 3);
		Part("GamePanel", 0, 10).AddComponent<PanelInventar>();
		Part("monetka", 4, 6.5f);

		var hint = Part("hint", 7, 6.5f);
		hint.AddComponent<SphereCollider>();
		hint.AddComponent<MeshRenderer>();
		hint.AddComponent<AudioSource>().playOnAwake = false;
		var hintButton = hint.AddComponent<HintButton>();
		hintButton.hint = hint;
		hintButton.panel = invent;
		GameObject H(string name, float x) { var g = Part(name, x, 5, hint); g.AddComponent<SphereCollider>(); return g; }
		hintButton.h1 = H("h1", 6);
		hintButton.h2 = H("h2", 7);
		hintButton.h3 = H("h3", 8);
		return root;
	}
}
