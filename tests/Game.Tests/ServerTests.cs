/*
 * Runs a separately built GameServer through dotnet on a free loopback port and points the game at
 * its URL. The tests then check sign-up, status checks, the option links, and the maintenance and
 * notice dialogs. Server starts the process and copies every line it writes to standard output
 * into requests, which Requests later counts per API path. Each test must call Server before Start
 * so the URL exists, and the server is used only after it has printed a line containing
 * "listening". Dispose kills a still-running process before the base class cleans up.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Sign-up, status check and server pages against the GameServer stand-in on a free loopback port.</summary>
	public class ServerTests : MenuTest, IDisposable
	{
		/// <summary>
		/// Process of the current test; null until Server runs, and killed and awaited in Dispose.
		/// </summary>
		Process server;
		/// <summary>
		/// Filled from the output reader thread while the test thread reads it, so every access
		/// locks the list.
		/// </summary>
		readonly List<string> requests = new List<string> ();

		/// <summary>Starts the server stand-in with these arguments and returns its URL.</summary>
		string Server (params string[] args)
		{
			// Port 0 makes the OS pick a free port; the listener is stopped right after the port
			// is read so the server process can bind it.
			var l = new TcpListener (IPAddress.Loopback, 0);
			l.Start ();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop ();
			// Walks up from the test output directory until a folder holding stubs/GameServer is
			// found; at the file system root Parent is null and the next FullName access throws.
			var dir = new DirectoryInfo (AppContext.BaseDirectory);
			while (!Directory.Exists (Path.Combine (dir.FullName, "stubs", "GameServer"))) dir = dir.Parent;
			// Several builds can sit under bin, so the most recently written GameServer.dll is
			// taken; First throws if there is none.
			var dll = Directory.GetFiles (Path.Combine (dir.FullName, "stubs", "GameServer", "bin"), "GameServer.dll", SearchOption.AllDirectories).OrderByDescending (File.GetLastWriteTimeUtc).First ();
			var psi = new ProcessStartInfo ("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
			// The port always comes first, then the test's own flags such as --maintenance,
			// --notice or --url with their values.
			foreach (var a in new[] { dll, "--port", port.ToString () }.Concat (args)) psi.ArgumentList.Add (a);
			server = Process.Start (psi);
			var listening = new System.Threading.ManualResetEventSlim ();
			// The handler is attached before BeginOutputReadLine so no line is lost; a null Data
			// marks the end of the stream and is skipped.
			server.OutputDataReceived += (s, e) => { if (e.Data == null) return; lock (requests) requests.Add (e.Data); if (e.Data.Contains ("listening")) listening.Set (); };
			server.BeginOutputReadLine ();
			// Fails the test if no "listening" line arrives within 10 seconds.
			Assert.True (listening.Wait (TimeSpan.FromSeconds (10)));
			return "http://127.0.0.1:" + port + "/";
		}
		/// <summary>
		/// The trailing space stops a path from also matching longer paths that begin with it.
		/// </summary>
		int Requests (string api) { lock (requests) return requests.Count (r => r.Contains ("/" + api + " ")); }

		/// <summary>
		/// Hides the base Dispose; the class re-implements IDisposable, so this one runs and the
		/// base cleanup follows.
		/// </summary>
		public new void Dispose ()
		{
			if (server != null && !server.HasExited) { server.Kill (); server.WaitForExit (); }
			base.Dispose ();
		}

		[Fact]
		public void SignUpSavesTheIdAndLaterStartsAndResumesCheckStatus ()
		{
			string url = Server ();
			Start ("TitleScene", url);
			Wait (60);
			string id = Garvevik.SaveDataManager.user_id;
			Assert.Matches ("^[0-9]{9}$", id);
			// The nine-digit ID is shown in groups of three, e.g. 123456789 as "ID : 123 456 789".
			Assert.Equal ("ID : " + id.Substring (0, 3) + " " + id.Substring (3, 3) + " " + id.Substring (6), TextOf ("IDText"));
			Start ("TitleScene", url);
			Wait (60);
			Run ("pause on");
			Run ("pause off");
			Wait (60);
			// Two title starts plus a pause and resume must give exactly one signup and two status
			// checks, and the saved ID must stay the same.
			Assert.Equal (1, Requests ("signup"));
			Assert.Equal (2, Requests ("status_check"));
			Assert.Equal (id, Garvevik.SaveDataManager.user_id);
		}

		[Fact]
		public void LinksOpenServerPagesAndContactSignsUpFirst ()
		{
			string url = Server ();
			Start ();
			Wait (10);
			// The URL is set in the environment after the scene is up rather than passed to Start,
			// and the option links are expected to use it when clicked.
			Environment.SetEnvironmentVariable ("THIEF_SERVER_URL", url);
			Click ("OptionOpen");
			Wait (30);
			Click ("PolicyButton");
			Click ("CopyrightButton");
			Click ("ReviewButton");
			Click ("ContactPop");
			Click ("ContactButton");
			Wait (60);
			Assert.True (Logged ("open url: " + url + "kiyaku") && Logged ("open url: " + url + "copyright"));
			Assert.True (Logged ("open url: https://play.google.com/store/apps/details?id=jp.garvevik.thief"));
			string id = Garvevik.SaveDataManager.user_id;
			// The contact link carries the ID, so it must be non-empty by the time the link opens,
			// even though this test never went through the title sign-up.
			Assert.True (Logged ("open url: https://inquiry.example/inquiry/game/form.php?game_id=game041&entry_id=" + id + "&entry_os=Android+OS+6.0.1+%2F+API-23&entry_model=Stand-in+Phone&entry_appli=1.0.0"));
			Assert.NotEqual ("", id);
		}

		[Fact]
		public void MaintenanceShowsTheMessageAndCanOnlyQuit ()
		{
			// --maintenance makes the title show the message with only a close button, and closing
			// quits the game.
			Start ("TitleScene", Server ("--maintenance", "メンテナンス中"));
			Wait (60);
			Assert.True (Active ("DialogManager"));
			Assert.Equal ("メンテナンス中", TextOf ("MaitenanceText"));
			Assert.False (Active ("YesButton"));
			Assert.Equal ("閉じる", TextOf ("CancelText"));
			Click ("NoButton");
			Assert.True (Engine.Quitted);
		}

		[Fact]
		public void MaintenanceWithUrlOpensItAndEscapeQuits ()
		{
			// With a URL the dialog offers Yes to open it and hides No; escape still quits.
			Start ("TitleScene", Server ("--maintenance", "メンテ", "--url", "https://example.com/m"));
			Wait (60);
			Assert.False (Active ("NoButton"));
			Click ("YesButton");
			Assert.True (Logged ("open url: https://example.com/m"));
			Run ("key escape");
			Wait (10);
			Assert.True (Engine.Quitted);
		}

		[Fact]
		public void NoticeWithUrlOpensItOrIsDismissed ()
		{
			// A notice does not block: Yes opens its URL, No closes the dialog, and the game keeps
			// running.
			Start ("TitleScene", Server ("--notice", "お知らせ", "--url", "https://example.com/n"));
			Wait (60);
			Assert.Equal ("詳細", TextOf ("YesText"));
			Click ("YesButton");
			Assert.True (Logged ("open url: https://example.com/n"));
			Click ("NoButton");
			Assert.False (Active ("DialogManager"));
			Assert.False (Engine.Quitted);
		}
	}
}
