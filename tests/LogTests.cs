using UnityEngine;
using Xunit;

// Logs (Bonus, BonusUpDown, GorizontalBonus, CollLeft/CollRight).
public class LogTests : BoardTest
{
	GameObject log, logUp, logDown, group, hero;

	// A log centre at the origin, its sensors a cell to either side (along z when vertical), the
	// four controls parked, the hero's probes, and a blocker named `blocker` at `at`.
	void Logs(bool vertical, string blocker, Vector3 at, bool upDown = false)
	{
		Host.Build(() =>
		{
			MainCamera(new Vector3(0, 20, 0));
			hero = Obj("down", 0, 2, -2.56f);
			foreach (var name in new[] { "right", "left", "up" }) Obj(name, 0, 2, 0);
			logUp = Obj("brevnoUp", 0, 5, 0, typeof(MeshRenderer));
			logDown = Obj("brevnoDown", 0, 5, 0, typeof(MeshRenderer));
			group = Obj("bonusColl", 0, 2, 0);
			float x = vertical ? 0 : 2.56f, z = vertical ? 2.56f : 0;
			var minus = Obj("collLeft", -x, 2, -z, typeof(MeshRenderer), typeof(BoxCollider), typeof(Rigidbody), typeof(CollLeft));
			var plus = Obj("collRight", x, 2, z, typeof(MeshRenderer), typeof(BoxCollider), typeof(Rigidbody), typeof(CollRight));
			minus.transform.parent = plus.transform.parent = group.transform;
			foreach (var name in new[] { "left_bonus", "right_bounus", "up_bonus", "down_bonus" })
				Obj(name, -10, -10, -10, typeof(MeshRenderer), typeof(BoxCollider), typeof(GorizontalBonus)).GetComponent<GorizontalBonus>().bonusColl = group;
			Obj(blocker, at.x, at.y, at.z, typeof(BoxCollider));
			log = Obj("bonus", 0, 2, 0, typeof(MeshRenderer), typeof(BoxCollider), typeof(ParticleSystem));
			if (upDown)
			{
				var b = log.AddComponent<BonusUpDown>();
				b.collUp = minus; b.collDown = plus; b.updown = true;
				return;
			}
			var bonus = log.AddComponent<Bonus>();
			bonus.collLeft = minus; bonus.collRight = plus; bonus.brevnoUp = logUp; bonus.brevnoDown = logDown;
			bonus.leftright = !vertical; bonus.updown = vertical;
		});
		Host.Frames(1);
	}

	[Fact]
	public void PressShowsControlsHoverStepsTheLogUntilACubeAndReleaseParks()
	{
		Logs(false, "Cube", new Vector3(-5.12f, 2, 0));
		Host.MouseDown(log);
		Host.Seconds(1);
		Assert.Equal(new Vector3(-3, 8, 0), Go("left_bonus").transform.position);
		Assert.Equal(new Vector3(3, 8, 0), Go("right_bounus").transform.position);
		Assert.True(log.particleSystem.isPlaying && !logUp.renderer.enabled && logDown.renderer.enabled);
		Assert.Equal(0.9f, logUp.transform.localScale.x, 3);
		Assert.Equal(-7.56f, hero.transform.position.z, 3);
		Host.Drag(new Vector3(-3, 8, 0));
		Host.Seconds(0.5f);
		Assert.Equal(-2.56f, log.transform.position.x, 3);
		Assert.Equal(-2.56f, group.transform.position.x, 3);
		Assert.Equal(new Vector3(-2.56f, 5, 0), logDown.transform.position);
		// The left sensor now lies on the cube.
		Host.Drag(Go("left_bonus").transform.position);
		Host.Seconds(0.5f);
		Assert.Equal(-2.56f, log.transform.position.x, 3);
		Host.MouseUp();
		Host.Seconds(1);
		Assert.Equal(new Vector3(-10, -10, -10), Go("left_bonus").transform.position);
		Assert.True(logUp.renderer.enabled && !logDown.renderer.enabled);
		Assert.Equal(1f, logUp.transform.localScale.x, 3);
		Assert.Equal(-2.56f, hero.transform.position.z, 3);
		NoErrors();
	}

	// A sensor blocks only while a "Cube" or "kamen" lies on it; up is gated by the plus-side
	// sensor (CollRight), down by the minus side (CollLeft).
	[Theory]
	[InlineData(false, "right_bounus", "Cube", false)]
	[InlineData(false, "right_bounus", "kamen", false)]
	[InlineData(false, "right_bounus", "ozer", true)]
	[InlineData(true, "up_bonus", "Cube", false)]
	[InlineData(true, "down_bonus", "Cube", true)]
	public void ASensorOnACubeOrStoneBlocksThatSide(bool vertical, string control, string blocker, bool moves)
	{
		Logs(vertical, blocker, vertical ? new Vector3(0, 2, 2.56f) : new Vector3(2.56f, 2, 0));
		Host.MouseDown(log);
		Host.Drag(Go(control).transform.position);
		var moved = log.transform.position;
		Assert.Equal(moves ? (control == "down_bonus" ? -2.56f : 2.56f) : 0, moved.x + moved.z, 3);
		Host.MouseUp();
		NoErrors();
	}

	// One of two blockers on a sensor moves off: the other still blocks that side.
	[Theory]
	[InlineData("right_bounus", 2.56f)]
	[InlineData("left_bonus", -2.56f)]
	public void ASensorStaysBlockedWhileASecondBlockerIsOnIt(string control, float x)
	{
		Logs(false, "Cube", new Vector3(x, 2, 0));
		var stone = Obj("kamen", x, 2, 0, typeof(BoxCollider));
		Host.Frames(1);
		stone.transform.position = new Vector3(x, 2, 20);
		Host.MouseDown(log);
		Host.Drag(Go(control).transform.position);
		Assert.Equal(0, log.transform.position.x, 3);
		Host.MouseUp();
		NoErrors();
	}

	// A control wider than a step is still under the pointer after the log moves: one step per hover.
	[Fact]
	public void HoveringAWideControlStepsTheLogOnce()
	{
		Logs(false, "ozer", new Vector3(10, 2, 10));
		Go("left_bonus").GetComponent<BoxCollider>().size = new Vector3(6, 1, 1);
		Host.MouseDown(log);
		Host.Drag(new Vector3(-3, 8, 0), 1);
		Host.Seconds(0.5f);
		Assert.Equal(-2.56f, log.transform.position.x, 3);
		Host.MouseUp();
		NoErrors();
	}

	[Fact]
	public void BonusUpDownPlacesTheUpAndDownControlsAndReleaseParksAll()
	{
		Logs(true, "ozer", new Vector3(10, 2, 10), true);
		Host.MouseDown(log);
		Host.Frames(1);
		Assert.Equal(new Vector3(0, 8, 3), Go("up_bonus").transform.position);
		Assert.Equal(new Vector3(0, 8, -3), Go("down_bonus").transform.position);
		Assert.Same(log, Go("down_bonus").GetComponent<GorizontalBonus>().center);
		Assert.Equal(-7.56f, hero.transform.position.z, 3);
		Host.MouseUp();
		Host.Frames(1);
		Assert.Equal(new Vector3(-10, -10, -10), Go("up_bonus").transform.position);
		Assert.Equal(-2.56f, hero.transform.position.z, 3);
		NoErrors();
	}
}
