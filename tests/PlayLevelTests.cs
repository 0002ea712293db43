/*
 * Drives the example level through whole games and single moves, then checks the Global and Center
 * state, the saved PlayerPrefs and the end-screen buttons. Most tests begin with Load, so the
 * static Global and Center properties resolve to the loaded level's objects. The last test builds
 * its own scene for DrawGround, moving collider-bearing side objects onto a tile one frame at a
 * time. Every test ends with NoErrors, so an error logged at any point in the run fails it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Play a level, through the example's level (example/ExampleLevel.cs).
public class PlayLevelTests : EngineTest
{
	/// <summary>
	/// Re-read from ExampleLevel on each access rather than cached.
	/// </summary>
	static Global Global { get { return ExampleLevel.Global; } }
	static Center Center { get { return ExampleLevel.Center; } }
	/// <summary>
	/// Taken from the pause button's PauseButton component, so pause_button must exist in the
	/// loaded scene.
	/// </summary>
	static GameObject[] EndButtons { get { return GameObject.Find("pause_button").GetComponent<PauseButton>().woonbutton; } }

	/// <summary>
	/// Register comes before Load. AdsTests passes Register a callback to add objects to the same
	/// level.
	/// </summary>
	static void Load()
	{
		ExampleLevel.Register();
		ExampleLevel.Load();
	}

	// A level may have no hint button.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void WinningRouteSavesTheScoreAndShowsTheWinButtons(bool hint)
	{
		Load();
		// Set before any move, so the same winning route runs both with and without an active hint
		// object.
		GameObject.Find("hint").SetActive(hint);
		ExampleLevel.Play('R', 'R', 'U', 'L', 'L');
		Assert.True(ExampleLevel.RunToEnd());
		// The score is read before the three seconds of end effects. Every saved key below must
		// then equal it.
		int points = Global.ochki;
		Host.Seconds(3);
		Assert.True(Center.won);
		Assert.False(Center.lost);
		Assert.Equal(6, Global.countobject);
		Assert.True(points >= Global.maxochki);
		Assert.Equal(points, PlayerPrefs.GetInt("Score"));
		Assert.Equal(points, PlayerPrefs.GetInt("money"));
		Assert.Equal(points, PlayerPrefs.GetInt(ExampleLevel.Name));
		Assert.Equal(3, PlayerPrefs.GetInt(ExampleLevel.Name + "priz"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("wons"));
		// A win scales every end button to full size and shrinks the pause button to zero.
		Assert.All(EndButtons, b => Assert.Equal(Vector3.one, b.transform.localScale));
		Assert.Equal(Vector3.zero, GameObject.Find("pause_button").transform.localScale);
		NoErrors();
	}

	// A dead end loses: in the middle of the board, or on the exit with too few steps (where the
	// tiles never reached get red marks).
	[Theory]
	[InlineData("URRDLL", 0)]
	[InlineData("RUL", 2)]
	public void DeadEndLosesAndShowsTheLoseScreen(string moves, int redMarks)
	{
		Load();
		// A nonzero win streak is seeded so the test can see the loss reset wons to 0.
		PlayerPrefs.SetInt("wons", 2);
		ExampleLevel.Play(moves.ToCharArray());
		Assert.True(ExampleLevel.RunToEnd());
		Host.Seconds(2);
		Assert.True(Center.lost);
		Assert.False(Center.won);
		Assert.Equal(1, PlayerPrefs.GetInt(ExampleLevel.Name + "lose"));
		Assert.Equal(0, PlayerPrefs.GetInt("wons"));
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		// Red marks are counted by clone name across the whole scene.
		Assert.Equal(redMarks, Object.FindObjectsOfType(typeof(GameObject)).Count(g => g.name == "NoClear(Clone)"));
		Assert.All(EndButtons, b => Assert.Equal(Vector3.one, b.transform.localScale));
		var overlay = GameObject.Find("proigral");
		// The lose overlay is raised to y 12 with its collider enabled.
		Assert.Equal(12, overlay.transform.position.y);
		Assert.True(overlay.GetComponent<BoxCollider>().enabled);
		// The total text may be any of three Say strings, so the test accepts all three.
		Assert.Contains(GameObject.Find("3dtextTotal").GetComponent<TextMesh>().text, new[] { Say.ShowSay(65), Say.ShowSay(66), Say.ShowSay(67) });
		NoErrors();
	}

	// The last move goes into a wall (left or up), or back onto the visited start tile.
	[Theory]
	[InlineData("L", 0, 0)]
	[InlineData("RUU", 1, 1)]
	[InlineData("RL", 1, 0)]
	public void MoveIntoWallOrVisitedTileLeavesTheHero(string moves, int column, int row)
	{
		Load();
		ExampleLevel.TapStart();
		ExampleLevel.PressHero();
		// Every move but the last must succeed. The step count is taken just before the refused
		// move, to show that the refused move adds nothing.
		foreach (char move in moves.Substring(0, moves.Length - 1)) Assert.True(ExampleLevel.Move(move));
		int steps = Global.countobject;
		Assert.False(ExampleLevel.Move(moves[moves.Length - 1]));
		ExampleLevel.Release();
		Host.Seconds(1);
		Vector3 tile = ExampleLevel.Tile(column, row);
		// The hero rests at y 8 over the last tile it reached. For "RUU" that is column 1, row 1.
		Assert.Equal(new Vector3(tile.x, 8, tile.z), ExampleLevel.Hero.transform.position);
		Assert.Equal(steps, Global.countobject);
		Assert.False(Center.lost);
		NoErrors();
	}

	[Fact]
	public void EachStepAddsStarsAndPointsAndTheFlowerFollows()
	{
		Load();
		ExampleLevel.TapStart();
		// Tapping start already adds one batch of 5 to 9 stars, and that batch is the whole score
		// so far.
		Assert.InRange(Global.stars, 5, 9);
		Assert.Equal(Global.stars, Global.ochki);
		ExampleLevel.PressHero();
		foreach (char move in "RRU")
		{
			int stars = Global.stars, points = Global.ochki;
			Assert.True(ExampleLevel.Move(move));
			Assert.InRange(Global.stars - stars, 5, 9);
			// Points grow by the new star total, not by the step's increment. For example, stars 7
			// and then 15 give points 7 and then 22.
			Assert.Equal(points + Global.stars, Global.ochki);
			Vector3 flower = GameObject.Find("Sphere_shot").transform.position;
			Assert.Equal(new Vector3(ExampleLevel.Piece.x, 4, ExampleLevel.Piece.z), flower);
		}
		ExampleLevel.Release();
		Assert.Equal(0, Global.stars);
		// countobject is 4 after three moves, just as it is 6 after the five winning moves.
		Assert.Equal(4, Global.countobject);
		NoErrors();
	}

	// A path tile shows the piece for the sides the piece passed, in order; a side right after
	// its perpendicular side is dropped.
	[Theory]
	[InlineData("leftDown Sphere upDown", "up_left")]
	[InlineData("rightDown Sphere downDown", "down_right")]
	[InlineData("Sphere upDown", "center_down")]
	[InlineData("upDown leftDown Sphere rightDown", "up_right")]
	public void DrawGroundShowsThePieceForThePassedSides(string passed, string shown)
	{
		// Each name is both a child object and a public DrawGround field set by reflection. If a
		// field is renamed, GetField returns null and SetValue throws.
		string[] pieces = { "down_up", "down_right", "down_left", "up_left", "up_right", "right_left", "center", "center_up", "center_down", "center_right", "center_left" };
		var sides = new[] { "Sphere", "leftDown", "rightDown", "upDown", "downDown" };
		// Index for index, the spot each side object is moved to: the tile's center, or one unit
		// left, right, up (+z) or down (-z).
		var at = new[] { Vector3.zero, new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 0, 1), new Vector3(0, 0, -1) };
		GameObject tile = null;
		Host.Build(() =>
		{
			// DrawGround reads only GLOBAL's night flag.
			Make("GLOBAL", Vector3.zero).AddComponent<Global>().enabled = false;
			tile = Make("ground", Vector3.zero);
			// The collider spans 2.56 units, so it reaches the side positions one unit from the
			// center.
			tile.AddComponent<BoxCollider>().size = new Vector3(2.56f, 1, 2.56f);
			var ground = tile.AddComponent<DrawGround>();
			foreach (var piece in pieces)
			{
				var g = Make(piece, Vector3.zero, tile);
				g.AddComponent<MeshRenderer>();
				typeof(DrawGround).GetField(piece).SetValue(ground, g);
			}
			for (int i = 0; i < sides.Length; i++)
			{
				// Sides start 10 units apart at z 20, clear of the tile and of each other. Each
				// carries a Rigidbody and a collider, so moving it onto the tile is seen by the
				// physics.
				var side = Make(sides[i], new Vector3(10 * i, 0, 20));
				side.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
				side.AddComponent<Rigidbody>();
			}
		});
		// One frame lets every component start before any side moves.
		Host.Frames(1);
		foreach (var side in passed.Split(' '))
		{
			GameObject.Find(side).transform.position = at[System.Array.IndexOf(sides, side)];
			// One frame after each move keeps the passes in order, and the order decides the
			// piece.
			Host.Frames(1);
		}
		var visible = tile.GetComponentsInChildren<MeshRenderer>().Where(r => r.enabled).Select(r => r.name);
		// Exactly one child renderer, the expected piece, may be left enabled.
		Assert.Equal(new[] { shown }, visible);
		NoErrors();
	}
}
