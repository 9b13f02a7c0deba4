/*
 * Runs the game from console input. Main sets UTF-8 output, registers the scenes, starts at the
 * splash scene, then passes each line to Commands.Execute until input ends or Execute returns
 * false. Execute splits the line on spaces and maps the first word to one Engine call.
 */
using System;
using UnityEngine;

namespace Game
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			Console.OutputEncoding = System.Text.Encoding.UTF8;
			Console.WriteLine("Commands: wait S | click NAME [N] | tap [X Y] | key Escape | focus on|off | pause on|off | show | quit");
			Scenes.Register();
			Engine.Start("SplashScene");
			string line;
			while ((line = Console.ReadLine()) != null) {
				if (!Commands.Execute(line)) break;
			}
		}
	}

	// 1行ずつのコマンド: ホストの入力とフレームの進行
	public static class Commands
	{
		public static bool Execute(string line)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return true;
			switch (w[0]) {
			case "quit":
				return false;
			case "wait":
				float seconds;
				if (w.Length > 1 && Number(w[1], out seconds)) Engine.Run(seconds);
				else Engine.Write("Usage: wait S");
				break;
			case "click":
				int n;
				// A missing or non-numeric count falls back to 1, so "click UseButton" and "click
				// UseButton x" both pass 1.
				if (w.Length > 1) Engine.Click(w[1], w.Length > 2 && int.TryParse(w[2], out n) ? n : 1);
				break;
			case "tap":
				float x, y;
				// With fewer than two coordinates, or one that fails to parse, the tap lands at
				// the screen centre.
				if (w.Length > 2 && Number(w[1], out x) && Number(w[2], out y)) Engine.Tap(x, y);
				else Engine.Tap(Screen.width / 2f, Screen.height / 2f);
				break;
			case "key":
				KeyCode key;
				if (w.Length > 1 && Enum.TryParse(w[1], out key)) Engine.KeyUp(key);
				else Engine.Write("Unknown key");
				break;
			case "focus":
			case "pause":
				// Only the exact word "on" sends true; "focus", "focus off" and "focus ON" all
				// send false.
				Engine.SendAll(w[0] == "focus" ? "OnApplicationFocus" : "OnApplicationPause", w.Length > 1 && w[1] == "on");
				Engine.Step();
				break;
			case "show":
				Engine.Write(Engine.Show());
				break;
			default:
				Engine.Write("Unknown command: " + w[0]);
				break;
			}
			// Stops the input loop once the game has asked to quit, even after an ordinary
			// command.
			return !Engine.QuitRequested;
		}

		// 数値は端末の言語によらず小数点で読む
		static bool Number(string s, out float f)
		{
			return float.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f);
		}
	}
}
