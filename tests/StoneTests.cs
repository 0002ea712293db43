/*
 * Checks stones and most pieces on a BoardTest board. Probes builds the shared arrows and probes
 * and cross-wires every probe to all four. Piece builds a stone on tile [1, row] with its up and
 * down meshes, its clips and either GoToKamen or Kamen. Pressing a stone brings an arrow and a
 * probe beside it and moves the hero aside. Dragging onto the arrow moves the stone one cell when
 * the probe's cell allows it, and releasing parks them again. The last test wires four MostUpDown
 * sides to a GorizontalMost junction and follows its count along a route.
 */
using System;
using UnityEngine;
using Xunit;

// Stones and bridges (Kamen, GoToKamen, ToleftKamen, Go*Kamen, MostUpDown, GorizontalMost),
// on the example's board. GVmost and CollideMost are tested with the effects (EffectTests).
public class StoneTests : BoardTest
{
	// The arrows and probes all stones share, parked out of play, and a stone (or bridge) on
	// tile [1, 0] driven by GoToKamen, or else by the older Kamen.
	static GameObject Stone(bool most, bool kamen = false)
	{
		Probes();
		return Piece(most, kamen, 0);
	}
	static void Probes()
	{
		// The side names double as field names on every probe type; each probe's right, left, up
		// and down fields are set by reflection.
		string[] sides = { "right", "left", "up", "down" };
		Type[] kinds = { typeof(GoRightKamen), typeof(GoLeftKamen), typeof(GoUpKamen), typeof(GoDownKamen) };
		var probes = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Every arrow carries ToleftKamen, whatever its side.
			Obj("to" + sides[i] + "_kamen", 0, 100, 30, typeof(BoxCollider), typeof(ToleftKamen)).GetComponent<BoxCollider>().size = new Vector3(2, 1, 2);
			probes[i] = Obj(sides[i] + "_kamen", 0, 100, 30, typeof(BoxCollider), typeof(Rigidbody), kinds[i]);
		}
		foreach (var p in probes)
			for (int i = 0; i < 4; i++) { var c = p.GetComponent<MonoBehaviour>(); c.GetType().GetField(sides[i]).SetValue(c, probes[i]); }
	}
	static GameObject Piece(bool most, bool kamen, int row)
	{
		// The stone sits at height 2 over tile [1, row], and its two meshes sit at 8. StoneDown
		// starts hidden.
		var stone = On("kamen", 1, row, typeof(MeshRenderer), typeof(AudioSource), typeof(ParticleSystem));
		stone.transform.position = At(1, row, 2);
		stone.GetComponent<BoxCollider>().size = new Vector3(2, 3, 2);
		stone.audio.playOnAwake = false;
		var up = Make("StoneUp", At(1, row, 8), stone);
		up.AddComponent<MeshRenderer>();
		var down = Make("StoneDown", At(1, row, 8), stone);
		down.AddComponent<MeshRenderer>().enabled = false;
		MonoBehaviour s = kamen ? (MonoBehaviour)stone.AddComponent<Kamen>() : stone.AddComponent<GoToKamen>();
		// Both component types take StoneUp, StoneDown, Up and Put by these field names, so one
		// reflection loop serves either.
		foreach (var (f, v) in new (string, object)[] { ("StoneUp", up), ("StoneDown", down), ("Up", new AudioClip("up", 1)), ("Put", new AudioClip("put", 1)) })
			s.GetType().GetField(f).SetValue(s, v);
		// Kamen is wired to the probes through Wire. GoToKamen takes the particle system and the
		// most flag instead.
		if (kamen) { Wire(s, "right_kamen", "left_kamen", "up_kamen", "down_kamen"); ((Kamen)s).kamen = stone; }
		else { ((GoToKamen)s).Pil = stone.particleSystem; ((GoToKamen)s).most = most; }
		return stone;
	}

	// A level may have no hint button.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void HeldStoneMovesCellByCellWhereItsProbesAllowAndIsPutDownOnRelease(bool hint)
	{
		GameObject stone = null;
		Level(() => stone = Stone(false), false);
		GameObject.Find("hint").SetActive(hint);
		GameObject hero = Go("right"), arrow = Go("toright_kamen"), probe = Go("right_kamen");
		var g = stone.GetComponent<GoToKamen>();
		Vector3 heroAt = hero.transform.position;
		Host.MouseDown(stone);
		// A press puts the arrow one cell right at y 10 and the probe at y 2.4, both linked back
		// to the stone. It also lowers the hero by 5.
		Assert.Equal(At(2, 0, 10), arrow.transform.position);
		Assert.Equal(At(2, 0, 2.4f), probe.transform.position);
		Assert.Same(probe, arrow.GetComponent<ToleftKamen>().right);
		Assert.Same(stone, probe.GetComponent<GoRightKamen>().share_shot);
		Assert.Equal(heroAt.y - 5, hero.transform.position.y);
		Assert.True(stone.audio.isPlaying && stone.audio.clip.name == "up");
		Assert.True(g.StoneDown.renderer.enabled && !g.StoneUp.renderer.enabled);
		Host.Drag(arrow.transform.position);
		Host.Seconds(0.3f);
		// After 0.3 seconds the stone has moved to [2, 0], with StoneDown carried along.
		Assert.Equal(At(2, 0, 2), stone.transform.position);
		Assert.Equal(At(2, 0, 8), g.StoneDown.transform.position);
		// The next cell right is a wall.
		Host.Drag(arrow.transform.position);
		Host.Seconds(0.3f);
		Assert.Equal(At(2, 0, 2), stone.transform.position);
		Host.MouseUp();
		// Release parks the arrow and probe at y 100 and clears the arrow's link.
		Assert.Equal(new[] { 100f, 100f }, new[] { arrow.transform.position.y, probe.transform.position.y });
		Assert.Null(arrow.GetComponent<ToleftKamen>().right);
		Assert.Equal(heroAt, hero.transform.position);
		Assert.True(g.StoneUp.renderer.enabled && stone.particleSystem.isPlaying && stone.audio.clip.name == "put");
		NoErrors();
	}

	// A stone goes onto no wall, water, fire or other stone (whatever else its cell holds); a
	// bridge goes only onto river.
	// A stone held after a bridge (on tile [1, 1]) still moves as a stone.
	[Theory]
	[InlineData(false, "ozer", true, false)]
	[InlineData(false, "Cube", false, false)]
	[InlineData(false, "NoLeftRightUp", false, false)]
	[InlineData(false, "ozer kamen ObjectHint", false, false)]
	[InlineData(false, "water", false, false)]
	[InlineData(false, "fire", false, false)]
	[InlineData(false, "kamen", false, false)]
	[InlineData(true, "reka", true, false)]
	[InlineData(true, "ozer", false, false)]
	[InlineData(false, "ozer", true, true)]
	public void TheProbeAllowsOnlyItsKindOfCell(bool bridge, string cell, bool moves, bool bridgeFirst)
	{
		GameObject stone = null, first = null;
		Level(() =>
		{
			stone = Stone(bridge);
			var names = cell.Split(' ');
			// The target cell [2, 0] takes the first name, and any further names become extra
			// objects on it. For example, "ozer kamen ObjectHint" adds a kamen, which blocks the
			// move.
			Board[2, 0].name = names[0];
			for (int i = 1; i < names.Length; i++) On(names[i], 2, 0);
			// bridgeFirst puts a most on [1, 1], which is clicked before the stone is held.
			if (bridgeFirst) first = Piece(true, false, 1);
		}, false);
		// The component renames the stone after its most flag.
		Assert.Equal(bridge ? "most" : "kamen", stone.name);
		if (bridgeFirst) Host.Click(first);
		Host.MouseDown(stone);
		Host.Drag(Go("toright_kamen").transform.position);
		Host.Seconds(0.3f);
		// Traces: a stone onto ozer ends at column 2, a most onto reka ends at column 2, and a
		// most onto ozer stays at column 1.
		Assert.Equal(At(moves ? 2 : 1, 0, 2), stone.transform.position);
		Host.MouseUp();
		NoErrors();
	}

	[Fact]
	public void KamenRaisesItsProbesWhileHeld()
	{
		GameObject stone = null;
		Level(() => stone = Stone(false, true), false);
		GameObject hero = Go("up"), probe = Go("left_kamen");
		Vector3 heroAt = hero.transform.position;
		// Before any press, Kamen's probes wait at y -4.
		Assert.Equal(At(0, 0, -4), probe.transform.position);
		Host.MouseDown(stone);
		Host.Frames(1);
		Assert.True(Global.mousdown);
		Assert.Equal(At(0, 0, 2.4f), probe.transform.position);
		Assert.Same(stone, probe.GetComponent<GoLeftKamen>().share_shot);
		// Kamen moves the hero back by 5 in z, where GoToKamen lowers it by 5 in y.
		Assert.Equal(heroAt.z - 5, hero.transform.position.z, 3);
		Host.MouseUp();
		Host.Frames(1);
		Assert.False(Global.mousdown);
		Assert.Equal(-4, probe.transform.position.y);
		Assert.Equal(heroAt, hero.transform.position);
		NoErrors();
	}

	// A junction's sides are tiles around it: the piece entering one makes it a "Cube" and counts
	// it; with three filled, the last open side is closed.
	[Fact]
	public void JunctionCountsItsSidesAndClosesTheLastOpenOne()
	{
		GorizontalMost junction = null;
		GameObject bridge = null;
		Level(() =>
		{
			junction = Obj("Gorizontal", 0, 30, 30).AddComponent<GorizontalMost>();
			bridge = Obj("bridge", 0, 2, 30);
			// Four tiles around the start become named sides. Only inleft has rl set.
			var sides = new[] { Board[1, 0], Board[2, 0], Board[2, 1], Board[1, 1] };
			string[] names = { "inleft", "indown", "inup", "inright" };
			for (int i = 0; i < 4; i++)
			{
				sides[i].name = names[i];
				var m = sides[i].AddComponent<MostUpDown>();
				m.Gorizontal = junction.gameObject; m.most = bridge; m.rl = i == 0;
			}
			junction.collleft = sides[0]; junction.colldown = sides[1]; junction.collup = sides[2]; junction.collright = sides[3];
		});
		Moves("RR");
		// After RR, the most is at y 10, and inleft and indown read Cube, so countcube is 2.
		Assert.Equal(10, bridge.transform.position.y);
		Assert.Equal("Cube Cube inup inright 2", string.Join(" ", Board[1, 0].name, Board[2, 0].name, Board[2, 1].name, Board[1, 1].name, junction.countcube));
		Moves("U");
		// U fills inup as the third side. The last open side, inright, is renamed NoRight.
		Assert.Equal("NoRight 3", Board[1, 1].name + " " + junction.countcube);
		Moves("LL");
		// Passing over the renamed side still counts it, so countcube reaches 4.
		Assert.Equal(4, junction.countcube);
		Won();
	}
}
