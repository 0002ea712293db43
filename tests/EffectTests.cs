/*
 * Tests the game's effect scripts by building a scene with Host.Build, advancing it by frames or
 * seconds, and asserting on the transform, material, particle or renderer state the scripts leave;
 * every test ends with NoErrors. EffectsPlay runs many small scripts side by side in one scene and
 * checks them at set times. The theories each vary the settings of a single script.
 */
using System;
using UnityEngine;
using Xunit;

// Effects, each on the stand-in's transform, material, particle or renderer state.
public class EffectTests : EngineTest
{
	/// <summary>
	/// Returns the added component, not the object, so callers take .gameObject when they need the
	/// object itself.
	/// </summary>
	static T Add<T>(string name, Vector3 position) where T : Component { return Make(name, position).AddComponent<T>(); }
	/// <summary>
	/// Advances whole frames up to an absolute time, assuming 0.02 s a frame; rounding keeps a
	/// quotient such as 43.9999 from losing a frame, so from 0.04 s, To(0.92f) runs 44 frames.
	/// </summary>
	static void To(float time) { Host.Frames((int)Math.Round((time - Host.time) / 0.02f)); }

	[Fact]
	public void EffectsPlay()
	{
		GameObject cam = null, cursor = null, arrow = null, popup = null, ground = null, tile = null, eye = null, bird = null, puff = null;
		Renderer wall = null, reeds = null, water = null, sign = null, splash = null;
		TextMesh hint = null;
		Global global = null;
		ParticleSystem yellow = null;
		// Every object is made inside the build callback; the single frame at 633 is all the
		// scripts get before the first group of assertions.
		Host.Build(() =>
		{
			cam = MainCamera(new Vector3(0, 20, 0));
			cam.AddComponent<Cameras>(); cam.AddComponent<CameraDeph>();
			cursor = Add<Cursor>("cursor", Vector3.zero).gameObject; cursor.GetComponent<Cursor>().camera = cam;
			arrow = Add<Cursor>("arrow", Vector3.zero).gameObject; arrow.GetComponent<Cursor>().camera = cam; arrow.GetComponent<Cursor>().arrow = true;
			popup = Make("popup", Vector3.zero);
			Add<BoxCollider>("close", new Vector3(3, 0, 2)).gameObject.AddComponent<DestroyObject>().obj = "popup";
			// Global's own Start (a level's set-up) is not tested here.
			global = Add<Global>("GLOBAL", Vector3.zero); global.enabled = false; global.WaterLevel = true; global.countobject = 1;
			yellow = Add<ParticleSystem>("yellow", Vector3.zero);
			Make("flowers", Vector3.zero).AddComponent<Flower_start>().ellow = yellow;
			wall = Add<MeshRenderer>("wall", Vector3.zero); wall.gameObject.AddComponent<NoRender>();
			reeds = Add<MeshRenderer>("reeds", Vector3.zero); reeds.gameObject.AddComponent<DisRender>();
			water = Add<MeshRenderer>("water", Vector3.zero); water.gameObject.AddComponent<OffsetTile>().count = 0.5f;
			sign = Add<MeshRenderer>("sign", Vector3.zero);
			var ofs = sign.gameObject.AddComponent<OffsetText>(); ofs.sizeX = 1000; ofs.sizeY = 500; ofs.col = 3; ofs.row = 2;
			splash = Add<MeshRenderer>("splash", Vector3.zero); splash.gameObject.AddComponent<StartScreen>();
			hint = Add<TextMesh>("hint", Vector3.zero); hint.gameObject.AddComponent<TextPart>();
			ground = Add<MeshFilter>("ground", Vector3.zero).gameObject; ground.AddComponent<MeshRenderer>();
			tile = Add<MeshFilter>("tile", Vector3.zero).gameObject; tile.transform.parent = ground.transform;
			Make("tile2", Vector3.zero, ground).AddComponent<MeshFilter>();
			ground.AddComponent<MeshCombiner>();
			eye = Add<Eyes>("eye", Vector3.zero).gameObject; eye.GetComponent<Eyes>().target = Make("hero", new Vector3(-5, 0, 0)).transform;
			bird = Make("bird", Vector3.zero);
			Add<AnimObject>("anim", Vector3.zero).obj = bird;
			Add<iTweenPath>("path", Vector3.zero).pathName = "1";
			GameObject.Find("path").GetComponent<iTweenPath>().nodes.AddRange(new[] { new Vector3(0, 0, 4), new Vector3(4, 0, 4) });
			puff = Add<AutoDestroy>("puff", Vector3.zero).gameObject;
		});
		Host.Frames(1);
		// The camera was made at height 20, so its scripts lifted it by 5 within that one frame.
		Assert.Equal(new Vector3(0, 25, 0), cam.transform.position);
		Assert.Equal(CameraClearFlags.Nothing, cam.camera.clearFlags);
		Assert.False(Screen.showCursor);
		Assert.False(wall.enabled);
		Assert.False(reeds.enabled);
		Assert.Equal(new Vector2(0.25f, 0.125f), sign.material.mainTextureScale);
		Assert.Equal(new Vector2(0.5f, 0.125f), sign.material.mainTextureOffset);
		// Three meshes are combined: those of ground, tile and tile2. Ground stays active while
		// the child tile is switched off.
		Assert.Equal(3, ground.GetComponent<MeshFilter>().mesh.combined);
		Assert.True(ground.active);
		Assert.False(tile.active);

		// DestroyObject names its victim by the string "popup", and a destroyed object converts to
		// false, which is what the next assertion checks.
		Host.Click(GameObject.Find("close"));
		Assert.False(popup);
		Assert.Equal(new Vector3(3, 24, 2), cursor.transform.position);
		Assert.True(cursor.active);
		Assert.False(arrow.active);

		Assert.False(yellow.isPlaying);
		// Raising countobject starts the yellow particles; stopping them by hand and stepping one
		// more frame shows they are not started again.
		global.countobject = 2;
		Host.Frames(1);
		Assert.True(yellow.isPlaying);
		yellow.Stop();
		Host.Frames(1);
		Assert.False(yellow.isPlaying);

		// Times from here on are absolute. At 0.92 s the eye has not turned yet; by 1.5 s it has
		// turned, and the 80 to 90 range allows for the turn toward the hero still being under
		// way.
		To(0.92f);
		Assert.Equal(0f, eye.transform.eulerAngles.y);
		Assert.Equal(0f, hint.color.a);
		To(1.5f);
		Assert.InRange(eye.transform.eulerAngles.y, 80f, 90f);
		Assert.Equal(0f, splash.material.color.a);
		To(5.02f);
		// OffsetTile's count of 0.5 at 5.02 s gives an offset of 0.5 × 5.02 = 2.51.
		Assert.Equal(2.51f, water.material.mainTextureOffset.x, 3);
		// Path "1" starts at the bird's position, the origin, and runs 4 units to (0,0,4), then 4
		// more to (4,0,4), so the first node is its halfway point.
		Assert.Equal(0f, bird.transform.position.x, 2);
		Assert.Equal(0f, bird.transform.position.y, 2);
		Assert.Equal(4f, bird.transform.position.z, 2);
		To(9.9f);
		Assert.True(puff);
		// The puff must outlive 9.9 s and be gone by 10.1 s.
		To(10.1f);
		Assert.False(puff);
		Assert.Equal(new Vector3(4, 0, 4), bird.transform.position);
		NoErrors();
	}

