using System;
using UnityEngine;
using Xunit;

// Layout helper shared by the tile, stone, log and frog tests.
public abstract class BoardTest : EngineTest
{
	protected static GameObject Obj(string name, float x, float y, float z, params Type[] components)
	{
		var g = Make(name, new Vector3(x, y, z));
		foreach (var t in components) g.AddComponent(t);
		return g;
	}
}

// Job 7: special tiles (DestroyOzer, Point, Obstacle, Teleport, RotateMost, GoNext, ReplaceModelsLvl).
public class TileTests : BoardTest
{
	// GLOBAL with the objects its Start looks up (the Music player and the "proigral" overlay).
	public static Global Globals(bool waterLevel)
	{
		Obj("Music", 0, 0, 0, typeof(AudioSource), typeof(MusicPlay));
		Obj("proigral", 0, 12, 0, typeof(MeshRenderer), typeof(BoxCollider)).GetComponent<BoxCollider>().enabled = false;
		var g = Obj("GLOBAL", 0, 0, 0).AddComponent<Global>();
		g.birds = false;
		g.WaterLevel = waterLevel;
		return g;
	}

	[Fact]
	public void RotatingBridgeTurnsAQuarterPerPressAndRenamesItsSides()
	{
		GameObject most = null, rote = null;
		GameObject[] corners = null, sides = null;
		Host.Build(() =>
		{
			MainCamera(new Vector3(0, 20, 0));
			rote = Obj("Rote", 0, 2, 0);
			corners = new[] { Obj("up_right", 0, 2, 0, typeof(MeshRenderer)), Obj("down_right", 0, 2, 0, typeof(MeshRenderer)), Obj("down_left", 0, 2, 0, typeof(MeshRenderer)), Obj("up_left", 0, 2, 0, typeof(MeshRenderer)) };
			sides = new[] { Obj("ozer", 0, 2, 2.56f), Obj("ozer", 2.56f, 2, 0), Obj("Cube", 0, 2, -2.56f), Obj("ozer", -2.56f, 2, 0) };
			most = Obj("most", 0, 2, 0, typeof(BoxCollider), typeof(AudioSource));
			most.audio.clip = new AudioClip("turn", 0.5f);
			most.audio.playOnAwake = false;
			var r = most.AddComponent<RotateMost>();
			r.Rote = rote;
			r.up_right = corners[0]; r.down_right = corners[1]; r.down_left = corners[2]; r.up_left = corners[3];
			r.Cup = sides[0]; r.Cright = sides[1]; r.Cdown = sides[2]; r.Cleft = sides[3];
		});
		PlayerPrefs.SetInt("Sound", 1);
		Host.Frames(1);
		Assert.Equal("most", most.name);
		string[][] states =
		{
			new[] { "MNoDownNoLeft", "NoUp", "NoRight", "Cube", "m_left" },
			new[] { "MNoUpNoLeft", "m_up", "NoRight", "Cube", "m_left" },
			new[] { "MNoUpNoRight", "m_up", "m_right", "Cube", "NoLeft" },
			new[] { "MNoDownNoRight", "NoUp", "m_right", "Cube", "NoLeft" },
			new[] { "MNoDownNoLeft", "NoUp", "NoRight", "Cube", "m_left" },
		};
		for (int i = 0; i < states.Length; i++)
		{
			Host.Click(most);
			Host.Seconds(0.1f);
			Assert.Equal(1.5f, rote.transform.localScale.x, 1);
			Host.Seconds(0.5f);
			Assert.Equal(states[i], new[] { most.name, sides[0].name, sides[1].name, sides[2].name, sides[3].name });
			Assert.True(corners[i % 4].renderer.enabled);
			Assert.False(corners[(i + 3) % 4].renderer.enabled);
			Assert.Equal(2f, most.transform.position.y, 3);
			Assert.Equal(1f, rote.transform.localScale.x, 3);
		}
		Assert.Equal(5, most.audio.playCount);
		Assert.Equal(0f, most.audio.volume);
		NoErrors();
	}

	// A saved variation equal to the component's number swaps the lakes and obstacles and points
	// GLOBAL at the next level; any other leaves the layout as built.
	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void SavedVariationSwapsLakesAndObstacles(int saved, bool swapped)
	{
		Global global = null;
		GameObject[] lakes = null, obstacles = null;
		Host.RegisterScene("lvl_2_3", () =>
		{
			MainCamera(new Vector3(0, 20, 0));
			global = Globals(true);
			global.lvl = "lvl_2_4";
			lakes = new[] { Obj("ozer", 0, 2, 0, typeof(BoxCollider)), Obj("ozer", 2.56f, 2, 0, typeof(BoxCollider)), Obj("ozer", 0, 2, 0, typeof(BoxCollider)), Obj("ozer", 2.56f, 2, 0, typeof(BoxCollider)) };
			lakes[2].collider.enabled = lakes[3].collider.enabled = false;
			obstacles = new[] { Obj("Obstacle", 0, 3, 0, typeof(MeshRenderer)), Obj("Obstacle", 2.56f, 3, 0, typeof(MeshRenderer)) };
			obstacles[1].renderer.enabled = false;
			var r = Obj("Replace", 0, 0, 0).AddComponent<ReplaceModelsLvl>();
			r.ozers = new[] { lakes[0], lakes[1] };
			r.ozersReplace = new[] { lakes[2], lakes[3] };
			r.Objstacles = new[] { obstacles[0] };
			r.ObjstaclesReplace = new[] { obstacles[1] };
			r.varuationNumber = 1; r.lvlcount = 12; r.LvlNextName = "lvl_2_5"; r.LvlNextVariation = 2;
		});
		PlayerPrefs.SetInt("lvl_2_3LvlVariation", saved);
		Host.LoadLevel("lvl_2_3");
		Host.Frames(1);
		Assert.Equal(!swapped, lakes[0].collider.enabled && lakes[1].collider.enabled);
		Assert.Equal(swapped, lakes[2].collider.enabled && lakes[3].collider.enabled);
		Assert.Equal(!swapped, obstacles[0].renderer.enabled);
		Assert.Equal(swapped, obstacles[1].renderer.enabled);
		Assert.Equal(swapped ? "lvl_2_5" : "lvl_2_4", global.lvl);
		Assert.Equal(swapped ? 12 : 0, global.LevelCount);
		Assert.Equal(swapped ? 2 : 0, global.LevelVariation);
		NoErrors();
	}
}
