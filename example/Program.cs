using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project example -- [SCENE] [--platform Android] [--data FOLDER]
/// then one command a line on standard input.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		string scene = "Room", platform = null;
		string data = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "escape-room");
		for (int i = 0; i < args.Length; i++) {
			if (args [i] == "--platform") platform = args [++i];
			else if (args [i] == "--data") data = args [++i];
			else scene = args [i];
		}
		Game.Start (scene, platform, data);
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			Game.Do (line);
		}
	}
}
