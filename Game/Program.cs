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
				Engine.Run(w.Length > 1 ? float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture) : 1f);
				break;
			case "click":
				if (w.Length > 1) Engine.Click(w[1], w.Length > 2 ? int.Parse(w[2]) : 1);
				break;
			case "tap":
				if (w.Length > 2) Engine.Tap(float.Parse(w[1]), float.Parse(w[2]));
				else Engine.Tap(Screen.width / 2f, Screen.height / 2f);
				break;
			case "key":
				KeyCode key;
				if (w.Length > 1 && Enum.TryParse(w[1], out key)) Engine.KeyUp(key);
				else Engine.Write("Unknown key");
				break;
			case "focus":
			case "pause":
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
			return !Engine.QuitRequested;
		}
	}
}
