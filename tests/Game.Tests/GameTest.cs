using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Each test starts the engine afresh with saved data in a temp folder and plays through examples/Play's scenes.</summary>
	public abstract class GameTest : IDisposable
	{
		/// <summary>
		/// Each test instance gets its own folder, so saved data never carries from one test into
		/// the next.
		/// </summary>
		protected readonly string DataDir = Path.Combine (Path.GetTempPath (), "thief-test-" + Guid.NewGuid ().ToString ("N"));

		/// <summary>Starts at a scene with no game server reachable unless a test points THIEF_SERVER_URL at one.</summary>
		protected void Start (string scene = "TitleScene", string server = "http://127.0.0.1:9/")
		{
			// These statics outlive a scene load and the test process is shared, so they are reset
			// before every start. Tests that change them do so after Start and before the first
			// Wait.
			Environment.SetEnvironmentVariable ("THIEF_SERVER_URL", server);
			AssemblyCSharp.Storeddata.StageNum = 1;
			AssemblyCSharp.Storeddata.MinistageNum = 1;
			AssemblyCSharp.Storeddata.StageClearBackFlag = false;
			AssemblyCSharp.Storeddata.StagePauseBackFlag = false;
			AssemblyCSharp.Storeddata.ShowAlert = false;
			ThiefManager.isInSignUp = false;
			Garvevik.SoundManager.IsMute = false;
			Play.Host.Start (DataDir, scene);
		}
		protected static string Run (string command) { return Play.Host.Run (command); }
		protected static void Wait (int frames) { Play.Host.Wait (frames); }
		protected static bool Logged (string text) { return Engine.LogLines.Any (l => l.Contains (text)); }
		protected static string Scene { get { return Application.loadedLevelName; } }
		/// <summary>
		/// First throws InvalidOperationException when no object has the name. With duplicate names
		/// it returns the first one found.
		/// </summary>
		protected static GameObject Obj (string name) { return Engine.AllObjects.First (g => g.name == name); }

		public void Dispose ()
		{
			// The folder only exists once something was saved, hence the check. The delete is
			// recursive.
			if (Directory.Exists (DataDir)) Directory.Delete (DataDir, true);
		}
	}
}
