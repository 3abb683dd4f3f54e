// Stands in for the Unity engine, which can't run here: time, screen, saved settings, logging and
// scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Screen {
		public static int width = 1024;
		public static int height = 728;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Time {
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Random {
		static System.Random generator = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) {
			Engine.pendingLoad = index;
		}

		public static void LoadLevel(string name) {
			LoadLevel(Engine.scenes.FindIndex(scene => scene.Key == name));
		}

		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL " + url);
		}
	}
}
