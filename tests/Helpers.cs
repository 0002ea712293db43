/*
 * Shared base for the engine tests. Each test resets Host and silences its echo; disposal deletes
 * the PlayerPrefs file and resets Host again. Tests run one at a time because they share the
 * static Host. Make sets the parent before the position, so positions are always world positions.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from an empty engine with a fresh PlayerPrefs store.
public abstract class EngineTest : IDisposable
{
	protected EngineTest() { Host.Reset(); Host.Echo = false; }
	public void Dispose() { System.IO.File.Delete(PlayerPrefs.path); Host.Reset(); }

	protected static GameObject Make(string name, Vector3 position, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = position;
		return g;
	}
	protected static GameObject MainCamera(Vector3 position)
	{
		var cam = Make("Main Camera", position);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}
	protected static void NoErrors() { Assert.Equal(new string[0], Host.Errors); }
}
