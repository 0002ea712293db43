using UnityEngine;
using Xunit;

// Flower rewards and the inventory, on the example's level as tests/PauseTests.cs (Kit)
// sets it up. The board is small, so the stars since the last bag (Center.ItemTakeInt) start
// near 500.
public class RewardTests : EngineTest
{
	static Transform Panel { get { return Kit.Find("GamePanel").transform; } }

	static void Load(bool night, int sinceBag)
	{
		Kit.Load(() => { ExampleLevel.Global.night = night; ExampleLevel.Center.ItemTakeInt = sinceBag; });
		((GameObject)Resources.Load("prefabs/SphereShots/Night_1")).tag = "Night";
		ExampleLevel.TapStart();
	}

	[Fact]
	public void BagFliesToItsTargetRaisesCountLevelAndTheInventoryOpensAndCloses()
	{
		PlayerPrefs.SetInt("scorelvl2", 10001);
		Load(false, 500);
		Assert.Equal("Untagged", Kit.Find("Sphere_shot").tag);
		Assert.Equal(1, PlayerPrefs.GetInt("Achivka_flower2"));
		Assert.NotNull(Kit.Find("AchiWin18(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("scorelvl2"));
		var bag = Kit.Find("Meshochek(Clone)");
		Vector3 target = Kit.Find("pause_button").transform.position, last = bag.transform.position;
		float way = (target - last).magnitude;
		Assert.True(Host.RunUntil(() => { if (bag) last = bag.transform.position; return !bag; }, 2));
		// Seen last a frame before it lands: within a tenth of the way.
		Assert.InRange((target - last).magnitude, 0, way / 10);
		Assert.Equal(1, PlayerPrefs.GetInt("CountLevel"));

		Vector3 hidden = Panel.position, shown = Kit.Find("but_invent").GetComponent<InventButton>().showpos;
		foreach (var at in new[] { shown, hidden, shown })
		{
			Kit.Tap("but_invent");
			Host.Seconds(0.6f);
			Assert.Equal(at, Panel.position);
		}
		// A tap on the board (here the hero) closes it.
		ExampleLevel.PressHero();
		ExampleLevel.Release();
		Host.Seconds(0.6f);
		Assert.Equal(hidden, Panel.position);
		NoErrors();
	}

	[Fact]
	public void AtNightTheFlowerAndBagAreNightOnesAndThePanelShowsTheFlower()
	{
		PlayerPrefs.SetInt("scorelvl2", 10001);
		Load(true, 500);
		Assert.Equal("Night", Kit.Find("Sphere_shot").tag);
		Assert.Equal(1, PlayerPrefs.GetInt("Achivka_grib2"));
		Assert.NotNull(Kit.Find("AchiWin10(Clone)"));
		Host.Seconds(0.6f);
		Assert.Equal(Kit.Find("but_invent").GetComponent<InventButton>().showpos, Panel.position);
		Host.Seconds(1.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("CountLevelNight"));
		Assert.Equal(0, PlayerPrefs.GetInt("CountLevel"));
		NoErrors();
	}

	// No bag at 500 stars or less since the last, at a flower score of 10000 or less, or with the
	// day flowers all won.
	[Theory]
	[InlineData(490, 10001, 0)]
	[InlineData(500, 10000, 0)]
	[InlineData(500, 10001, 7)]
	public void NoBagBelowTheThresholdsOrPastTheLastFlower(int sinceBag, int flowerScore, int countLevel)
	{
		PlayerPrefs.SetInt("scorelvl2", flowerScore);
		PlayerPrefs.SetInt("CountLevel", countLevel);
		Load(false, sinceBag);
		Host.Seconds(2);
		Assert.Null(Kit.Find("Meshochek(Clone)"));
		Assert.Equal(countLevel, PlayerPrefs.GetInt("CountLevel"));
		NoErrors();
	}
}
