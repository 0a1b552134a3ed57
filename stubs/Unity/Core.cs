// Unity engine stand-in: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform and coroutines,
// with Unity's meaning. The frame loop that drives them is Engine (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		int id = ++nextId;
		internal bool destroyed;
		public string name;

		public int GetInstanceID () { return id; }
		internal Component ShallowCopy () { var c = (Component)MemberwiseClone (); c.id = ++nextId; c.destroyed = false; return c; }
		public override string ToString () { return name; }
		public override bool Equals (object o) { return ReferenceEquals (this, o) || (o == null && destroyed); }
		public override int GetHashCode () { return id; }

		public static bool operator == (Object a, Object b)
		{
			bool an = ReferenceEquals (a, null) || a.destroyed, bn = ReferenceEquals (b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !(o == null); }

		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t)
		{
			if (obj == null) return;
			if (t > 0f) { Engine.Schedule (t, false, () => Destroy (obj)); return; }
			// Destruction happens at once, so the object compares equal to null on the very next
			// line; Unity defers destruction until after the current frame's Update.
			if (obj is GameObject go) go.DestroyNow ();
			else if (obj is Component c && !(c is Transform)) c.gameObject.RemoveComponent (c);
			else obj.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// A child object's root is marked instead; Unity applies DontDestroyOnLoad only to
			// root objects and warns for others.
			if (go != null) go.transform.root.gameObject.kept = true;
		}

		public static Object Instantiate (Object original) { return Engine.Clone (original, null, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Engine.Clone (original, position, rotation); }
		public static T Instantiate<T> (T original) where T : Object { return (T)Engine.Clone (original, null, null); }

		public static Object FindObjectOfType (Type type) { return Engine.AllComponents ().FirstOrDefault (c => type.IsInstanceOfType (c) && c.gameObject.activeInHierarchy); }
		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, kept, asset;
		public string tag = "Untagged";
		public int layer;

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			components.Add (new Transform { gameObject = this });
			asset = Engine.MakingAsset;
			if (!asset) Engine.objects.Add (this);
		}
		public GameObject (string name, params Type[] types) : this (name)
		{
			foreach (var t in types) AddComponent (t);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return !destroyed && !asset && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool CompareTag (string t) { return tag == t; }

		public void SetActive (bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActivationChanged (this, !was);
		}

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (r.type) == null) AddComponent (r.type);
			Engine.Added (c);
			return c;
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		internal void RemoveComponent (Component c)
		{
			if (!components.Remove (c)) return;
			Engine.Removed (c);
		}

		public Component GetComponent (Type type) { return components.FirstOrDefault (c => type.IsInstanceOfType (c) && !c.destroyed); }
		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type && !c.destroyed); }
		public T GetComponentInChildren<T> () { return transform.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return transform.GetComponentsInChildren<T> (); }
		public T GetComponentInParent<T> () { return transform.GetComponentInParent<T> (); }

		public void SendMessage (string methodName) { SendMessage (methodName, null, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage (string methodName, object value) { SendMessage (methodName, value, SendMessageOptions.RequireReceiver, true); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { SendMessage (methodName, value, options, true); }
		void SendMessage (string methodName, object value, SendMessageOptions options, bool hasArg)
		{
			bool any = false;
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ())
				any |= Engine.Send (b, methodName, value, hasArg);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string path)
		{
			string[] parts = path.Trim ('/').Split ('/');
			foreach (var go in Engine.objects.ToList ())
			{
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				int i = parts.Length - 1;
				while (i > 0 && t.parent != null && t.parent.name == parts[i - 1]) { t = t.parent; i--; }
				if (i == 0 && (!path.StartsWith ("/") || t.parent == null)) return go;
			}
			return null;
		}
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }
		/// <summary>
		/// Any tag with no match gives null here; Unity throws instead when the tag is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy); }

		internal void DestroyNow ()
		{
			if (destroyed) return;
			foreach (Transform child in transform.children.ToList ()) child.gameObject.DestroyNow ();
			if (activeInHierarchy) Engine.ActivationChanged (this, false);
			active = false;
			foreach (var c in components.ToList ()) Engine.Removed (c);
			if (transform.parent != null) transform.parent.children.Remove (transform);
			destroyed = true;
			Engine.objects.Remove (this);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent (Type type) { this.type = type; }
	}
	[AttributeUsage (AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Field)] public class HideInInspector : Attribute { }

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } internal set { go = value; name = value.name; } }
		public Transform transform { get { return go.transform; } }
		internal virtual void AfterCopy () { }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag (string t) { return go.tag == t; }
		public Component GetComponent (Type type) { return go.GetComponent (type); }
		public T GetComponent<T> () { return go.GetComponent<T> (); }
		public Component GetComponent (string type) { return go.GetComponent (type); }
		public T GetComponentInChildren<T> () { return transform.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return transform.GetComponentsInChildren<T> (); }
		public T GetComponentInParent<T> () { return transform.GetComponentInParent<T> (); }
		public void SendMessage (string methodName) { go.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { go.SendMessage (methodName, value); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour b && go != null && go.activeInHierarchy && b.awoken)
					Engine.Send (b, value ? "OnEnable" : "OnDisable", null, false);
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }
		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null, false); }
		public Coroutine StartCoroutine (string methodName, object value) { return StartCoroutine (methodName, value, true); }
		Coroutine StartCoroutine (string methodName, object value, bool hasArg)
		{
			var routine = Engine.Call (this, methodName, value, hasArg) as IEnumerator;
			if (routine == null) return null;
			var c = Engine.StartCoroutine (this, routine);
			c.methodName = methodName;
			return c;
		}
		public void StopCoroutine (string methodName) { Engine.StopCoroutines (this, c => c.methodName == methodName); }
		public void StopCoroutine (IEnumerator routine) { Engine.StopCoroutines (this, c => c.root == routine); }
		public void StopCoroutine (Coroutine routine) { Engine.StopCoroutines (this, c => c == routine); }
		public void StopAllCoroutines () { Engine.StopCoroutines (this, c => true); }

		public void Invoke (string methodName, float time) { Engine.Schedule (time, false, () => { if (this != null) Engine.Send (this, methodName, null, false); }, this, methodName); }
		public void CancelInvoke () { Engine.CancelInvoke (this, null); }
		public void CancelInvoke (string methodName) { Engine.CancelInvoke (this, methodName); }
		public bool IsInvoking (string methodName) { return Engine.IsInvoking (this, methodName); }
		public static void print (object message) { Debug.Log (message); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal string methodName;
		internal bool done;
		internal object waiting;
		internal float wakeTime;
		internal int lastFrame;
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent (value, true); }
		}
		public void SetParent (Transform p) { SetParent (p, true); }
		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 pos = position; float rot = RotZ; Vector3 scale = lossyScale;
			bool was = gameObject.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove (this);
			parentTransform = p;
			if (p != null) p.children.Add (this);
			if (worldPositionStays)
			{
				position = pos;
				localRotation = Quaternion.Euler (0f, 0f, rot - (p == null ? 0f : p.RotZ));
				Vector3 ps = p == null ? new Vector3 (1f, 1f, 1f) : p.lossyScale;
				localScale = new Vector3 (Div (scale.x, ps.x), Div (scale.y, ps.y), Div (scale.z, ps.z));
			}
			if (was != gameObject.activeInHierarchy) Engine.ActivationChanged (gameObject, !was);
		}
		static float Div (float a, float b) { return b == 0f ? a : a / b; }

		internal float RotZ { get { return localRotation.eulerAngles.z + (parentTransform == null ? 0f : parentTransform.RotZ); } }
		static Vector3 Rotate (float deg, Vector3 v)
		{
			if (deg == 0f) return v;
			double r = deg * Math.PI / 180.0, c = Math.Cos (r), s = Math.Sin (r);
			return new Vector3 ((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
		}

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale;
			return position + Rotate (RotZ, new Vector3 (p.x * s.x, p.y * s.y, p.z * s.z));
		}
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale, v = Rotate (-RotZ, p - position);
			return new Vector3 (Div (v.x, s.x), Div (v.y, s.y), Div (v.z, s.z));
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}
		/// <summary>
		/// Rotation is tracked only about z, and x and y angles given here are dropped, unlike
		/// Unity's full 3D rotation.
		/// </summary>
		public Quaternion rotation
		{
			get { return Quaternion.Euler (0f, 0f, RotZ); }
			set { localRotation = Quaternion.Euler (0f, 0f, value.eulerAngles.z - (parentTransform == null ? 0f : parentTransform.RotZ)); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value.x, value.y, value.z); } }
		public Vector3 lossyScale
		{
			get
			{
				if (parentTransform == null) return localScale;
				Vector3 p = parentTransform.lossyScale;
				return new Vector3 (p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}
		public void Translate (Vector3 v) { position = position + Rotate (RotZ, v); }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }
		/// <summary>
		/// x and y are ignored, unlike Unity, which rotates about all three axes.
		/// </summary>
		public void Rotate (float x, float y, float z) { localRotation = Quaternion.Euler (0f, 0f, localRotation.eulerAngles.z + z); }

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public int GetSiblingIndex () { return parentTransform == null ? 0 : parentTransform.children.IndexOf (this); }
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (var part in path.Split ('/'))
			{
				t = t.children.FirstOrDefault (c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		internal IEnumerable<Transform> Subtree (bool includeInactive)
		{
			if (!includeInactive && !gameObject.activeInHierarchy) yield break;
			yield return this;
			foreach (var c in children.ToList ())
				foreach (var t in c.Subtree (includeInactive)) yield return t;
		}
		public new T GetComponentInChildren<T> () { return GetComponentsInChildren<T> ().FirstOrDefault (); }
		public new T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			return Subtree (includeInactive).SelectMany (t => t.gameObject.components.OfType<T> ()).Where (c => !((Object)(object)c).destroyed).ToArray ();
		}
		public new T GetComponentInParent<T> ()
		{
			for (Transform t = this; t != null; t = t.parentTransform)
			{
				if (!t.gameObject.activeInHierarchy) continue;
				var c = t.gameObject.GetComponent<T> ();
				if (c != null) return c;
			}
			return default (T);
		}
	}
}
