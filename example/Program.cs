/*
 * The host: plays Unity's part for the game's scripts on the stand-ins of stubs/. It loads Splash,
 * runs the frames and turns typed commands into touches:
 *   click NAME | hold NAME SECONDS | axis NAME VALUE | wait SECONDS | show | quit
 * A name that several tappable buttons share is told apart as NAME#2, NAME#3 and so on.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
	public static void Main()
	{
		Host.Start();
		Engine.Run(0.1f);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) {
				continue;
			}
			switch (word[0]) {
			case "click": Host.Click(word[1]); break;
			case "hold": Host.Hold(word[1], Number(word[2])); break;
			case "axis": CrossPlatformInputManager.SetAxis(word[1], Number(word[2])); break;
			case "wait": Engine.Run(Number(word[1])); break;
			case "show": Console.Write(Host.Show()); break;
			case "quit": return;
			default: Console.WriteLine("commands: click NAME, hold NAME SECONDS, axis NAME VALUE, wait SECONDS, show, quit"); break;
			}
			Engine.Step();
		}
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
