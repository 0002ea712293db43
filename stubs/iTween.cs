// Stand-in for iTween, the tweening library the scripts call, written from the calls in src/
// only: Hash, MoveTo, MoveBy, ScaleTo, ColorTo, RotateTo and the EaseType/LoopType enums.
// A tween is a component on its object, advanced by its Update with Time.deltaTime: after "delay"
// it runs "time" seconds (1 when absent; 0 finishes on the first update), ends exactly on its
// target, then sends "oncomplete" to its object. Keys are read case-insensitively; unknown keys and
// an easetype that is not an EaseType are ignored (the default curve, easeOutExpo, is used).
// A tween that starts stops a running tween of the same kind on its object, or is dropped if it is
// identical to it; positions are world positions; MoveBy moves along the object's own axes;
// ColorTo also colours the children.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeInOutCubic, easeInOutQuint, easeInSine,
		easeInExpo, easeOutExpo, linear, spring, easeOutBack, easeOutElastic, easeInOutElastic
	}

	public enum LoopType { none, loop, pingPong }

	enum Kind { MoveTo, MoveBy, ScaleTo, RotateTo, ColorTo }

	// Summed frame times drift (15 steps of 0.02f come to 0.29999998); a delay or time counts as
	// reached within this much.
	const float Slack = 1e-4f;

	Kind kind;
	Hashtable args;
	float time = 1f, delay, clock;
	EaseType easeType = EaseType.easeOutExpo;
	LoopType loopType = LoopType.none;
	bool running, stopped, reverse;
	Vector3 from, to, lastSet;
	Vector3[] path;
	float[] lengths; // distance along the path to each of its points
	TextMesh text;
	Renderer rend;
	Color textFrom, textTo, rendFrom, rendTo;

	public static Hashtable Hash(params object[] args)
	{
		if (args.Length % 2 != 0)
		{
			Debug.EngineError("iTween.Hash: a key without a value");
			return null;
		}
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2) table.Add(args[i], args[i + 1]);
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveTo); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveBy); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.ScaleTo); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateTo); }

	public static void ColorTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.ColorTo);
		foreach (Transform child in target.transform) ColorTo(child.gameObject, args);
	}

	// Lower-cases the keys and turns every number into a float.
	static Hashtable Clean(Hashtable args)
	{
		Hashtable clean = new Hashtable(args.Count);
		foreach (DictionaryEntry e in args)
		{
			object v = e.Value;
			if (v is int || v is double || v is long || v is short || v is decimal) v = Convert.ToSingle(v);
			clean[e.Key.ToString().ToLowerInvariant()] = v;
		}
		return clean;
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		if (target == null) throw new NullReferenceException("iTween: the target GameObject is null");
		Hashtable a = Clean(args);
		if (kind == Kind.MoveTo && a.ContainsKey("path") && !(a["path"] is Vector3[] nodes && nodes.Length > 0))
		{
			Debug.EngineError("iTween: MoveTo was given a path with no nodes");
			return;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = a;
		if (a["time"] is float) tween.time = (float)a["time"];
		if (a["delay"] is float) tween.delay = (float)a["delay"];
		if (a["easetype"] is EaseType) tween.easeType = (EaseType)a["easetype"];
		if (a["looptype"] is LoopType) tween.loopType = (LoopType)a["looptype"];
	}

	void Update()
	{
		// A copy made by Instantiate carries no arguments: only the original tween runs.
		if (args == null) { Destroy(this); return; }
		if (stopped) return;
		clock += Time.deltaTime;
		if (clock < delay - Slack) return;
		if (!running && !Begin()) return;
		running = true;
		float run = Math.Max(0f, clock - delay);
		if (run < time - Slack)
		{
			Apply(Ease(reverse ? 1f - run / time : run / time));
			return;
		}
		Apply(reverse ? 0f : 1f);
		if (loopType == LoopType.none)
		{
			stopped = true;
			Destroy(this);
		}
		else
		{
			clock = run - time;
			if (loopType == LoopType.pingPong) reverse = !reverse;
		}
		string method = args["oncomplete"] as string;
		if (method != null) gameObject.SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}

	// Settles conflicts with running tweens of the same kind, then takes the start values.
	bool Begin()
	{
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other == this || other.stopped || !other.running || other.kind != kind) continue;
			if (SameArgs(other.args, args))
			{
				stopped = true;
				Destroy(this);
				return false;
			}
			other.stopped = true;
			Destroy(other);
		}
		Transform t = transform;
		switch (kind)
		{
			case Kind.MoveTo:
				from = t.position;
				if (args["path"] is Vector3[]) SetPath((Vector3[])args["path"]);
				else to = Target(from, "position");
				break;
			case Kind.MoveBy:
				from = lastSet = t.position;
				to = Rotate(t.rotation, Target(new Vector3(0f, 0f, 0f), null));
				break;
			case Kind.ScaleTo:
				from = t.localScale;
				to = Target(from, "scale");
				break;
			case Kind.RotateTo:
				from = t.eulerAngles;
				to = Target(from, null);
				break;
			case Kind.ColorTo:
				text = GetComponent<TextMesh>();
				rend = GetComponent<Renderer>();
				if (text != null) { textFrom = text.color; textTo = Target(textFrom); }
				if (rend != null) { rendFrom = rend.material.color; rendTo = Target(rendFrom); }
				break;
		}
		return true;
	}

	void Apply(float f)
	{
		switch (kind)
		{
			case Kind.MoveTo:
				transform.position = path != null ? OnPath(f) : Lerp(from, to, f);
				break;
			case Kind.MoveBy:
				// Moves made by others since the last frame are kept.
				from += transform.position - lastSet;
				transform.position = lastSet = f == 0f ? from : from + to * f;
				break;
			case Kind.ScaleTo:
				transform.localScale = Lerp(from, to, f);
				break;
			case Kind.RotateTo:
				transform.eulerAngles = Lerp(from, to, f);
				break;
			case Kind.ColorTo:
				if (text != null) text.color = Lerp(textFrom, textTo, f);
				if (rend != null) rend.material.color = Lerp(rendFrom, rendTo, f);
				break;
		}
	}

	Vector3 Target(Vector3 v, string whole)
	{
		if (whole != null && args[whole] is Vector3) return (Vector3)args[whole];
		if (args["x"] is float) v.x = (float)args["x"];
		if (args["y"] is float) v.y = (float)args["y"];
		if (args["z"] is float) v.z = (float)args["z"];
		return v;
	}

	Color Target(Color c)
	{
		if (args["r"] is float) c.r = (float)args["r"];
		if (args["g"] is float) c.g = (float)args["g"];
		if (args["b"] is float) c.b = (float)args["b"];
		if (args["a"] is float) c.a = (float)args["a"];
		return c;
	}

	// The path starts where the object is and runs through the nodes at an even speed.
	void SetPath(Vector3[] nodes)
	{
		path = new Vector3[nodes.Length + 1];
		path[0] = from;
		Array.Copy(nodes, 0, path, 1, nodes.Length);
		lengths = new float[path.Length];
		for (int i = 1; i < path.Length; i++)
		{
			Vector3 d = path[i] - path[i - 1];
			lengths[i] = lengths[i - 1] + (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	Vector3 OnPath(float f)
	{
		if (f == 1f) return path[path.Length - 1];
		float d = f * lengths[lengths.Length - 1];
		int i = 1;
		while (i < path.Length - 1 && lengths[i] < d) i++;
		float span = lengths[i] - lengths[i - 1];
		return span <= 0f ? path[i] : Lerp(path[i - 1], path[i], (d - lengths[i - 1]) / span);
	}

	static bool SameArgs(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
			if (!b.ContainsKey(e.Key) || !Equals(e.Value, b[e.Key])) return false;
		return true;
	}

	static Vector3 Lerp(Vector3 a, Vector3 b, float f) { return f == 1f ? b : f == 0f ? a : a + (b - a) * f; }

	static Color Lerp(Color a, Color b, float f)
	{
		if (f == 1f) return b;
		if (f == 0f) return a;
		return new Color(a.r + (b.r - a.r) * f, a.g + (b.g - a.g) * f, a.b + (b.b - a.b) * f, a.a + (b.a - a.a) * f);
	}

	// q * v, written out so that only the quaternion's components are needed.
	static Vector3 Rotate(Quaternion q, Vector3 v)
	{
		float x = q.x * 2f, y = q.y * 2f, z = q.z * 2f;
		float xx = q.x * x, yy = q.y * y, zz = q.z * z, xy = q.x * y, xz = q.x * z, yz = q.y * z;
		float wx = q.w * x, wy = q.w * y, wz = q.w * z;
		return new Vector3(
			(1f - (yy + zz)) * v.x + (xy - wz) * v.y + (xz + wy) * v.z,
			(xy + wz) * v.x + (1f - (xx + zz)) * v.y + (yz - wx) * v.z,
			(xz - wy) * v.x + (yz + wx) * v.y + (1f - (xx + yy)) * v.z);
	}

	// The fraction of the way at time fraction t (0..1), shaped by the ease type.
	float Ease(float t)
	{
		const float Pi = (float)Math.PI;
		switch (easeType)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return -t * (t - 2f);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -2f * t * t + 4f * t - 1f;
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeInOutCubic:
				t *= 2f;
				if (t < 1f) return 0.5f * t * t * t;
				t -= 2f;
				return 0.5f * (t * t * t + 2f);
			case EaseType.easeInOutQuint:
				t *= 2f;
				if (t < 1f) return 0.5f * t * t * t * t * t;
				t -= 2f;
				return 0.5f * (t * t * t * t * t + 2f);
			case EaseType.easeInSine: return 1f - (float)Math.Cos(t * Pi / 2f);
			case EaseType.easeInExpo: return (float)Math.Pow(2, 10f * (t - 1f));
			case EaseType.easeOutExpo: return 1f - (float)Math.Pow(2, -10f * t);
			case EaseType.spring:
				// Swings past the target and back, the swing dying away by the end.
				return 1f - (float)Math.Cos(t * 3f * Pi) * (1f - t) * (1f - t);
			case EaseType.easeOutBack:
				t -= 1f;
				return t * t * (2.70158f * t + 1.70158f) + 1f;
			case EaseType.easeOutElastic:
				if (t <= 0f) return 0f;
				return (float)Math.Pow(2, -10f * t) * (float)Math.Sin((t - 0.075f) * 2f * Pi / 0.3f) + 1f;
			case EaseType.easeInOutElastic:
				if (t <= 0f) return 0f;
				t = 2f * t - 1f;
				float wave = (float)Math.Sin((t - 0.075f) * 2f * Pi / 0.3f);
				return t < 0f ? -0.5f * (float)Math.Pow(2, 10f * t) * wave : 0.5f * (float)Math.Pow(2, -10f * t) * wave + 1f;
			default: return t;
		}
	}
}
