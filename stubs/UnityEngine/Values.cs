// Stands in for the Unity engine, which can't run here: its value types.
namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero = new Vector3(0f, 0f, 0f);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion();
	}

	/// <summary>Keeps only translation and scale, all that GUI needs.</summary>
	public struct Matrix4x4 {
		internal Vector3 translation, scale;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) {
			return new Matrix4x4 { translation = pos, scale = s };
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() {
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}
}
