// Stand-in for the Unity engine: objects, the scene's game objects and their components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool gone;
		internal virtual bool Gone => gone;

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) => ReferenceEquals(Live(a), Live(b));
		public static bool operator !=(Object a, Object b) => !(a == b);
		static Object Live(Object o) => o is null || o.Gone ? null : o;
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		// The object leaves the scene at the end of the frame.
		public static void Destroy(Object o) => Engine.destroyed.Add((GameObject)o);
	}

	public class GameObject : Object {
		readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// This only sets the flag; Unity also sends OnEnable or OnDisable to the object's scripts.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// This only attaches the component; Unity also calls Awake and OnEnable on a script it
		/// adds.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool Gone => gameObject.gone;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() where T : Component => gameObject.GetComponents<T>();

		public Collider2D collider2D => GetComponent<Collider2D>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	// Positions are kept as they are set: moving a parent does not move its children.
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
	}
}
