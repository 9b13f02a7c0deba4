/*
 * Boots a named scene the same way Main does, keeping saved data in a temporary folder for each
 * test. It then drives the scene through the game's own command parser and reads back the screen
 * and the printed lines. Engine state is static and shared, which is why parallel test runs are
 * switched off for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// 起動と同じくGameのシーンを読み込み、コマンドで操作する。保存先はテストごとの一時フォルダ
	public static class Host
	{
		public static string DataPath { get; private set; }

		// ready: シーンのAwakeのあと、最初のフレームの前に(保存データの用意など)
		public static void Boot(string scene, bool newData = true, Action ready = null)
		{
			// With newData false the previous folder is reused, so whatever the last boot saved is
			// read again. The very first boot always gets a new folder.
			if (newData || DataPath == null) {
				if (DataPath != null && Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
				DataPath = Path.Combine(Path.GetTempPath(), "otome-test-" + Guid.NewGuid().ToString("N"));
			}
			Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
			Engine.Reset();
			Engine.Echo = false;
			// A fixed seed makes random course choices repeat from run to run.
			UnityEngine.Random.InitState(1);
			Game.Scenes.Register();
			Engine.Start(scene);
			if (ready != null) ready();
			Engine.Step();
		}

		public static void Do(params string[] commands)
		{
			// The result of Execute is ignored, so a quit inside Do doesn't stop the remaining
			// commands.
			foreach (string c in commands) Game.Commands.Execute(c);
		}

		public static string Screen() { return Engine.Show(); }

		public static bool Printed(string text) { return Engine.Lines.Any(l => l.Contains(text)); }

		// 端末の言語をnameにしてactionを実行する
		public static void InCulture(string name, Action action)
		{
			var culture = System.Globalization.CultureInfo.CurrentCulture;
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(name);
			try {
				action();
			} finally {
				System.Globalization.CultureInfo.CurrentCulture = culture;
			}
		}

		public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
	}
}
