// The example host: does Unity's part for the game (loads the first scene, runs frames, delivers taps and typed
// text, prints the screen), reading one command a line from standard input.
using System;
using System.Globalization;
using System.IO;
using UnityEngine.StandIn;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "00_Logo";
		Host.PrefsFile = Path.GetFullPath("PlayerPrefs.xml");
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs" && i + 1 < args.Length) Host.PrefsFile = Path.GetFullPath(args[++i]);
			else scene = args[i];
		}
		Host.Reset();
		Host.LoadScene(scene);
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			string[] parts = line.Split(new[] { ' ' }, 2);
			string rest = parts.Length > 1 ? parts[1].Trim() : "";
			switch (parts[0])
			{
				case "wait": Host.Run(float.Parse(rest, CultureInfo.InvariantCulture)); break;
				case "press": if (!Host.Press(rest)) Console.WriteLine("[host] nothing to press at " + rest); break;
				case "type": if (!Host.Type(rest)) Console.WriteLine("[host] no keyboard is open"); break;
				case "show": Console.Write(Host.Describe()); break;
				case "quit": Host.Quit(); break;
				default: Console.WriteLine("[host] commands: wait S, press PATH, type TEXT, show, quit"); break;
			}
		}
		if (!Host.QuitRequested) Host.Quit();
		return 0;
	}
}
