// Stand-in for Garvevik.LobiManager, the game's wrapper of the Lobi REC video-recording service: recording is
// supported, the recording state is kept (started by Rec, ended by Stop) and each step is logged.
using System;
using UnityEngine;

namespace Garvevik
{
	public static class LobiManager
	{
		/// <summary>The game's own flag: whether it has asked for a recording (the game sets it).</summary>
		public static bool isRec;
		/// <summary>Whether a recording is running, and whether a finished one waits to be shared.</summary>
		public static bool recording { get; private set; }
		public static bool hasRecording { get; private set; }
		public static string lastSharedTitle { get; private set; }
		/// <summary>Host: whether this device supports recording (true unless a host says otherwise).</summary>
		public static bool supported = true;

		/// <summary>Host: forgets every recording, as at a fresh start.</summary>
		public static void Reset () { isRec = recording = hasRecording = false; lastSharedTitle = null; supported = true; }

		public static bool IsEnabled () { return supported; }

		public static void Rec ()
		{
			if (recording) return;
			recording = true;
			Engine.Log ("recording started");
		}

		public static void Stop ()
		{
			if (!recording) return;
			recording = false;
			hasRecording = true;
			Engine.Log ("recording stopped");
		}

		/// <summary>The share view for the last recording: title, description, score and category; onDone when it closes.</summary>
		public static void ShowView (string title, string description, long score, string category, Action onDone)
		{
			if (hasRecording)
			{
				lastSharedTitle = title;
				Engine.Log ("recording shared: " + title);
			}
			else Engine.Log ("recording share view shown: nothing recorded");
			onDone?.Invoke ();
		}

		public static void ShowWatchView () { Engine.Log ("recording watch view shown"); }
	}
}