	[Theory]
	[InlineData(12, 0, 0.5f, 0.75f)]  // cell 2 of row 0
	[InlineData(12, 1, 0.5f, 0.5f)]   // the same cell one row down
	[InlineData(31, 0, 0.5f, 0.5f)]   // cell 6 runs into the next row
	[InlineData(46, 0, 0.25f, 0.75f)] // cell 9 wraps to cell 1 of 8
	public void AnimatedTextureShowsTheCellForTimeAndRow(int frames, int row, float x, float y)
	{
		Renderer sheet = null;
		Host.Build(() =>
		{
			sheet = Add<MeshRenderer>("sheet", Vector3.zero);
			var uv = sheet.gameObject.AddComponent<AnimatedTextureUV>(); uv.totalCells = 8; uv.rowNumber = row;
		});
		// With 0.02 s frames these counts are 0.24, 0.62 and 0.92 s. The expected offsets place
		// the 8 cells 4 to a row, each 0.25 wide; row 0 is at y 0.75 and row 1 at 0.5.
		Host.Frames(frames);
		Assert.Equal(new Vector2(x, y), sheet.material.mainTextureOffset);
		Assert.Equal(new Vector2(0.25f, 0.25f), sheet.material.mainTextureScale);
		NoErrors();
	}

	[Theory]
	[InlineData(true, false, 0.5f, 0f, 0f, 5f)] // x within 1 unit: stays
	[InlineData(true, false, 3f, 0f, 3f, 5f)]
	[InlineData(false, true, 3f, 2f, 0f, 2f)]
	public void CameraFollowsItsObject(bool x, bool z, float objX, float objZ, float endX, float endZ)
	{
		GameObject cam = null;
		Host.Build(() =>
		{
			cam = MainCamera(new Vector3(0, 20, 5));
			var look = cam.AddComponent<CameraLook>(); look.X = x; look.Z = z; look.obj = Make("hero", new Vector3(objX, 0, objZ));
		});
		// In the third case X is off, so the camera keeps x 0 although the object is at x 3.
		Host.Seconds(3.2f);
		Assert.Equal(new Vector3(endX, 20, endZ), cam.transform.position);
		NoErrors();
	}

