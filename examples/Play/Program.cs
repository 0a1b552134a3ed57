// The start: plays the game from TitleScene on typed commands, one a line, and prints the engine's log.
using System;
using System.IO;
using UnityEngine;

namespace Play
{
	public static class Program
	{
		public static void Main (string[] args)
		{
			Console.OutputEncoding = System.Text.Encoding.UTF8;
			string data = Environment.GetEnvironmentVariable ("THIEF_DATA");
			if (string.IsNullOrEmpty (data)) data = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".thief-girl");
			Engine.OnLog = Console.WriteLine;
			Host.Start (data, args.Length > 0 ? args[0] : "TitleScene");
			string line;
			while (!Engine.Quitted && (line = Console.ReadLine ()) != null)
			{
				if (line.Trim ().Length == 0 || line.StartsWith ("#")) continue;
				string answer = Host.Run (line);
				if (!string.IsNullOrEmpty (answer)) Console.WriteLine ("> " + answer);
			}
			Host.Quit ();
		}
	}
}
