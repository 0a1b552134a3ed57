// Unity engine stand-in: the UI components the scripts use (Button, Text, Image, Canvas, Graphic) and UnityEvent.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	/// <summary>
	/// UI types reduced to plain fields, with UnityEvent as a list of listeners.
	/// </summary>
	public delegate void UnityAction ();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction> ();
		public void AddListener (UnityAction call) { listeners.Add (call); }
		public void RemoveAllListeners () { listeners.Clear (); }
		public void Invoke () { foreach (var l in listeners.ToArray ()) l (); }
	}
}

namespace UnityEngine
{
	public sealed class Canvas : Behaviour { }

	public struct UIVertex
	{
		public Vector3 position;
		public Color color;
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		/// <summary>The vertices this graphic draws, as Unity 5.0/5.1 builds them: a quad.</summary>
		protected virtual void OnFillVBO (List<UIVertex> vbo)
		{
			foreach (var p in new[] { new Vector3 (0f, 0f), new Vector3 (0f, 1f), new Vector3 (1f, 1f), new Vector3 (1f, 0f) })
				vbo.Add (new UIVertex { position = p, color = color });
		}
		public List<UIVertex> Vertices ()
		{
			var vbo = new List<UIVertex> ();
			OnFillVBO (vbo);
			return vbo;
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();
		/// <summary>
		/// Reads the Image on the same object, unlike Unity, which casts the button's target
		/// graphic.
		/// </summary>
		public Image image { get { return GetComponent<Image> (); } }
		internal override void AfterCopy () { onClick = new UnityEvent (); }
	}
}
