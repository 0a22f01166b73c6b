// Stand-in for the Unity engine: vectors and key codes, only what this game uses.
namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public static readonly Vector2 zero = new Vector2(0, 0);

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => $"({x:0.###}, {y:0.###})";
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
	}

	/// <summary>
	/// Unity's KeyCode has many more keys, with other numbers; Space is 32 there.
	/// </summary>
	public enum KeyCode { Space, Escape, LeftArrow, RightArrow, Alpha1, Alpha2, Alpha3, Alpha4 }
}
