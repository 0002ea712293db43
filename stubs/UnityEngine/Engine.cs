// Stand-in for the Unity player loop: a plain, single-threaded, deterministic engine with
// simulated time. It runs the lifecycle calls, SendMessage, coroutines, Invoke, triggers from
// collider overlap, mouse picking, Destroy at the end of the frame and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done, endOfFrame;
		internal long resumeFrame;
		internal double resumeTime = -1;
		internal Coroutine waitFor;
		internal WWW www;
	}

	internal static class Engine
	{
		/// <summary>
		/// Each frame advances time by exactly this step (now = frame × 0.02, so frame 50 is at 1.0
		/// s), unlike Unity, whose frame time follows the real clock.
		/// </summary>
		public const float Step = 0.02f;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Component> awakeQueue = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> pendingDestroys = new List<Object>();
		static readonly List<Tuple<double, MonoBehaviour, string>> invokes = new List<Tuple<double, MonoBehaviour, string>>();
		static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo[]> methodCache = new Dictionary<Tuple<Type, string>, MethodInfo[]>();
		internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		internal static int buildDepth;
		internal static long frame;
		internal static double now;
		internal static string pendingLevel;
		static GameObject hovered, pressed;

		internal static void Reset()
		{
			foreach (var g in scene) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			scene.Clear(); awakeQueue.Clear(); coroutines.Clear(); pendingDestroys.Clear();
			invokes.Clear(); touching.Clear(); builders.Clear(); assets.Clear();
			buildDepth = 0; frame = 0; now = 0; pendingLevel = null; hovered = pressed = null;
		}

		internal static void Register(GameObject g) { scene.Add(g); }
		internal static IEnumerable<GameObject> SceneObjects()
		{
			for (int i = 0; i < scene.Count; i++)
				if (!scene[i].destroyed && !scene[i].asset) yield return scene[i];
		}

		// ---- lifecycle ----
		internal static void ComponentAdded(Component c)
		{
			if (c.go.asset || !c.go.activeInHierarchy) return;
			if (buildDepth > 0) awakeQueue.Add(c); else Wake(c);
		}
		static void Wake(Component c)
		{
			if (c.awoken || c.destroyed || c.go.asset || !c.go.activeInHierarchy) return;
			c.awoken = true;
			Call(c, "Awake");
			if (c is Behaviour b && b.enabled) Call(c, "OnEnable");
		}
		internal static void BeginBuild() { buildDepth++; }
		internal static void EndBuild()
		{
			if (--buildDepth > 0) return;
			var queue = awakeQueue.ToList();
			awakeQueue.Clear();
			foreach (var c in queue) Wake(c);
		}
		internal static void ActiveChanged(GameObject g, bool active)
		{
			if (g.asset) return;
			foreach (var c in Subtree(g).SelectMany(x => x.components.ToList()))
			{
				if (active) { if (!c.awoken) { if (buildDepth > 0) awakeQueue.Add(c); else Wake(c); } else if (c is Behaviour b && b.enabled) Call(c, "OnEnable"); }
				else if (c.awoken && c is Behaviour b && b.enabled) Call(c, "OnDisable");
			}
			if (!active) foreach (var co in coroutines) if (!co.owner.go.activeInHierarchy) co.done = true;
		}
		static IEnumerable<GameObject> Subtree(GameObject g)
		{
			yield return g;
			foreach (Transform t in g.transform.children.ToList())
				if (t.gameObject.activeSelf_) foreach (var x in Subtree(t.gameObject)) yield return x;
		}

		// ---- messages ----
		static MethodInfo[] Methods(Type type, string name)
		{
			var key = Tuple.Create(type, name);
			if (!methodCache.TryGetValue(key, out var found))
			{
				var list = new List<MethodInfo>();
				for (var t = type; t != null && t != typeof(object); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
				methodCache[key] = found = list.ToArray();
			}
			return found;
		}
		internal static bool Has(object target, string name) { return Methods(target.GetType(), name).Length > 0; }

		// Calls the method, public or not; an argument is dropped when the method takes none.
		internal static object Invoke(object target, string name, object arg, bool hasArg)
		{
			var methods = Methods(target.GetType(), name);
			if (methods.Length == 0) return null;
			MethodInfo m = hasArg
				? methods.FirstOrDefault(x => x.GetParameters().Length == 1 && (arg == null || x.GetParameters()[0].ParameterType.IsInstanceOfType(arg))) ?? methods.FirstOrDefault(x => x.GetParameters().Length == 0) ?? methods[0]
				: methods.FirstOrDefault(x => x.GetParameters().Length == 0) ?? methods[0];
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? new object[0] : new[] { hasArg ? Convert(arg, ps[0].ParameterType) : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}
		static object Convert(object arg, Type type)
		{
			if (arg == null || type.IsInstanceOfType(arg)) return arg;
			try { return System.Convert.ChangeType(arg, type); } catch { return arg; }
		}
		internal static void Call(Component c, string name) { Call(c, name, null, false); }
		internal static object Call(Component c, string name, object arg, bool hasArg)
		{
			if (c.destroyed || !Has(c, name)) return null;
			var result = Invoke(c, name, arg, hasArg);
			if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
			return result;
		}
		internal static bool Send(GameObject g, string name, object arg, bool hasArg)
		{
			bool received = false;
			foreach (var c in g.components.OfType<MonoBehaviour>().ToList())
				if (!c.destroyed && Has(c, name)) { received = true; Call(c, name, arg, hasArg); }
			return received;
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName = null)
		{
			var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(co);
			Advance(co);
			return co;
		}
		static void Advance(Coroutine co)
		{
			co.endOfFrame = false; co.waitFor = null; co.www = null; co.resumeTime = -1; co.resumeFrame = frame + 1;
			try { if (!co.routine.MoveNext()) { co.done = true; return; } }
			catch (Exception e) { Debug.LogException(e); co.done = true; return; }
			switch (co.routine.Current)
			{
				case WaitForSeconds w: if (w.seconds > 0) co.resumeTime = now + w.seconds; break;
				case WaitForEndOfFrame _: co.endOfFrame = true; break;
				case Coroutine c: co.waitFor = c; break;
				case IEnumerator e: co.waitFor = StartCoroutine(co.owner, e); break;
				case WWW www: co.www = www; break;
			}
		}
		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.done) return false;
			if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { co.done = true; return false; }
			if (co.endOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (co.waitFor != null) return co.waitFor.done;
			if (co.www != null) return co.www.isDone;
			if (co.resumeTime >= 0) return now >= co.resumeTime - 1e-6;
			return frame >= co.resumeFrame;
		}
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var co in coroutines.ToList()) if (Ready(co, endOfFrame)) Advance(co);
			coroutines.RemoveAll(c => c.done);
		}
		internal static void StopCoroutine(IEnumerator routine) { foreach (var co in coroutines) if (co.routine == routine) co.done = true; }
		internal static void StopCoroutine(MonoBehaviour owner, string methodName) { foreach (var co in coroutines) if (co.owner == (object)owner && co.methodName == methodName) co.done = true; }
		internal static void Schedule(MonoBehaviour owner, string name, float delay) { invokes.Add(Tuple.Create(now + delay, owner, name)); }

		// ---- objects ----
		internal static void Destroy(Object o) { if (!ReferenceEquals(o, null)) pendingDestroys.Add(o); }
		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
				bool active = g.activeInHierarchy;
				foreach (var c in g.components.ToList()) DestroyComponent(c, active);
				g.destroyed = true;
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				scene.Remove(g);
			}
			else if (o is Component c) { if (!(c is Transform)) { DestroyComponent(c, c.go.activeInHierarchy); c.go.components.Remove(c); } }
			else o.destroyed = true;
		}
		static void DestroyComponent(Component c, bool active)
		{
			if (c.awoken && active && c is Behaviour b && b.enabled) Call(c, "OnDisable");
			if (c.awoken) Call(c, "OnDestroy");
			c.destroyed = true;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (source == null)
			{
				var copy = (Object)Activator.CreateInstance(original.GetType());
				foreach (var f in Fields(original.GetType(), typeof(Object), false)) f.SetValue(copy, f.GetValue(original));
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			BeginBuild();
			try
			{
				var root = CloneTree(source, map);
				root.name = source.name + "(Clone)";
				foreach (var pair in map.ToList())
					if (pair.Key is Component from)
					{
						var to = (Component)pair.Value;
						foreach (var f in Fields(from.GetType(), typeof(Component), !IsEngineType(from.GetType())))
							f.SetValue(to, Remap(f.GetValue(from), map));
						to.OnCloned();
					}
				if (position.HasValue) root.transform.position = position.Value;
				if (rotation.HasValue) root.transform.rotation = rotation.Value;
				return original is Component ? map[original] : root;
			}
			finally { EndBuild(); }
		}
		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			// Only the root copy is forced active, so cloning an inactive object gives an active
			// clone, unlike Unity, which keeps the original's active state; inactive children stay
			// inactive.
			copy.activeSelf_ = map.Count == 0 || source.activeSelf_;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (var c in source.components.Skip(1).Where(c => !c.destroyed))
			{
				var cc = (Component)Activator.CreateInstance(c.GetType());
				cc.go = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children)
			{
				var childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.parentT = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			foreach (var cc in copy.components.Skip(1)) ComponentAdded(cc);
			return copy;
		}
		// As Unity's serializer does, an inspector string, array or list of a script is never null.
		internal static void Serialized(Component c)
		{
			if (IsEngineType(c.GetType())) return;
			foreach (var f in Fields(c.GetType(), typeof(Component), true))
			{
				if (f.GetValue(c) != null) continue;
				var t = f.FieldType;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), new int[t.GetArrayRank()]));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
			}
		}
		static bool IsEngineType(Type t) { return t.Namespace != null && t.Namespace.StartsWith("UnityEngine"); }
		static IEnumerable<FieldInfo> Fields(Type type, Type stop, bool serializedOnly)
		{
			for (var t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly && (!serializedOnly || f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
						yield return f;
		}
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out var r) ? r : o;
			if (value is Array a)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		// ---- the frame ----
		internal static void Frame()
		{
			frame++;
			now = frame * (double)Step;
			Input.BeginFrame();
			foreach (var c in Behaviours()) if (!c.started && c.enabled) { c.started = true; Call(c, "Start"); }
			Mouse();
			// Only Start, Update and OnGUI run from this loop; FixedUpdate and LateUpdate are
			// never called, unlike Unity.
			foreach (var c in Behaviours()) if (c.started && c.enabled && !c.destroyed) Call(c, "Update");
			RunCoroutines(false);
			foreach (var inv in invokes.Where(i => now >= i.Item1 - 1e-6).ToList())
			{
				invokes.Remove(inv);
				if (!inv.Item2.destroyed) Call(inv.Item2, inv.Item3, null, false);
			}
			Triggers();
			// OnGUI is called once per frame here, unlike Unity, which calls it once for each GUI
			// event, layout and repaint included.
			foreach (var c in Behaviours()) if (c.enabled && !c.destroyed) Call(c, "OnGUI");
			RunCoroutines(true);
			foreach (var o in pendingDestroys.ToList()) DestroyNow(o);
			pendingDestroys.Clear();
			if (pendingLevel != null) LoadLevelNow();
			Input.EndFrame();
		}
		static List<MonoBehaviour> Behaviours()
		{
			return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(c => c.awoken && !c.destroyed).ToList();
		}
		static void LoadLevelNow()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (var g in SceneObjects().Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(g);
			touching.Clear();
			hovered = pressed = null;
			Application.loadedLevelName = level;
			if (builders.TryGetValue(level, out var build))
			{
				BeginBuild();
				try { build(); } finally { EndBuild(); }
			}
		}

		// ---- physics: triggers from overlapping boxes ----
		static void Bounds(Collider c, out Vector3 min, out Vector3 max)
		{
			// Every collider becomes an axis-aligned box that ignores rotation, and a sphere
			// becomes its bounding cube, unlike Unity's physics, which tests the true shapes; two
			// spheres whose boxes meet only at the corners still count as overlapping.
			Vector3 centre = c.transform.position, half;
			Vector3 s = c.transform.localScale;
			if (c is BoxCollider b) { centre += Vector3.Scale(b.center, s); half = Vector3.Scale(b.size, s) * 0.5f; }
			else if (c is SphereCollider sc) { centre += Vector3.Scale(sc.center, s); float r = sc.radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); half = new Vector3(r, r, r); }
			else half = s * 0.5f;
			half = new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z));
			min = centre - half; max = centre + half;
		}
		static Rigidbody Body(Collider c)
		{
			for (var t = c.transform; t != null; t = t.parent) { var r = t.gameObject.GetComponent<Rigidbody>(); if (r != null) return r; }
			return null;
		}
		static List<Collider> ActiveColliders()
		{
			return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
		}
		static void Triggers()
		{
			var colliders = ActiveColliders();
			var boxes = colliders.Select(c => { Bounds(c, out var mn, out var mx); return (c, mn, mx, body: Body(c)); }).ToList();
			var current = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					var a = boxes[i]; var b = boxes[j];
					// No isTrigger flag is consulted: any overlapping pair with a
					// collision-detecting Rigidbody on either side gets OnTriggerEnter and
					// OnTriggerExit, unlike Unity, which needs a trigger collider in the pair and
					// sends collision messages otherwise.
					if ((a.body == null || !a.body.detectCollisions) && (b.body == null || !b.body.detectCollisions)) continue;
					if (a.body != null && a.body == b.body) continue;
					if (a.mn.x < b.mx.x && b.mn.x < a.mx.x && a.mn.y < b.mx.y && b.mn.y < a.mx.y && a.mn.z < b.mx.z && b.mn.z < a.mx.z)
						current.Add(Tuple.Create(a.c, b.c));
				}
			// A collider that moves on leaves what it left before it enters what it reaches.
			foreach (var pair in touching.Where(p => !current.Contains(p)).ToList())
				if (!pair.Item1.destroyed && !pair.Item2.destroyed && pair.Item1.go.activeInHierarchy && pair.Item2.go.activeInHierarchy) Touch(pair, "OnTriggerExit");
			foreach (var pair in current.Where(p => !touching.Contains(p)).ToList()) Touch(pair, "OnTriggerEnter");
			touching.Clear();
			touching.UnionWith(current);
		}
		static void Touch(Tuple<Collider, Collider> pair, string message)
		{
			if (!pair.Item1.destroyed && !pair.Item2.destroyed) Send(pair.Item1.go, message, pair.Item2, true);
			if (!pair.Item1.destroyed && !pair.Item2.destroyed) Send(pair.Item2.go, message, pair.Item1, true);
		}

		// ---- mouse ----
		internal static GameObject Pick(Vector3 world)
		{
			// Picking looks straight down the y axis and takes the collider whose top is highest
			// at the mouse's x and z, unlike Unity, which casts a ray from the camera.
			GameObject best = null;
			float top = float.NegativeInfinity;
			foreach (var c in ActiveColliders())
			{
				Bounds(c, out var mn, out var mx);
				// world.y is the camera's height: a collider wholly above the camera is behind it.
				if (mn.y > world.y) continue;
				if (world.x >= mn.x && world.x <= mx.x && world.z >= mn.z && world.z <= mx.z && mx.y > top) { top = mx.y; best = c.go; }
			}
			return best;
		}
		static void Mouse()
		{
			var cam = Camera.main;
			GameObject over = cam == null ? null : Pick(cam.ScreenToWorldPoint(Input.mousePosition));
			if (hovered != over)
			{
				if (hovered) Send(hovered, "OnMouseExit", null, false);
				hovered = over;
				if (over) Send(over, "OnMouseEnter", null, false);
			}
			if (hovered) Send(hovered, "OnMouseOver", null, false);
			if (Input.GetMouseButtonDown(0)) { pressed = hovered; if (pressed) Send(pressed, "OnMouseDown", null, false); }
			if (Input.GetMouseButtonUp(0) && pressed)
			{
				var was = pressed;
				pressed = null;
				Send(was, "OnMouseUp", null, false);
			}
		}
	}
}
