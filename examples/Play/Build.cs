// Helpers for the scene builders: objects made in code as Unity would load them from a scene file.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Play
{
	public static class Build
	{
		public static GameObject Obj (string name, Transform parent = null, float x = 0f, float y = 0f, bool active = true)
		{
			var go = new GameObject (name);
			if (parent != null) go.transform.SetParent (parent, false);
			go.transform.localPosition = new Vector3 (x, y, 0f);
			go.SetActive (active);
			return go;
		}

		public static T Add<T> (GameObject go) where T : Component { return go.AddComponent<T> (); }

		/// <summary>An object holding a UI Canvas.</summary>
		public static GameObject Canvas (string name, Transform parent = null, bool active = true)
		{
			var go = Obj (name, parent, 0f, 0f, active);
			go.AddComponent<Canvas> ();
			return go;
		}

		public static Text Text (string name, Transform parent, string text = "", bool active = true)
		{
			var t = Obj (name, parent, 0f, 0f, active).AddComponent<Text> ();
			t.text = text;
			return t;
		}

		public static Image Image (string name, Transform parent, bool active = true)
		{
			return Obj (name, parent, 0f, 0f, active).AddComponent<Image> ();
		}

		/// <summary>A UI button (Image and Button) wired to a script method, as the Inspector's OnClick list does.</summary>
		public static Button Button (string name, Transform parent, UnityAction onClick = null, bool active = true)
		{
			var go = Obj (name, parent, 0f, 0f, active);
			go.AddComponent<Image> ();
			var b = go.AddComponent<Button> ();
			if (onClick != null) b.onClick.AddListener (onClick);
			return b;
		}

		public static SpriteRenderer Sprite (string name, Transform parent, float x = 0f, float y = 0f, bool active = true)
		{
			var sr = Obj (name, parent, x, y, active).AddComponent<SpriteRenderer> ();
			sr.sprite = Resources.Load<Sprite> ("Image/" + name);
			return sr;
		}

		/// <summary>Placeholder sprites named prefix0, prefix1, …</summary>
		public static List<Sprite> Sprites (string prefix, int count)
		{
			return Enumerable.Range (0, count).Select (i => Resources.Load<Sprite> ("Image/" + prefix + i)).ToList ();
		}

		/// <summary>An axis-aligned box collider on its own object (layer by name, trigger or solid).</summary>
		public static BoxCollider2D Box (string name, Transform parent, float x, float y, float w, float h, string layer = null, bool trigger = false, string tag = null)
		{
			var go = Obj (name, parent, x, y);
			if (layer != null) go.layer = LayerMask.NameToLayer (layer);
			if (tag != null) go.tag = tag;
			var box = go.AddComponent<BoxCollider2D> ();
			box.size = new Vector2 (w, h);
			box.isTrigger = trigger;
			return box;
		}

		public static Camera MainCamera (float x = 0f, float y = 0f)
		{
			var go = Obj ("Main Camera", null, x, y);
			go.tag = "MainCamera";
			go.transform.localPosition = new Vector3 (x, y, -10f);
			return go.AddComponent<Camera> ();
		}
	}
}
