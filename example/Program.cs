using System;
using UnityEngine;

// The host: registers the scenes, loads the one named on the command line (default 0) and plays
// the commands read from standard input until it ends or the game quits.
public static class Program
{
	public static int Main(string[] args)
	{
		Host.UsePrefs("PlayerPrefs.txt");
		Scenes.Register();
		if (!Host.Load(args.Length > 0 ? args[0] : "0")) return 1;
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null) Commands.Do(line);
		return 0;
	}
}
