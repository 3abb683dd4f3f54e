// Stands in for the Unity engine's player loop (not a Unity class): the scene's objects, the
// scenes in build order, and frames run in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		/// <summary>Build order: each scene's name and the code that builds it.</summary>
		public static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		/// <summary>What the last OnGUI drew, with its rect in screen pixels.</summary>
		public static List<KeyValuePair<string, Rect>> drawn = new List<KeyValuePair<string, Rect>>();
		internal static List<Timer> timers = new List<Timer>();
		internal static int pendingLoad = -1;
		static Vector3? tap;

		internal class Timer {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;
		}

		/// <summary>A tap at screen pixels, for the next OnGUI.</summary>
		public static void Tap(float x, float y) {
			tap = new Vector3(x, y, 0f);
		}

		internal static bool UseTap(Rect rect) {
			if (tap == null || tap.Value.x < rect.x || tap.Value.x > rect.x + rect.width || tap.Value.y < rect.y || tap.Value.y > rect.y + rect.height)
				return false;
			tap = null;
			return true;
		}

		public static void Frame(float deltaTime) {
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.awoken && Alive(behaviour)) {
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.awoken && !behaviour.started && Alive(behaviour)) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			Time.time += deltaTime * Time.timeScale;
			Time.frameCount++;
			CallStarted("Update");
			foreach (Timer timer in timers.ToArray())
				if (timer.due <= Time.time && timers.Remove(timer) && objects.Contains(timer.owner.gameObject)) {
					if (timer.routine != null)
						Resume(timer.owner, timer.routine);
					else
						Call(timer.owner, timer.method);
				}
			drawn.Clear();
			CallStarted("OnGUI");
			tap = null;
			if (pendingLoad >= 0)
				Load();
		}

		static void Load() {
			int index = pendingLoad;
			pendingLoad = -1;
			objects.Clear();
			timers.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			scenes[index].Value();
		}

		static void CallStarted(string method) {
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started && Alive(behaviour))
					Call(behaviour, method);
		}

		static MonoBehaviour[] Behaviours() {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}

		static bool Alive(Component component) {
			return component.gameObject.activeInHierarchy && objects.Contains(component.gameObject);
		}

		/// <summary>
		/// Calls a method by name, whatever its access; false when the component has none. An
		/// exception is printed and play goes on, as Unity logs it.
		/// </summary>
		internal static bool Call(Component target, string method) {
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (info == null)
				return false;
			try {
				info.Invoke(target, null);
			}
			catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
			return true;
		}

		/// <summary>Runs a coroutine to its next yield: WaitForSeconds waits on scaled time, any other yield a frame.</summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			try {
				if (!routine.MoveNext())
					return;
			}
			catch (Exception e) {
				Console.WriteLine(e);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			timers.Add(new Timer { owner = owner, routine = routine, due = Time.time + (wait == null ? 0f : wait.seconds) });
		}
	}
}
