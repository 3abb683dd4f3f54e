// Stands in for the Unity engine, which can't run here: light, sound and animation components.
// No renderer, audio or animation system: each keeps or prints what it was told.
using System;

namespace UnityEngine {

	public enum LightShadows { None, Hard, Soft }

	public class Light : Component {
		public float intensity = 1f;
		public LightShadows shadows;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("PlayOneShot " + clip.name);
		}
	}

	public class Animation : Component {
		public bool isPlaying { get; private set; } = true;

		public void Stop() {
			isPlaying = false;
		}
	}
}