	[Theory]
	[InlineData(false, 3, 1)]
	[InlineData(true, 2, 2)]
	[InlineData(true, -1, 5)]
	public void FinishBlinksCountloopTimesOrForEver(bool loop, int countloop, int blinks)
	{
		// The counter is static, shared by every marker (and kept from earlier tests).
		typeof(Finish).GetField("i", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0);
		Renderer marker = null;
		Host.Build(() =>
		{
			marker = Add<MeshRenderer>("finish", Vector3.zero);
			var finish = marker.gameObject.AddComponent<Finish>(); finish.loop = loop; finish.countloop = countloop;
		});
		int seen = 0;
		bool low = false;
		// Counts falling edges of the red channel below 0.35 over 200 frames (4 s); an endless
		// loop is limited only by this window, which holds 5 blinks.
		for (int i = 0; i < 200; i++)
		{
			Host.Frames(1);
			bool now = marker.material.color.r < 0.35f;
			if (now && !low) seen++;
			low = now;
		}
		Assert.Equal(blinks, seen);
		NoErrors();
	}

	[Theory]
	[InlineData("Sphere")]
	[InlineData("Sphere2")]
	[InlineData("Ball")]
	public void OnlyTheNamedBallSetsOffTriggers(string name)
	{
		GameObject ball = null, most = null, up = null, down = null;
		ParticleSystem burst = null;
		Host.Build(() =>
		{
			burst = Add<BoxCollider>("burst", new Vector3(0, 0, 0)).gameObject.AddComponent<ParticleSystem>();
			burst.gameObject.AddComponent<Particle_play>();
			most = Add<BoxCollider>("most", new Vector3(10, 0.5f, 0)).gameObject; most.AddComponent<CollideMost>();
			var gv = Add<GVmost>("bridge", new Vector3(20, 0, 0)); gv.gameObject.AddComponent<BoxCollider>();
			gv.goup = up = Make("goup", new Vector3(20, 0, 3)); gv.godown = down = Make("godown", new Vector3(20, 0, -3));
			ball = Add<Rigidbody>(name, new Vector3(-10, 0, 0)).gameObject; ball.AddComponent<BoxCollider>();
		});
		// The ball is placed on each trigger in turn, with one frame at each, so that each trigger
		// can see it.
		foreach (var x in new[] { 0f, 10f, 20f }) { ball.transform.position = new Vector3(x, 0, 0); Host.Frames(1); }
		Assert.Equal(name == "Sphere", burst.isPlaying);
		// Only Sphere2 moves the bridge, from (10, 0.5, 0) to (10, -10, 0.5).
		Assert.Equal(name == "Sphere2" ? new Vector3(10, -10, 0.5f) : new Vector3(10, 0.5f, 0), most.transform.position);
		Assert.Equal(name == "Sphere" ? "Cube" : "goup", up.name);
		Assert.Equal(name == "Sphere" ? "Cube" : "godown", down.name);
		// Moving the ball clear of every trigger restores the renamed goup and godown for Sphere.
		ball.transform.position = new Vector3(30, 0, 0);
		Host.Frames(1);
		Assert.Equal("goup", up.name);
		Assert.Equal("godown", down.name);
		NoErrors();
	}
}
