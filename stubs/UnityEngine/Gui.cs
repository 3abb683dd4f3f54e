// Stands in for the Unity engine, which can't run here: immediate-mode GUI. Nothing is rendered;
// each call records what it drew, with its rect in screen pixels.
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture : Object {
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
		}
	}

	public class GUIStyle {
		public string name;
	}

	public class GUITexture : Component {
		public Texture texture;
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f, 1f, 1f));

		public static void DrawTexture(Rect position, Texture image) {
			Draw("texture " + image.name, position);
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			Draw("label \"" + text + "\"", position);
		}

		/// <summary>True when a pending tap lies in the button; the tap is then used up.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			return Engine.UseTap(Draw("button " + style.name, position));
		}

		static Rect Draw(string what, Rect position) {
			Rect screen = new Rect(position.x * matrix.scale.x + matrix.translation.x, position.y * matrix.scale.y + matrix.translation.y, position.width * matrix.scale.x, position.height * matrix.scale.y);
			Engine.drawn.Add(new KeyValuePair<string, Rect>(what, screen));
			return screen;
		}
	}
}
