// Stand-in for the Unity engine: 2D colliders, rigid bodies and collisions. There is no simulation:
// the host says what touches what (Engine.Touch), and a force only changes the velocity.
using System;

namespace UnityEngine {

	// A box of the given size, centred on its object.
	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);

		public bool OverlapPoint(Vector2 point) {
			Vector3 centre = transform.position;
			return Math.Abs(point.x - centre.x) <= size.x / 2 && Math.Abs(point.y - centre.y) <= size.y / 2;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;

		public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
	}

	public class Collision2D {
		public Transform transform { get; internal set; }
	}
}
