// Stands in for the Unity engine, which can't run here: scene objects and their components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// The object leaves the scene at once: Find no longer sees it and it gets no more calls.
		/// </summary>
		public static void Destroy(Object obj) {
			Engine.objects.Remove(obj as GameObject);
		}

		/// <summary>
		/// Unlike Unity, which clones every component and child of the original, this copy gets
		/// only the name plus "(Clone)", the tag and the position, with just a Transform.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = source.transform.position;
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time) {
			Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time });
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(this, routine);
		}

		public static void print(object message) {
			Console.WriteLine(message);
		}
	}

	public class Transform : Component {
		/// <summary>Always a world position; setting parent keeps it.</summary>
		public Vector3 position;
		public Transform parent;
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName) {
			bool received = false;
			foreach (Component component in components.ToArray())
				received |= Engine.Call(component, methodName);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
		}
	}
}
