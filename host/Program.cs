// The start: plays the engine's part for this game. Registers the scenes and prefabs, loads a
// scene (default "intro"), then runs frames by the typed commands on standard input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Reset(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt");
		Engine.LoadLevel(args.Length > 0 ? args[0] : "intro");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			try {
				Commands.Run(line, Console.Out);
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine("? " + e.Message);
			}
		}
	}
}
