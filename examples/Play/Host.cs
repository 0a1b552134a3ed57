// The host side of the start: what Unity's player does around the scripts. It starts the engine with the
// scene builders, runs frames, and turns typed commands into input (keys, clicks, taps, swipes, pause, focus).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
	public static class Host
	{
		public const string Commands = "wait N | key z|x|escape | click NAME | tap [N] | swipe up|down | pause on|off | focus on|off | show NAME | prefs | quit";

		/// <summary>Starts the engine with saved data in dataDir, every scene registered, and loads the first scene.</summary>
		public static void Start (string dataDir, string scene = "TitleScene")
		{
			Engine.Reset (dataDir);
			MenuScenes.Register ();
			StageScenes.Register ();
			StoryScenes.Register ();
			Engine.LoadScene (scene);
		}

		/// <summary>
		/// Runs one typed command. Returns null when it was carried out, else a message. An empty
		/// or unknown command returns the command list.
		/// </summary>
		public static string Run (string line)
		{
			// The line splits into at most two parts, so the argument keeps its inner spaces:
			// "click Start Button" clicks "Start Button".
			string[] parts = line.Trim ().Split (new[] { ' ' }, 2);
			string arg = parts.Length > 1 ? parts[1].Trim () : "";
			switch (parts[0])
			{
				// With no count, one frame runs. A count that is not an integer makes int.Parse
				// throw instead of returning a message.
				case "wait": Wait (arg == "" ? 1 : int.Parse (arg, CultureInfo.InvariantCulture)); return null;
				case "key": return Key (arg) ? null : "no such key: " + arg;
				case "click": return Click (arg) ? null : "nothing to click: " + arg;
				case "tap": Tap (arg == "" ? 1 : int.Parse (arg, CultureInfo.InvariantCulture)); return null;
				// Any argument other than "up", including none, swipes down.
				case "swipe": Swipe (arg == "up"); return null;
				// Only "on" sends true. The one frame after it lets the scripts react before the
				// next command.
				case "pause": Engine.Broadcast ("OnApplicationPause", arg == "on"); Wait (1); return null;
				case "focus": Engine.Broadcast ("OnApplicationFocus", arg == "on"); Wait (1); return null;
				case "show": return Show (arg);
				case "prefs": return Prefs ();
				case "quit": Quit (); return null;
				default: return "commands: " + Commands;
			}
		}

		public static void Wait (int frames) { Engine.Run (frames); }

		public static bool Key (string key)
		{
			// Keys are matched without regard to case, so "Z" works like "z".
			switch (key.ToLowerInvariant ())
			{
				case "z": Input.PressKey (KeyCode.Z); break;
				case "x": Input.PressKey (KeyCode.X); break;
				case "escape": Input.PressKey (KeyCode.Escape); break;
				default: return false;
			}
			Wait (1);
			return true;
		}

		/// <summary>The Button of the active object so named, when interactable; else OnMouseDown to it; else the OnGUI button with that label.</summary>
		public static bool Click (string name)
		{
			// Objects inactive in the hierarchy are skipped. With duplicate names, the first
			// active one in AllObjects wins.
			var go = Engine.AllObjects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
			var button = go?.GetComponent<Button> ();
			bool done = false;
			// If the object has a Button that is not usable, this reports false and tries neither
			// OnMouseDown nor the GUI fallback.
			if (button != null)
			{
				if (Usable (button)) { button.onClick.Invoke (); done = true; }
			}
			else if (go != null) done = Engine.SendToObject (go, "OnMouseDown", null);
			else done = GUI.Click (name);
			// The frame runs whether or not anything was clicked.
			Wait (1);
			return done;
		}

		/// <summary>A button can be clicked when it is enabled and interactable and no Canvas on it or above it is disabled (not drawn).</summary>
		static bool Usable (Button button)
		{
			// The walk starts at the button's own transform, so a disabled Canvas on the button
			// itself also counts.
			for (Transform t = button.transform; t != null; t = t.parent)
				if (t.GetComponent<Canvas> () is Canvas c && !c.enabled) return false;
			return button.enabled && button.interactable;
		}

		static Vector2 Centre { get { return new Vector2 (Screen.width / 2f, Screen.height / 2f); } }
		/// <summary>
		/// Runs one frame past the hold: "tap 3" runs four frames.
		/// </summary>
		public static void Tap (int frames = 1) { Input.Tap (Centre, frames); Wait (frames + 1); }
		public static void Swipe (bool up) { Input.Swipe (Centre, up ? 40f : -40f); Wait (1); }

		/// <summary>An object's state: active or not, its Text, its Image's or SpriteRenderer's sprite, its Animator's state and
		/// true bools, a Button's state.</summary>
		public static string Show (string name)
		{
			var all = Engine.AllObjects.Where (g => g.name == name).ToList ();
			// An active object is preferred; otherwise an inactive one of that name is still
			// reported.
			var go = all.FirstOrDefault (g => g.activeInHierarchy) ?? all.FirstOrDefault ();
			if (go == null) return name + ": not found";
			var s = name + ": " + (go.activeInHierarchy ? "active" : "inactive");
			var text = go.GetComponent<Text> ();
			if (text != null) s += ", text \"" + text.text + "\"" + (text.enabled ? "" : " (hidden)");
			var image = go.GetComponent<Image> ();
			if (image != null) s += ", sprite " + (image.sprite == null ? "none" : image.sprite.name);
			var sr = go.GetComponent<SpriteRenderer> ();
			if (sr != null) s += ", sprite " + (sr.sprite == null ? "none" : sr.sprite.name) + string.Format (CultureInfo.InvariantCulture, ", alpha {0:0.##}", Alpha (sr));
			var button = go.GetComponent<Button> ();
			if (button != null) s += Usable (button) ? ", usable" : ", not usable";
			var animator = go.GetComponent<Animator> ();
			if (animator != null) s += ", state " + animator.StateName + (animator.TrueBools.Any () ? ", true bools: " + string.Join (" ", animator.TrueBools) : "");
			var canvas = go.GetComponent<Canvas> ();
			if (canvas != null) s += canvas.enabled ? ", shown" : ", hidden";
			s += string.Format (CultureInfo.InvariantCulture, ", at ({0:0.##}, {1:0.##})", go.transform.position.x, go.transform.position.y);
			return s;
		}

		/// <summary>The alpha the screen shows: the sprite's own colour times its material's, which fades act on.</summary>
		public static float Alpha (SpriteRenderer sr) { return sr.color.a * sr.material.color.a; }

		public static string Prefs ()
		{
			// The heading line is always there, even with no saved data.
			return string.Join (Environment.NewLine, new[] { "saved data:" }.Concat (PlayerPrefs.All.Select (kv => "  " + kv.Key + " = " + kv.Value)));
		}

		public static void Quit () { Application.Quit (); }
	}
}
