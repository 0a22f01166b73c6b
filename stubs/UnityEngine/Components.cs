// Stand-in for the Unity engine: animation, sound, text, sprites and cameras, keeping only their state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Animator : Behaviour {
		// What was set: each bool, and how many times each trigger was set.
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && (bool)value;
		public void SetTrigger(string name) => parameters[name] = parameters.TryGetValue(name, out var count) ? (int)count + 1 : 1;
	}

	public class Animation : Behaviour { }

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class TextMesh : Component {
		public string text;
	}

	// A blank placeholder: no art, only a name.
	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	// An orthographic camera over a fixed screen, in pixels from the bottom left corner.
	public class Camera : Behaviour {
		public const float screenWidth = 800, screenHeight = 480;
		public float orthographicSize = 5;

		public static Camera main => Engine.objects
			.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public Vector3 ScreenToWorldPoint(Vector3 point) {
			float unit = 2 * orthographicSize / screenHeight;
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (point.x - screenWidth / 2) * unit, centre.y + (point.y - screenHeight / 2) * unit, centre.z + point.z);
		}
	}
}
