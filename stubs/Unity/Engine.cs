// Unity engine stand-in: the host side. Engine runs Unity's frame loop over the scene that a registered
// builder made, dispatches messages by name, runs coroutines and timers, takes the host's one-frame input
// and logs each host-visible effect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Drives the scene from the host side: LoadScene destroys roots that are not kept, runs the
	/// registered builder with waking held off, then wakes the new roots. Each Step advances time,
	/// runs Start, FixedUpdate, physics, Update and animation, resumes coroutines by what they wait
	/// for, fires due timers, resumes end-of-frame coroutines, clears input and then performs any
	/// requested scene load. Messages are found by name through reflection and cached per type, and
	/// a returned IEnumerator becomes a coroutine. Reset comes first, then Register for each scene,
	/// then LoadScene.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<Timer> timers = new List<Timer> ();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static readonly List<string> sceneOrder = new List<string> ();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]> ();
		static string pendingScene;
		static bool building;
		internal static bool MakingAsset;

		public static readonly List<string> LogLines = new List<string> ();
		public static Action<string> OnLog;
		public static bool Quitted { get; private set; }
		public static int Frame { get; private set; }
		public static string PersistentDataPath = System.IO.Path.Combine (System.IO.Path.GetTempPath (), "unity-stand-in");

		class Timer { public float due; public bool realtime; public Action action; public MonoBehaviour owner; public string name; }

		public static void Log (string line)
		{
			LogLines.Add (line);
			OnLog?.Invoke (line);
		}

		/// <summary>Starts the engine afresh: no objects, time at zero, saved data read from dataPath.</summary>
		public static void Reset (string dataPath)
		{
			foreach (var go in objects.Where (g => g.transform.parent == null).ToList ()) go.DestroyNow ();
			objects.Clear (); coroutines.Clear (); timers.Clear (); builders.Clear (); sceneOrder.Clear ();
			LogLines.Clear ();
			pendingScene = null; Quitted = false; Frame = 0;
			PersistentDataPath = dataPath;
			Time.Reset ();
			Input.Reset ();
			Screen.width = 1136; Screen.height = 640;
			Application.Reset ();
			AudioListener.level = 1f;
			PlayerPrefs.Load ();
			Social.Reset ();
			Physics2D.Reset ();
			Garvevik.LobiManager.Reset ();
			AndroidJava.OmotenashiUnity.Reset ();
			AndroidJava.CyPushBridgeUnityPlugin.Reset ();
			AndroidJava.CyPushAPI.Reset ();
			AndroidJava.NativeHelper.Reset ();
		}

		public static void Register (string scene, Action build)
		{
			builders[scene] = build;
			if (!sceneOrder.Contains (scene)) sceneOrder.Add (scene);
		}
		public static int SceneIndex (string scene) { return sceneOrder.IndexOf (scene); }
		/// <summary>Every object in the scene, active or not, in creation order.</summary>
		public static IEnumerable<GameObject> AllObjects { get { return objects.ToList (); } }

		/// <summary>Builds an object that is not in the scene (a prefab): its scripts wake only in its clones.</summary>
		public static GameObject Prefab (Func<GameObject> build)
		{
			MakingAsset = true;
			try { return build (); } finally { MakingAsset = false; }
		}

		internal static void RequestLoad (string scene) { pendingScene = scene; }

		/// <summary>Loads a scene now: every object not kept is destroyed and the scene's builder runs. A scene with no
		/// builder is not in the build: it is refused and the current scene stays.</summary>
		public static void LoadScene (string scene)
		{
			pendingScene = null;
			if (!builders.ContainsKey (scene)) { Log ("scene not in the build: " + scene); return; }
			foreach (var go in objects.Where (g => g.transform.parent == null && !g.kept).ToList ()) go.DestroyNow ();
			Application.loadedLevelName = scene;
			Log ("scene loaded: " + scene);
			building = true;
			try { builders[scene] (); }
			finally { building = false; }
			foreach (var go in objects.Where (g => g.transform.parent == null && !g.kept).ToList ()) WakeTree (go);
			// Only behaviours whose root was kept across the load get OnLevelWasLoaded here,
			// whereas Unity also sends it to the objects of the newly loaded scene.
			foreach (var b in Behaviours ().Where (b => b.gameObject.transform.root.gameObject.kept))
				Send (b, "OnLevelWasLoaded", SceneIndex (scene), true);
		}

		/// <summary>Runs one frame of 1/60 s.</summary>
		public static void Step ()
		{
			Frame++;
			Time.Advance ();
			RunStarts ();
			if (Time.timeScale > 0f)
			{
				// Unlike Unity, which runs FixedUpdate zero or more times a frame on its own fixed
				// timestep, each Step runs it, the physics step and WaitForFixedUpdate coroutines
				// exactly once, and skips them only while timeScale is 0.
				foreach (var b in Behaviours ().ToList ()) if (Live (b)) Send (b, "FixedUpdate", null, false);
				Physics2D.Step (Time.deltaTime);
				RunCoroutines (w => w is WaitForFixedUpdate);
			}
			RunStarts ();
			foreach (var b in Behaviours ().ToList ()) if (Live (b)) Send (b, "Update", null, false);
			Animator.StepAll (Time.deltaTime);
			RunCoroutines (w => !(w is WaitForEndOfFrame || w is WaitForFixedUpdate));
			foreach (var t in timers.ToList ())
				if (t.due <= (t.realtime ? Time.realtimeSinceStartup : Time.time)) { timers.Remove (t); t.action (); }
			RunCoroutines (w => w is WaitForEndOfFrame);
			Input.Clear ();
			if (pendingScene != null) LoadScene (pendingScene);
		}

		public static void Run (int frames) { for (int i = 0; i < frames && !Quitted; i++) Step (); }

		static bool Live (MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && b.awoken; }

		static void RunStarts ()
		{
			foreach (var b in Behaviours ().ToList ())
				if (Live (b) && !b.started) { b.started = true; Send (b, "Start", null, false); }
		}

		internal static IEnumerable<Component> AllComponents () { return objects.ToList ().SelectMany (g => g.components.ToList ()).Where (c => !c.destroyed); }
		internal static IEnumerable<MonoBehaviour> Behaviours () { return AllComponents ().OfType<MonoBehaviour> (); }

		/// <summary>Sends a message to every behaviour in the scene, as the OS does with pause and focus.</summary>
		public static void Broadcast (string message, object value)
		{
			foreach (var b in Behaviours ().ToList ()) if (Live (b)) Send (b, message, value, true);
		}

		internal static void Quit ()
		{
			if (Quitted) return;
			Log ("quit");
			Broadcast ("OnApplicationQuit", null);
			PlayerPrefs.Save ();
			Quitted = true;
		}

		// ---- lifecycle ----
		internal static void Added (Component c)
		{
			if (c is MonoBehaviour b && !building && c.gameObject.activeInHierarchy) Wake (b);
		}

		static void Wake (MonoBehaviour b)
		{
			if (b.awoken || b.destroyed) return;
			b.awoken = true;
			Send (b, "Awake", null, false);
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send (b, "OnEnable", null, false);
		}

		static void WakeTree (GameObject root)
		{
			foreach (var t in root.transform.Subtree (false).ToList ())
				foreach (var b in t.gameObject.components.OfType<MonoBehaviour> ().ToList ())
					if (t.gameObject.activeInHierarchy) Wake (b);
		}

		internal static void ActivationChanged (GameObject go, bool nowActive)
		{
			if (building || go.asset) return;
			if (nowActive) { WakeTree (go); return; }
			foreach (var t in go.transform.Subtree (true).ToList ())
			{
				if (!t.gameObject.active && t != go.transform) continue;
				foreach (var b in t.gameObject.components.OfType<MonoBehaviour> ().ToList ())
				{
					StopCoroutines (b, c => true);
					if (b.awoken && b.enabled) Send (b, "OnDisable", null, false);
				}
			}
		}

		internal static void Removed (Component c)
		{
			if (!(c is MonoBehaviour b)) { c.destroyed = true; return; }
			if (b.awoken && !b.destroyed)
			{
				if (b.enabled && b.gameObject.activeInHierarchy) Send (b, "OnDisable", null, false);
				Send (b, "OnDestroy", null, false);
			}
			b.destroyed = true;
			StopCoroutines (b, x => true);
			CancelInvoke (b, null);
		}

		// ---- messages ----
		static MethodInfo[] Methods (Type type, string name)
		{
			if (methodCache.TryGetValue ((type, name), out var found)) return found;
			var list = new List<MethodInfo> ();
			for (Type t = type; t != null && t != typeof (object); t = t.BaseType)
				list.AddRange (t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where (m => m.Name == name && m.GetParameters ().Length <= 1 && !m.IsGenericMethodDefinition));
			return methodCache[(type, name)] = list.ToArray ();
		}

		/// <summary>Calls a method by name with 0 or 1 argument; a method that returns IEnumerator starts as a coroutine.</summary>
		internal static bool Send (MonoBehaviour b, string name, object arg, bool hasArg)
		{
			var ms = Methods (b.GetType (), name);
			if (ms.Length == 0) return false;
			var result = Invoke (b, ms, arg, hasArg);
			if (result is IEnumerator e && !b.destroyed) StartCoroutine (b, e).methodName = name;
			return true;
		}

		internal static object Call (MonoBehaviour b, string name, object arg, bool hasArg)
		{
			var ms = Methods (b.GetType (), name);
			if (ms.Length == 0) { Debug.LogError ("Coroutine '" + name + "' couldn't be started!"); return null; }
			return Invoke (b, ms, arg, hasArg);
		}

		static object Invoke (MonoBehaviour b, MethodInfo[] ms, object arg, bool hasArg)
		{
			MethodInfo m = hasArg ? ms.FirstOrDefault (x => x.GetParameters ().Length == 1 && Fits (x.GetParameters ()[0].ParameterType, arg)) : null;
			m = m ?? ms.FirstOrDefault (x => x.GetParameters ().Length == 0) ?? ms.FirstOrDefault (x => x.GetParameters ().Length == 1);
			object[] args = null;
			if (m.GetParameters ().Length == 1)
			{
				var p = m.GetParameters ()[0];
				object v = hasArg ? arg : (p.HasDefaultValue ? p.DefaultValue : null);
				if (v != null && !p.ParameterType.IsInstanceOfType (v) && v is IConvertible) v = Convert.ChangeType (v, p.ParameterType);
				if (v == null && p.ParameterType.IsValueType) v = Activator.CreateInstance (p.ParameterType);
				args = new[] { v };
			}
			try { return m.Invoke (b, args); }
			catch (TargetInvocationException ex) { Debug.LogException (ex.InnerException); return null; }
		}

		static bool Fits (Type t, object arg)
		{
			if (arg == null) return !t.IsValueType;
			return t.IsInstanceOfType (arg) || (arg is IConvertible && t.IsPrimitive);
		}

		/// <summary>Sends a message to every behaviour on an object, enabled or not (collisions, animation events, mouse
		/// events); false when none has the method.</summary>
		public static bool SendToObject (GameObject go, string name, object arg)
		{
			bool any = false;
			foreach (var b in go.components.OfType<MonoBehaviour> ().ToList ())
				if (!b.destroyed && b.awoken && go.activeInHierarchy) any |= Send (b, name, arg, arg != null);
			return any;
		}

		// ---- coroutines and timers ----
		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, root = routine };
			c.stack.Push (routine);
			if (!owner.gameObject.activeInHierarchy) { Debug.LogError ("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!"); c.done = true; return c; }
			coroutines.Add (c);
			Advance (c);
			return c;
		}

		static void Advance (Coroutine c)
		{
			c.lastFrame = Frame;
			while (c.stack.Count > 0 && !c.done)
			{
				var top = c.stack.Peek ();
				bool more;
				try { more = top.MoveNext (); }
				catch (Exception ex) { Debug.LogException (ex); more = false; c.stack.Clear (); break; }
				if (c.done) return;
				if (!more) { c.stack.Pop (); continue; }
				object cur = top.Current;
				if (cur is IEnumerator nested && !(cur is WWW)) { c.stack.Push (nested); continue; }
				c.waiting = cur;
				if (cur is WaitForSeconds w) c.wakeTime = Time.time + w.seconds;
				return;
			}
			c.done = true;
			coroutines.Remove (c);
		}

		static bool Ready (Coroutine c)
		{
			switch (c.waiting)
			{
				case WaitForSeconds _: return Time.time >= c.wakeTime;
				case Coroutine other: return other.done;
				case WWW www: return www.isDone || www.WaitFrame ();
				case AsyncOperation op: return op.isDone;
				default: return true;
			}
		}

		static void RunCoroutines (Func<object, bool> phase)
		{
			foreach (var c in coroutines.ToList ())
			{
				if (c.done || c.lastFrame == Frame && !(c.waiting is WaitForEndOfFrame) && !(c.waiting is WaitForFixedUpdate)) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove (c); continue; }
				if (phase (c.waiting) && Ready (c)) Advance (c);
			}
		}

		internal static void StopCoroutines (MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (var c in coroutines.Where (c => c.owner == (object)owner && which (c)).ToList ()) { c.done = true; coroutines.Remove (c); }
		}

		internal static void Schedule (float delay, bool realtime, Action action, MonoBehaviour owner = null, string name = null)
		{
			timers.Add (new Timer { due = (realtime ? Time.realtimeSinceStartup : Time.time) + delay, realtime = realtime, action = action, owner = owner, name = name });
		}
		internal static void CancelInvoke (MonoBehaviour owner, string name) { timers.RemoveAll (t => t.owner == (object)owner && (name == null || t.name == name)); }
		internal static bool IsInvoking (MonoBehaviour owner, string name) { return timers.Any (t => t.owner == (object)owner && t.name == name); }

		// ---- Instantiate ----
		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// Anything that is neither a GameObject nor a Component comes back as the very same
			// object, whereas Unity's Instantiate makes a new copy of it, as it does for a
			// material or a ScriptableObject.
			if (src == null) return original;
			var map = new Dictionary<object, object> ();
			building = true;
			GameObject copy;
			try
			{
				copy = CopyTree (src, null, map);
				copy.name = src.name + "(Clone)";
				copy.active = src.active || src.asset;
				foreach (var c in map.Values.OfType<Component> ()) Remap (c, map);
			}
			finally { building = false; }
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (copy.activeInHierarchy) WakeTree (copy);
			return (Object)map[original];
		}

		static GameObject CopyTree (GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject (src.name) { tag = src.tag, layer = src.layer, active = src.active };
			map[src] = go;
			var t = go.transform;
			map[src.transform] = t;
			if (parent != null) { t.parentTransform = parent; parent.children.Add (t); }
			t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
			foreach (var c in src.components.Skip (1))
			{
				var cc = c.ShallowCopy ();
				cc.gameObject = go;
				if (cc is MonoBehaviour b) { b.awoken = false; b.started = false; }
				go.components.Add (cc);
				map[c] = cc;
			}
			foreach (var child in src.transform.children) CopyTree (child.gameObject, t, map);
			return go;
		}

		static void Remap (Component c, Dictionary<object, object> map)
		{
			c.AfterCopy ();
			for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType)
				foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only fields that directly hold a copied object or component are redirected
					// to the copy. A list or array field is not looked into, so references inside
					// it still point at the source hierarchy, whereas Unity also remaps such
					// references inside serialized lists and arrays.
					if (f.Name == "go" || f.FieldType.IsValueType) continue;
					var v = f.GetValue (c);
					if (v != null && map.TryGetValue (v, out var nv)) f.SetValue (c, nv);
				}
		}
	}
}
