// The host's side of the stand-in engine (not Unity's API): run frames or seconds, move and
// press the mouse, press keys, type, deliver UI pointer events, register scene builders and
// assets, and reset everything between runs.
using System;
using System.IO;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class Host
	{
		// Forgets every object, asset, builder, pref, log line and input; time starts again at 0.
		public static void Reset()
		{
			Engine.Reset();
			Input.Reset();
			PlayerPrefs.Fresh(Path.Combine(Path.GetTempPath(), "game-prefs-" + Guid.NewGuid().ToString("N") + ".txt"));
			Debug.log.Clear();
			Debug.errors.Clear();
			Random.rng = new System.Random(0);
			Application.loadedLevelName = "";
			Application.quitRequested = false;
			Application.platform = RuntimePlatform.LinuxPlayer;
		}

		public static void RegisterScene(string name, Action builder) { Engine.builders[name] = builder; }
		// Keeps the object (with its children) out of the scene as an asset that Resources.Load returns.
		public static T RegisterAsset<T>(string path, T asset) where T : Object
		{
			if (asset is GameObject g) MarkAsset(g);
			Engine.assets[path] = asset;
			return asset;
		}
		static void MarkAsset(GameObject g)
		{
			g.asset = true;
			Engine.scene.Remove(g);
			foreach (Transform child in g.transform) MarkAsset(child.gameObject);
		}
		// Objects made inside get Awake/OnEnable only when it returns, after their fields are set.
		public static void Build(Action build)
		{
			Engine.BeginBuild();
			try { build(); } finally { Engine.EndBuild(); }
		}
		public static void LoadLevel(string name) { Application.LoadLevel(name); Frames(1); }

		public static void Frames(int count) { for (int i = 0; i < count; i++) Engine.Frame(); }
		public static void Seconds(float seconds) { Frames((int)Math.Ceiling(seconds / Engine.Step - 1e-6)); }
		// Runs frames until the condition holds or the time is up; tells whether it held.
		public static bool RunUntil(Func<bool> condition, float seconds)
		{
			for (double end = Engine.now + seconds; Engine.now < end; Engine.Frame()) if (condition()) return true;
			return condition();
		}
		public static float time { get { return (float)Engine.now; } }

		public static void MouseMove(Vector3 world)
		{
			var p = Camera.main.WorldToScreenPoint(world);
			Input.mouse = new Vector2(p.x, p.y);
		}
		public static void MouseDown(Vector3 world) { MouseMove(world); Input.held = true; Frames(1); }
		public static void MouseDown(GameObject target) { MouseDown(target.transform.position); }
		public static void MouseUp() { Input.held = false; Frames(1); }
		public static void Drag(Vector3 world, int frames = 5)
		{
			var from = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for (int i = 1; i <= frames; i++) { MouseMove(Vector3.Lerp(from, world, i / (float)frames)); Frames(1); }
		}
		public static void Click(GameObject target) { MouseDown(target); MouseUp(); }
		// Fingers on the screen (Input.touchCount) from the next frame until changed.
		public static void Touch(int fingers) { Input.touches = fingers; Frames(1); }
		public static void PressKey(KeyCode key) { Input.keysHeld.Add(key); Input.keysDown.Add(key); Frames(1); }
		public static void Type(string text) { Input.typedNext += text; Frames(1); }

		public static void PointerDown(GameObject g) { foreach (var h in g.GetComponents<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData()); }
		public static void PointerUp(GameObject g) { foreach (var h in g.GetComponents<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData()); }
		public static void PointerEnter(GameObject g) { foreach (var h in g.GetComponents<IPointerEnterHandler>()) h.OnPointerEnter(new PointerEventData()); }
		public static void PointerExit(GameObject g) { foreach (var h in g.GetComponents<IPointerExitHandler>()) h.OnPointerExit(new PointerEventData()); }

		// Exceptions thrown in script calls and the engine's own errors (a script's LogError is in Log).
		public static string[] Errors { get { return Debug.errors.ToArray(); } }
		public static string[] Log { get { return Debug.log.ToArray(); } }
		public static bool Echo { get { return Debug.echo; } set { Debug.echo = value; } }
	}
}
