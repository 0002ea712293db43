using UnityEngine;
using Xunit;

// Job 9: logs (Bonus, BonusUpDown, GorizontalBonus, CollLeft/CollRight).
public class LogTests : BoardTest
{
	GameObject log, logUp, logDown, group;
	GameObject[] probes;
	GameObject Control(string name) { return GameObject.Find(name); }

	// A log centre at the origin, its two sensors one cell to either side (along z when vertical),
	// the four controls parked, the hero's probes, and a blocker named `blocker` at `at`.
	void Logs(bool vertical, string blocker, Vector3 at, bool upDown = false)
	{
		Host.Build(() =>
		{
			MainCamera(new Vector3(0, 20, 0));
			probes = new[] { Obj("right", 2.56f, 2, 0), Obj("left", -2.56f, 2, 0), Obj("up", 0, 2, 2.56f), Obj("down", 0, 2, -2.56f) };
			logUp = Obj("brevnoUp", 0, 5, 0, typeof(MeshRenderer));
			logDown = Obj("brevnoDown", 0, 5, 0, typeof(MeshRenderer));
			group = Obj("bonusColl", 0, 2, 0);
			Vector3 side = vertical ? new Vector3(0, 0, 2.56f) : new Vector3(2.56f, 0, 0);
			var sensorLeft = Obj("collLeft", -side.x, 2, -side.z, typeof(MeshRenderer), typeof(BoxCollider), typeof(Rigidbody), typeof(CollLeft));
			var sensorRight = Obj("collRight", side.x, 2, side.z, typeof(MeshRenderer), typeof(BoxCollider), typeof(Rigidbody), typeof(CollRight));
			sensorLeft.transform.parent = sensorRight.transform.parent = group.transform;
			foreach (var name in new[] { "left_bonus", "right_bounus", "up_bonus", "down_bonus" })
				Obj(name, -10, -10, -10, typeof(MeshRenderer), typeof(BoxCollider), typeof(GorizontalBonus)).GetComponent<GorizontalBonus>().bonusColl = group;
			Obj(blocker, at.x, at.y, at.z, typeof(BoxCollider));
			log = Obj("bonus", 0, 2, 0, typeof(MeshRenderer), typeof(BoxCollider), typeof(ParticleSystem));
			if (upDown)
			{
				var b = log.AddComponent<BonusUpDown>();
				b.collUp = sensorLeft; b.collDown = sensorRight; b.updown = true;
				return;
			}
			var bonus = log.AddComponent<Bonus>();
			bonus.collLeft = sensorLeft; bonus.collRight = sensorRight;
			bonus.brevnoUp = logUp; bonus.brevnoDown = logDown;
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
		Assert.Equal(new Vector3(-3, 8, 0), Control("left_bonus").transform.position);
		Assert.Equal(new Vector3(3, 8, 0), Control("right_bounus").transform.position);
		Assert.Equal(new Vector3(-10, -10, -10), Control("up_bonus").transform.position);
		Assert.True(log.particleSystem.isPlaying);
		Assert.False(logUp.renderer.enabled);
		Assert.True(logDown.renderer.enabled);
		Assert.Equal(0.9f, logUp.transform.localScale.x, 3);
		Assert.Equal(-5f, probes[0].transform.position.z, 3);

		Host.Drag(new Vector3(-3, 8, 0));
		Host.Seconds(0.5f);
		Assert.Equal(-2.56f, log.transform.position.x, 3);
		Assert.Equal(-2.56f, group.transform.position.x, 3);
		Assert.Equal(new Vector3(-2.56f, 5, 0), logDown.transform.position);
		// The left sensor now lies on the cube: the next hover leaves the log where it is.
		Host.Drag(Control("left_bonus").transform.position);
		Host.Seconds(0.5f);
		Assert.Equal(-2.56f, log.transform.position.x, 3);

		Host.MouseUp();
		Host.Seconds(1);
		Assert.Equal(new Vector3(-10, -10, -10), Control("left_bonus").transform.position);
		Assert.True(logUp.renderer.enabled);
		Assert.False(logDown.renderer.enabled);
		Assert.Equal(1f, logUp.transform.localScale.x, 3);
		Assert.Equal(0f, probes[0].transform.position.z, 3);
		NoErrors();
	}

	// The cell a sensor lies on blocks only while a "Cube" or "kamen" is there; up is gated by
	// the sensor on the plus side (CollRight), down by the minus side (CollLeft).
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
		var start = log.transform.position;
		Host.Drag(Control(control).transform.position);
		var step = control == "down_bonus" ? -2.56f : 2.56f;
		Assert.Equal(moves ? step : 0, (log.transform.position - start).x + (log.transform.position - start).z, 3);
		Host.MouseUp();
		NoErrors();
	}

	[Fact]
	public void BonusUpDownPlacesTheUpAndDownControlsAndReleaseParksAll()
	{
		Logs(true, "ozer", new Vector3(10, 2, 10), true);
		Host.MouseDown(log);
		Host.Frames(1);
		Assert.Equal(new Vector3(0, 8, 3), Control("up_bonus").transform.position);
		Assert.Equal(new Vector3(0, 8, -3), Control("down_bonus").transform.position);
		Assert.Equal(new Vector3(-10, -10, -10), Control("left_bonus").transform.position);
		Assert.Equal(-2.56f - 5, probes[3].transform.position.z, 3);
		Host.MouseUp();
		Host.Frames(1);
		Assert.Equal(new Vector3(-10, -10, -10), Control("up_bonus").transform.position);
		Assert.Equal(-2.56f, probes[3].transform.position.z, 3);
		Assert.Same(log, Control("down_bonus").GetComponent<GorizontalBonus>().center);
		NoErrors();
	}
}
