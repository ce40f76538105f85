// Stand-in for the Unity engine's object model: Object, Component, Behaviour, MonoBehaviour,
// GameObject and Transform. Positions add up along the hierarchy; rotation and scale are kept per
// object and do not carry to children.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here; any other original fails this cast, whereas
			// Unity also clones a component together with its object.
			GameObject copy = Engine.Copy((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Register(copy);
			return copy;
		}

		/// <summary>
		/// The components of that type on active objects, in an array of that element type.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject go in Engine.Live())
			{
				if (go.active) found.AddRange(go.components.FindAll(c => type.IsInstanceOfType(c)));
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public Collider collider { get { return gameObject.collider; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			// Walks inactive children too, whereas Unity's call with no argument leaves out
			// inactive objects.
			Engine.Walk(gameObject, go => found.AddRange(go.components.FindAll(c => c is T).ConvertAll(c => (T)c)));
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(this, methodName, null, time);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Step(this, routine);
			// Gives null, where Unity returns a Coroutine handle.
			return null;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Call(this, methodName, new object[0]));
		}
	}

	public class Coroutine
	{
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool selfActive = true, destroyed, prefab;
		public readonly Transform transform;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool register)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (register) Engine.Register(this);
		}

		/// <summary>
		/// The object's own flag; a change sends OnEnable or OnDisable to its scripts.
		/// </summary>
		public bool active
		{
			get { return selfActive; }
			set
			{
				if (selfActive == value) return;
				selfActive = value;
				Engine.ActiveChanged(this);
			}
		}

		/// <summary>
		/// Sets the flag of the object and all its children, then sends the messages.
		/// </summary>
		public void SetActiveRecursively(bool state)
		{
			List<GameObject> changed = new List<GameObject>();
			Engine.Walk(this, go =>
			{
				if (go.selfActive != state) changed.Add(go);
				go.selfActive = state;
			});
			changed.ForEach(Engine.ActiveChanged);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Exists(c => need.type.IsInstanceOfType(c))) AddComponent(need.type);
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Engine.Added(component);
			return component;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				// A message that no component handles is dropped silently, whereas Unity's default
				// requires a receiver and logs an error.
				Engine.Call(c, methodName, value == null ? new object[0] : new object[] { value });
			}
		}

		/// <summary>
		/// An active object by name or path: "/A/B" starts at a root, "A/B" matches the end of a path.
		/// </summary>
		public static GameObject Find(string name)
		{
			string end = name.StartsWith("/") ? name : "/" + name;
			foreach (GameObject go in Engine.Live())
			{
				string path = Engine.PathOf(go);
				if (go.active && (name.StartsWith("/") ? path == name : path.EndsWith(end))) return go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.Live())
			{
				if (go.active && go.tag == tag) return go;
			}
			return null;
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation
		{
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// A child by name or by a path of names, active or not.
		/// </summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			// Adds Euler angles component by component, where Unity composes the rotation by
			// quaternion multiplication about the object's local axes.
			localRotation = new Quaternion(localRotation.eulerAngles + eulerAngles);
		}

		public void Translate(Vector3 translation)
		{
			// Moves along world axes and ignores the rotation, whereas Unity's default moves along
			// the object's own rotated axes.
			localPosition += translation;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}
}
