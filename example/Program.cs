// The start: does the Unity player's part at launch. Builds the opening scene, runs the frame loop at
// a fixed step, feeds typed input lines to Input and prints the log and the sounds that play.
// Input lines: "tap NAME", "key KEYCODE", "wait SECONDS", "quit".
using System;
using UnityEngine;

public static class Program
{
	public static int Main()
	{
		Engine.Reset();
		Engine.Logged += (type, text) => Console.WriteLine("[log] " + text);
		Engine.SoundPlayed += text => Console.WriteLine("[sound] " + text);
		Engine.AssetLoaded += path => { if (!path.StartsWith("Sounds/")) Console.WriteLine("[load] " + path); };
		OpeningScene.Build();
		Engine.RunSeconds(1);

		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			var parts = line.Trim().Split(new[] { ' ' }, 2);
			string arg = parts.Length > 1 ? parts[1].Trim() : "";
			switch (parts[0])
			{
				case "": break;
				case "quit": Engine.quitRequested = true; break;
				case "tap":
					if (!Engine.Tap(arg)) Console.WriteLine("nothing to tap named " + arg);
					Engine.RunFrames(2);
					break;
				case "key":
					if (Enum.TryParse(arg, true, out KeyCode key)) { Input.QueueKeyPress(key); Engine.RunFrames(2); }
					else Console.WriteLine("no key named " + arg);
					break;
				case "wait":
					Engine.RunSeconds(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
					break;
				default: Console.WriteLine("unknown input: " + line); break;
			}
		}
		return 0;
	}
}
