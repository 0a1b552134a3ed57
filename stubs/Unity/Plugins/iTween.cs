// Stand-in for iTween, the tweening plug-in the scripts call: Hash, MoveTo, MoveBy, ScaleTo, RotateTo, FadeTo,
// StopByName, EaseType, LoopType. A tween is a component on its target that, after "delay", changes it over
// "time" (linear easing), then sends "oncomplete" with "oncompleteparams" to "oncompletetarget" and removes itself.
// A fade acts on a renderer's material colour (a sprite's own colour is multiplied by it) and on a UI graphic's colour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unlike iTween, whose default ease is easeOutExpo, every tween here runs linearly whatever
/// "easetype" says. Launch sets up the component, Begin takes the start values once any delay has
/// run out, and Update then moves the tween forward each frame through Apply until it finishes.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInCubic, easeOutBounce }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, MoveBy, Scale, Rotate, Fade }

	class Fade { public Func<Color> get; public Action<Color> set; public float from; }

	Kind kind;
	Hashtable args;
	string tweenName;
	float delay, time, elapsed, alpha;
	bool begun, forward = true, local, realtime;
	LoopType loopType;
	Vector3 from, to;
	List<Fade> fades;

	public static Hashtable Hash (params object[] args)
	{
		var h = new Hashtable ();
		// With an odd count, the last key and its missing value are dropped here, unlike iTween,
		// which logs an error and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Move); }
	public static void MoveBy (GameObject target, Hashtable args) { Launch (target, args, Kind.MoveBy); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Scale); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Rotate); }
	public static void FadeTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Fade); }
	public static void FadeTo (GameObject target, float alpha, float time) { FadeTo (target, Hash ("alpha", alpha, "time", time)); }

	/// <summary>Stops the tweens of that name on the target, without their oncomplete.</summary>
	public static void StopByName (GameObject target, string name)
	{
		if (target == null) return;
		foreach (var t in Tweens (target))
			if (t.tweenName == name) Destroy (t);
	}

	static void Launch (GameObject target, Hashtable args, Kind kind)
	{
		if (target == null) return;
		var h = new Hashtable ();
		foreach (DictionaryEntry e in args) h[e.Key.ToString ().ToLowerInvariant ()] = e.Value;
		var tw = target.AddComponent<iTween> ();
		tw.kind = kind;
		tw.args = h;
		tw.tweenName = h["name"] as string;
		tw.delay = Float (h["delay"], 0f);
		tw.time = Float (h["time"], 1f);
		tw.local = Bool (h["islocal"]);
		tw.realtime = Bool (h["ignoretimescale"]);
		object lt = h["looptype"];
		tw.loopType = lt is LoopType l ? l : lt != null ? (LoopType)Enum.Parse (typeof (LoopType), lt.ToString (), true) : LoopType.none;
		if (tw.delay <= 0f) tw.Begin ();
	}

	static float Float (object v, float otherwise) { return v == null ? otherwise : Convert.ToSingle (v, CultureInfo.InvariantCulture); }
	static bool Bool (object v) { return v != null && Convert.ToBoolean (v, CultureInfo.InvariantCulture); }

	static List<iTween> Tweens (GameObject go)
	{
		var list = new List<iTween> ();
		foreach (var c in go.components)
			if (c is iTween t && !t.destroyed) list.Add (t);
		return list;
	}

	/// <summary>Takes the starting values; a newer tween of the same kind replaces a running one, as in iTween.</summary>
	void Begin ()
	{
		begun = true;
		foreach (var t in Tweens (gameObject))
			if (t != this && t.begun && t.kind == kind) Destroy (t);
		Transform tr = transform;
		switch (kind)
		{
		case Kind.Move:
		case Kind.MoveBy:
			from = local ? tr.localPosition : tr.position;
			if (kind == Kind.Move) to = Axes (Vec (args["position"], from, t => local ? t.localPosition : t.position), false);
			else to = Axes (from + Vec (args["amount"], Vector3.zero, null), true);
			break;
		case Kind.Scale:
			from = tr.localScale;
			to = Axes (Vec (args["scale"], from, t => t.localScale), false);
			break;
		case Kind.Rotate:
			from = local ? tr.localEulerAngles : tr.eulerAngles;
			to = Axes (Vec (args["rotation"], from, t => local ? t.localEulerAngles : t.eulerAngles), false);
			to = new Vector3 (from.x + Turn (from.x, to.x), from.y + Turn (from.y, to.y), from.z + Turn (from.z, to.z));
			break;
		case Kind.Fade:
			alpha = Float (args["alpha"], 0f);
			fades = new List<Fade> ();
			foreach (var r in tr.GetComponentsInChildren<Renderer> (true))
				fades.Add (new Fade { get = () => r.material.color, set = c => r.material.color = c });
			foreach (var g in tr.GetComponentsInChildren<Graphic> (true))
				fades.Add (new Fade { get = () => g.color, set = c => g.color = c });
			foreach (var f in fades) f.from = f.get ().a;
			break;
		}
		if (time <= 0f) Apply (1f);
	}

	static Vector3 Vec (object v, Vector3 otherwise, Func<Transform, Vector3> of)
	{
		if (v is Vector3 p) return p;
		if (v is Vector2 q) return q;
		if (v is Transform t && of != null) return of (t);
		return otherwise;
	}

	/// <summary>The "x", "y", "z" keys: absolute values, or amounts added to the vector.</summary>
	Vector3 Axes (Vector3 v, bool relative)
	{
		object x = args["x"], y = args["y"], z = args["z"];
		if (x != null) v.x = (relative ? v.x : 0f) + Float (x, 0f);
		if (y != null) v.y = (relative ? v.y : 0f) + Float (y, 0f);
		if (z != null) v.z = (relative ? v.z : 0f) + Float (z, 0f);
		return v;
	}

	static float Turn (float a, float b)
	{
		float d = (b - a) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	void Apply (float p)
	{
		Vector3 v = from + (to - from) * p;
		Transform tr = transform;
		switch (kind)
		{
		case Kind.Move:
		case Kind.MoveBy:
			if (local) tr.localPosition = v; else tr.position = v;
			break;
		case Kind.Scale:
			tr.localScale = v;
			break;
		case Kind.Rotate:
			if (local) tr.localEulerAngles = v; else tr.eulerAngles = v;
			break;
		case Kind.Fade:
			foreach (var f in fades)
			{
				Color c = f.get ();
				c.a = f.from + (alpha - f.from) * p;
				f.set (c);
			}
			break;
		}
	}

	void Update ()
	{
		float dt = realtime ? Engine.FrameTime : Time.deltaTime;
		if (!begun)
		{
			delay -= dt;
			if (delay > 0.0001f) return;
			Begin ();
			if (time > 0f) return;
		}
		elapsed += dt;
		float t = time <= 0f || elapsed >= time - 0.0001f ? 1f : elapsed / time;
		Apply (forward ? t : 1f - t);
		if (t < 1f) return;
		if (loopType != LoopType.none && time > 0f)
		{
			elapsed = 0f;
			if (loopType == LoopType.pingPong) forward = !forward;
			return;
		}
		Destroy (this);
		string message = args["oncomplete"] as string;
		if (message == null) return;
		object target = args["oncompletetarget"];
		GameObject go = target as GameObject ?? (target as Component)?.gameObject ?? (target == null ? gameObject : null);
		if (go != null) go.SendMessage (message, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
	}
}
