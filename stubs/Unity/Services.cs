// Unity engine stand-in: time, input, application and scenes, screen and camera, logging, resources,
// rendering and sound placeholders, the animator, saved data, the local social sign-in, WWW and the
// Android Java bridge.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		internal static void Reset () { time = deltaTime = realtimeSinceStartup = 0f; frameCount = 0; timeScale = 1f; }
		/// <summary>
		/// Each frame adds the fixed Engine.FrameTime to realtimeSinceStartup, and FrameTime times
		/// timeScale to time. Unity instead measures each frame's real duration.
		/// </summary>
		internal static void Advance ()
		{
			frameCount++;
			realtimeSinceStartup += Engine.FrameTime;
			deltaTime = Engine.FrameTime * timeScale;
			time += deltaTime;
		}
	}

	public enum KeyCode { None, Escape, X, Z }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static readonly List<Touch> touches = new List<Touch> ();
		static bool mouseDown;
		static int tapFrames; // frames the finger of the last tap is still reported after this one
		public static Vector3 mousePosition { get; private set; }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key); }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		internal static void Reset () { tapFrames = 0; Clear (); }
		internal static void Clear ()
		{
			keys.Clear (); touches.Clear (); mouseDown = false;
			if (tapFrames > 0) touches.Add (new Touch { position = mousePosition, phase = --tapFrames > 0 ? TouchPhase.Stationary : TouchPhase.Ended });
		}

		// The host's input; each lasts for the next frame. A tap's finger stays down for `frames` frames and lifts on the frame after.
		public static void PressKey (KeyCode key) { keys.Add (key); }
		public static void Tap (Vector2 position, int frames = 1)
		{
			mouseDown = true;
			mousePosition = position;
			tapFrames = frames;
			touches.Add (new Touch { position = position, phase = TouchPhase.Began });
		}
		public static void Swipe (Vector2 position, float deltaY)
		{
			touches.Add (new Touch { position = position, deltaPosition = new Vector2 (0f, deltaY), phase = TouchPhase.Moved });
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get { return Engine.SceneIndex (loadedLevelName); } }
		public static string version = "1.0.0";
		/// <summary>
		/// In this stub this is a settable field that reads LAN until changed. In Unity it is a
		/// read-only property reporting the device's connection.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string persistentDataPath { get { return Engine.PersistentDataPath; } }
		internal static void Reset () { loadedLevelName = null; internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }

		public static void LoadLevel (string name) { Engine.RequestLoad (name); }
		public static AsyncOperation LoadLevelAsync (string name) { return new AsyncOperation (name); }
		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL (string url) { Engine.Log ("open url: " + url); }
		public static void Quit () { Engine.Quit (); }
	}

	public class AsyncOperation : YieldInstruction
	{
		readonly string scene;
		bool allow = true, requested;
		internal AsyncOperation (string scene)
		{
			this.scene = scene;
			Engine.Schedule (0f, true, Activate);
		}
		void Activate ()
		{
			if (!allow || requested) return;
			requested = true;
			Engine.RequestLoad (scene);
		}
		public bool allowSceneActivation { get { return allow; } set { allow = value; if (value) Activate (); } }
		public float progress { get { return requested ? 1f : 0.9f; } }
		public bool isDone { get { return requested; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes that a host can change. In Unity these are read-only and report the actual
		/// screen.
		/// </summary>
		public static int width = 1136, height = 640;
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public static Camera main { get { return Engine.AllComponents ().OfType<Camera> ().FirstOrDefault (c => c.enabled && c.gameObject.activeInHierarchy && c.tag == "MainCamera"); } }
		/// <summary>
		/// Maps as an unrotated orthographic camera would, whatever this camera's rotation or
		/// projection, unlike Unity, which uses both. For example, the screen centre (568, 320)
		/// gives the camera's own x and y.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3 (c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect, c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Always true in this stub; in Unity it depends on the build.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }
		public static void Log (object message) { Engine.Log ("log: " + message); }
		public static void LogWarning (object message) { Engine.Log ("warning: " + message); }
		public static void LogError (object message) { Engine.Log ("error: " + message); }
		public static void LogException (Exception e) { Engine.Log ("exception: " + e); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object> ();
		/// <summary>Art and sound are not in the project: a blank placeholder named by its path.</summary>
		public static T Load<T> (string path) where T : Object, new ()
		{
			string key = typeof (T).Name + ":" + path;
			if (!loaded.TryGetValue (key, out var o)) loaded[key] = o = new T { name = path };
			return (T)o;
		}
		/// <summary>
		/// Always loads a Sprite, unlike Unity, which loads whatever asset is at the path.
		/// </summary>
		public static Object Load (string path) { return Load<Sprite> (path); }
	}

	public class Sprite : Object
	{
		public Vector2 pivot;
	}
	public class AudioClip : Object { }
	public class Material : Object
	{
		public Vector2 mainTextureScale = new Vector2 (1f, 1f);
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material { name = name }); } set { mat = value; } }
		internal override void AfterCopy () { if (mat != null) mat = new Material { mainTextureScale = mat.mainTextureScale, color = mat.color }; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
	}

	public struct AnimatorStateInfo
	{
		internal int hash;
		public bool IsName (string name) { return Animator.StringToHash (name) == hash; }
		public int shortNameHash { get { return hash; } }
		public int nameHash { get { return hash; } }
		public float normalizedTime;
	}

	public class Animator : Behaviour
	{
		class Clip { public float length; public List<(float time, string message)> events = new List<(float, string)> (); }
		Dictionary<int, Clip> clips = new Dictionary<int, Clip> ();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		int state;
		float stateTime;
		public string defaultState;

		static readonly Dictionary<int, string> names = new Dictionary<int, string> ();
		public static int StringToHash (string name)
		{
			int hash = name == null ? 0 : name.Aggregate (5381, (h, ch) => unchecked(h * 33 + ch));
			if (name != null) names[hash] = name;
			return hash;
		}
		/// <summary>Host: the playing state's name and the bools that are true, as the Animator window shows them.</summary>
		public string StateName { get { return State == 0 ? "none" : names.TryGetValue (State, out var n) ? n : State.ToString (CultureInfo.InvariantCulture); } }
		public IEnumerable<string> TrueBools { get { return bools.Where (b => b.Value).Select (b => b.Key); } }

		/// <summary>Host: gives a state its clip length and its animation events (time in seconds, message).</summary>
		public void AddClip (string stateName, float length, params (float time, string message)[] events)
		{
			clips[StringToHash (stateName)] = new Clip { length = length, events = events.ToList () };
		}

		public void Play (int stateNameHash) { Play (stateNameHash, -1, 0f); }
		public void Play (string stateName) { Play (StringToHash (stateName)); }
		public void Play (int stateNameHash, int layer, float normalizedTime)
		{
			state = stateNameHash;
			stateTime = clips.TryGetValue (state, out var c) ? normalizedTime * c.length : 0f;
		}
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out var v) && v; }
		/// <summary>The playing state: the default state until something is played.</summary>
		int State { get { if (state == 0 && defaultState != null) state = StringToHash (defaultState); return state; } }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer)
		{
			float length = clips.TryGetValue (State, out var c) && c.length > 0f ? c.length : 1f;
			return new AnimatorStateInfo { hash = state, normalizedTime = stateTime / length };
		}
		internal override void AfterCopy () { clips = new Dictionary<int, Clip> (clips); }

		internal static void StepAll (float dt)
		{
			foreach (var a in Engine.AllComponents ().OfType<Animator> ().ToList ())
			{
				if (!a.enabled || !a.gameObject.activeInHierarchy || !a.clips.TryGetValue (a.State, out var clip)) continue;
				int playing = a.state;
				float before = a.stateTime;
				a.stateTime += dt;
				foreach (var e in clip.events.ToList ())
					if (e.time >= before && e.time < a.stateTime && a.state == playing && !a.destroyed)
					{
						if (before == 0f && e.time == 0f) continue;
						Engine.SendToObject (a.gameObject, e.message, null);
					}
			}
		}
	}

	public static class AudioListener
	{
		internal static float level = 1f;
		public static float volume
		{
			get { return level; }
			set { if (level != value) Engine.Log (string.Format (CultureInfo.InvariantCulture, "audio listener volume: {0}", value)); level = value; }
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play ()
		{
			isPlaying = true;
			Engine.Log (string.Format (CultureInfo.InvariantCulture, "audio play: {0} volume {1} loop {2}", clip?.name, volume, loop));
		}
		public void Stop ()
		{
			if (!isPlaying) return;
			isPlaying = false;
			Engine.Log ("audio stop: " + clip?.name);
		}
		public void PlayOneShot (AudioClip shot, float volumeScale)
		{
			Engine.Log (string.Format (CultureInfo.InvariantCulture, "audio play: {0} volume {1} loop False", shot?.name, volume * volumeScale));
		}
	}

	/// <summary>Saved data: a dictionary, written to a file under persistentDataPath on Save and on quit.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();
		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Load ()
		{
			values.Clear ();
			if (!File.Exists (FilePath)) return;
			foreach (var line in File.ReadAllLines (FilePath))
			{
				int tab = line.IndexOf ('\t');
				if (tab > 0) values[Uri.UnescapeDataString (line.Substring (0, tab))] = Uri.UnescapeDataString (line.Substring (tab + 1));
			}
		}
		public static void Save ()
		{
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllLines (FilePath, values.Select (kv => Uri.EscapeDataString (kv.Key) + "\t" + Uri.EscapeDataString (kv.Value)));
		}
		public static IEnumerable<KeyValuePair<string, string>> All { get { return values.OrderBy (kv => kv.Key, StringComparer.Ordinal); } }

		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void DeleteKey (string key) { values.Remove (key); }
		public static void DeleteAll () { values.Clear (); }
		/// <summary>
		/// Any stored text that parses as an int is read here, and GetString returns an int's
		/// digits. Unity keeps each key's type apart and returns the default for a different type.
		/// </summary>
		public static int GetInt (string key, int defaultValue = 0) { return values.TryGetValue (key, out var v) && int.TryParse (v, out var i) ? i : defaultValue; }
		public static void SetInt (string key, int value) { values[key] = value.ToString (CultureInfo.InvariantCulture); }
		public static string GetString (string key, string defaultValue = "") { return values.TryGetValue (key, out var v) ? v : defaultValue; }
		public static void SetString (string key, string value) { values[key] = value; }
	}

	/// <summary>Stand-in of Google Play Games behind Social: a local sign-in that succeeds, progress and scores logged.</summary>
	public static class Social
	{
		public class LocalUser
		{
			public bool authenticated { get; internal set; }
			public void Authenticate (Action<bool> callback)
			{
				// Sign-in always succeeds at once, with the callback called before returning.
				authenticated = true;
				Engine.Log ("social: signed in");
				callback?.Invoke (true);
			}
		}
		public static LocalUser localUser { get; private set; } = new LocalUser ();
		public static readonly Dictionary<string, double> Progress = new Dictionary<string, double> ();
		public static readonly Dictionary<string, long> Scores = new Dictionary<string, long> ();
		internal static void Reset () { localUser = new LocalUser (); Progress.Clear (); Scores.Clear (); }

		/// <summary>Signed out, the service refuses a report: nothing is recorded and the callback gets false.</summary>
		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			string report = string.Format (CultureInfo.InvariantCulture, "progress: {0} {1}", achievementID, progress);
			if (Refused (report, callback)) return;
			Progress[achievementID] = progress;
			Engine.Log ("social " + report);
			callback?.Invoke (true);
		}
		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			if (Refused ("score: " + board + " " + score, callback)) return;
			Scores[board] = score;
			Engine.Log ("social score: " + board + " " + score);
			callback?.Invoke (true);
		}
		static bool Refused (string report, Action<bool> callback)
		{
			if (localUser.authenticated) return false;
			Engine.Log ("social refused, signed out: " + report);
			callback?.Invoke (false);
			return true;
		}
		public static void ShowAchievementsUI () { Engine.Log ("social: achievements shown"); }
		public static void ShowLeaderboardUI () { Engine.Log ("social: leaderboard shown"); }
	}

	public static class SystemInfo
	{
		public static string deviceModel = "Stand-in Phone";
		public static string operatingSystem = "Android OS 6.0.1 / API-23";
	}

	/// <summary>Real HTTP through System.Net.Http; a coroutine waits on it.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		readonly Task task;
		public string url { get; private set; }
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		/// <summary>A frame takes real time: a frame that waits on this request lasts up to 1/60 s for its reply.</summary>
		internal bool WaitFrame () { return task.Wait (TimeSpan.FromSeconds (Engine.FrameTime)); }

		public WWW (string url) : this (url, (byte[])null) { }
		public WWW (string url, WWWForm form) : this (url, form.data) { }
		WWW (string url, byte[] post)
		{
			this.url = url;
			task = Fetch (post);
		}
		async Task Fetch (byte[] post)
		{
			try
			{
				HttpResponseMessage res;
				if (post == null) res = await client.GetAsync (url).ConfigureAwait (false);
				else
				{
					var content = new ByteArrayContent (post);
					content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue ("application/x-www-form-urlencoded");
					res = await client.PostAsync (url, content).ConfigureAwait (false);
				}
				text = await res.Content.ReadAsStringAsync ().ConfigureAwait (false);
				if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
			}
			catch (Exception)
			{
				text = "";
				error = "Cannot connect to destination host";
			}
		}
		public static string EscapeURL (string s) { return System.Net.WebUtility.UrlEncode (s); }
	}

	public class WWWForm
	{
		readonly List<string> fields = new List<string> ();
		public void AddField (string name, string value) { fields.Add (WWW.EscapeURL (name) + "=" + WWW.EscapeURL (value)); }
		internal byte[] data { get { return System.Text.Encoding.UTF8.GetBytes (string.Join ("&", fields)); } }
	}

	public static class GUI
	{
		internal static readonly List<string> labels = new List<string> ();
		static string clicked;
		/// <summary>Host: clicks the OnGUI button with this label during the next OnGUI pass.</summary>
		public static bool Click (string label)
		{
			clicked = label;
			Engine.Broadcast ("OnGUI", null);
			bool hit = clicked == null;
			clicked = null;
			return hit;
		}
		public static bool Button (Rect position, string text)
		{
			// The position is ignored, and only a host Click with the same label presses the
			// button, unlike Unity, where the mouse must hit the rect. The first matching button
			// clears the pending click, so a second button with that label in the same pass stays
			// up.
			if (clicked != text) return false;
			clicked = null;
			return true;
		}
	}

	/// <summary>Marks a class of stubs/Unity as the stand-in of an Android Java class, by its Java name.</summary>
	[AttributeUsage (AttributeTargets.Class)]
	public class JavaClass : Attribute
	{
		public string name;
		public JavaClass (string name) { this.name = name; }
	}

	/// <summary>A call goes to the stand-in of that Java class: static methods for CallStatic, instance methods for Call.</summary>
	public class AndroidJavaObject : IDisposable
	{
		internal string className;
		internal Type type;
		internal object instance;

		public AndroidJavaObject (string className, params object[] args)
		{
			Bind (className);
			Engine.Log ("java: new " + className + "(" + Join (args) + ")");
			if (type != null) instance = Activator.CreateInstance (type, args);
		}
		internal AndroidJavaObject () { }

		protected void Bind (string name)
		{
			className = name;
			type = typeof (JavaClass).Assembly.GetTypes ().FirstOrDefault (t => t.GetCustomAttribute<JavaClass> ()?.name == name);
			if (type == null) Engine.Log ("java: unknown class " + name);
		}

		static string Join (object[] args) { return string.Join (", ", (args ?? new object[0]).Select (a => a is string s ? "\"" + s + "\"" : a is AndroidJavaObject j ? j.className : System.Convert.ToString (a, CultureInfo.InvariantCulture))); }

		object Dispatch (bool isStatic, string method, object[] args)
		{
			Engine.Log ("java: " + className + "." + method + "(" + Join (args) + ")");
			if (type == null) return null;
			var m = type.GetMethods (BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance))
				.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == (args ?? new object[0]).Length);
			// A missing class or method is only logged and gives null, or default for Call<T>,
			// where Unity throws an AndroidJavaException. Methods are matched by name and argument
			// count only.
			if (m == null) { Engine.Log ("java: unknown method " + className + "." + method); return null; }
			return m.Invoke (isStatic ? null : instance, args);
		}
		static T Wrap<T> (object o)
		{
			if (o == null) return default (T);
			if (typeof (T) == typeof (AndroidJavaObject) && !(o is AndroidJavaObject))
			{
				var attr = o.GetType ().GetCustomAttribute<JavaClass> ();
				return (T)(object)new AndroidJavaObject { className = attr?.name ?? o.GetType ().Name, type = o.GetType (), instance = o };
			}
			return (T)o;
		}

		public void Call (string methodName, params object[] args) { Dispatch (false, methodName, args); }
		public T Call<T> (string methodName, params object[] args) { return Wrap<T> (Dispatch (false, methodName, args)); }
		public void CallStatic (string methodName, params object[] args) { Dispatch (true, methodName, args); }
		public T CallStatic<T> (string methodName, params object[] args) { return Wrap<T> (Dispatch (true, methodName, args)); }
		public T GetStatic<T> (string fieldName)
		{
			var f = type?.GetField (fieldName, BindingFlags.Public | BindingFlags.Static);
			return Wrap<T> (f?.GetValue (null));
		}
		public void Dispose () { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) { Bind (className); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName) { Engine.RequestLoad (sceneName); }
	}
}
