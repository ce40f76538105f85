// Stand-in for the Unity engine's player loop: the scene's objects, messages sent by name, the
// simulated frame (1/60 s, not waiting for the clock), Invoke and coroutines on scaled time,
// contacts, visibility, Destroy and scene loads. The host drives it; the game's scripts do not
// call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 1f / 60f;
		/// <summary>
		/// Scene builders by name, which the host registers.
		/// </summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit;
		static List<GameObject> objects = new List<GameObject>();
		static List<GameObject> building;
		static List<GameObject> doomed = new List<GameObject>();
		static string levelToLoad;
		static double now;
		static int frameCount;
		static List<Timer> timers = new List<Timer>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public int frame;
		}

		/// <summary>
		/// A fresh start, as a new run of the program would have.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in Live()) DestroyNow(go);
			doomed.Clear();
			timers.Clear();
			touching.Clear();
			levelToLoad = null;
			quit = false;
			now = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Time.realtimeSinceStartup = 0;
		}

		/// <summary>
		/// Destroys the scene's objects and builds the named scene; its objects get Awake and
		/// OnEnable once the whole scene is built.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel " + name);
			Action builder;
			if (!scenes.TryGetValue(name, out builder))
			{
				Console.WriteLine("scene " + name + " is missing");
				return;
			}
			foreach (GameObject go in Live()) DestroyNow(go);
			touching.Clear();
			building = new List<GameObject>();
			builder();
			List<GameObject> built = building;
			building = null;
			foreach (GameObject go in built)
			{
				if (!go.prefab && !go.destroyed && go.selfActive)
				{
					foreach (Component c in go.components.ToArray()) Enable(c);
				}
			}
		}

		/// <summary>
		/// Keeps a built hierarchy out of the running scene, to be copied by Instantiate.
		/// </summary>
		public static GameObject Prefab(GameObject root)
		{
			Walk(root, go => { go.prefab = true; objects.Remove(go); });
			return root;
		}

		public static void LoadLevelAtEndOfFrame(string name)
		{
			levelToLoad = name;
		}

		public static void Frame(Action input)
		{
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			now += Time.deltaTime;
			Time.realtimeSinceStartup += frameTime;
			foreach (Timer t in timers.ToArray())
			{
				if (timers.Contains(t) && t.frame < frameCount && now + 1e-6 >= t.due)
				{
					timers.Remove(t);
					if (t.routine != null) Step(t.owner, t.routine);
					else Call(t.owner, t.method, new object[0]);
				}
			}
			for (bool more = true; more; )
			{
				more = false;
				foreach (GameObject go in Live())
				{
					foreach (Component c in go.components.ToArray())
					{
						if (go.selfActive && !go.destroyed && !c.started && c.awoken)
						{
							c.started = more = true;
							IEnumerator routine = Call(c, "Start", new object[0]) as IEnumerator;
							if (routine != null) Step((MonoBehaviour)c, routine);
						}
					}
				}
			}
			Triggers();
			Visibility();
			if (input != null) input();
			Broadcast("Update", true);
			Broadcast("LateUpdate", true);
			foreach (GameObject go in doomed.ToArray()) DestroyNow(go);
			doomed.Clear();
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				LoadLevel(name);
			}
		}

		/// <summary>
		/// Sends a message to every script of every active object, in a stable order.
		/// </summary>
		public static void Broadcast(string message, bool startedOnly, params object[] args)
		{
			foreach (GameObject go in Live())
			{
				foreach (Component c in go.components.ToArray())
				{
					if (go.selfActive && !go.destroyed && (c.started || !startedOnly)) Call(c, message, args);
				}
			}
		}

		public static void Quit()
		{
			Broadcast("OnApplicationQuit", false);
			quit = true;
		}

		internal static List<GameObject> Live()
		{
			return objects.FindAll(go => !go.destroyed);
		}

		/// <summary>
		/// An object by name or path end, active or not.
		/// </summary>
		internal static GameObject FindAny(string name)
		{
			return Live().Find(go => ("/" + PathOf(go)).EndsWith("/" + name.TrimStart('/')));
		}

		internal static void Walk(GameObject go, Action<GameObject> action)
		{
			action(go);
			foreach (Transform child in go.transform.children.ToArray()) Walk(child.gameObject, action);
		}

		internal static string PathOf(GameObject go)
		{
			Transform parent = go.transform.parent;
			return (parent == null ? "" : PathOf(parent.gameObject)) + "/" + go.name;
		}

		internal static void Register(GameObject root)
		{
			Walk(root, go =>
			{
				if (!objects.Contains(go)) objects.Add(go);
				if (building != null) building.Add(go);
				else if (go.selfActive)
				{
					foreach (Component c in go.components.ToArray()) Enable(c);
				}
			});
		}

		internal static bool Running(GameObject go)
		{
			return building == null && !go.prefab && !go.destroyed && objects.Contains(go);
		}

		internal static void Added(Component c)
		{
			if (Running(c.gameObject) && c.gameObject.selfActive) Enable(c);
		}

		static void Enable(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake", new object[0]);
			}
			Call(c, "OnEnable", new object[0]);
		}

		internal static void ActiveChanged(GameObject go)
		{
			if (!Running(go)) return;
			foreach (Component c in go.components.ToArray())
			{
				if (go.selfActive) Enable(c);
				else Call(c, "OnDisable", new object[0]);
			}
			if (!go.selfActive) timers.RemoveAll(t => t.routine != null && t.owner.gameObject == go);
		}

		internal static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null) doomed.Add(go);
			else
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				timers.RemoveAll(t => t.owner == c);
			}
		}

		static void DestroyNow(GameObject root)
		{
			if (root.destroyed) return;
			if (root.transform.parent != null) root.transform.parent.children.Remove(root.transform);
			Walk(root, go =>
			{
				if (go.selfActive && Running(go))
				{
					foreach (Component c in go.components.ToArray()) Call(c, "OnDisable", new object[0]);
				}
				go.destroyed = true;
				timers.RemoveAll(t => t.owner.gameObject == go);
			});
			objects.RemoveAll(go => go.destroyed);
		}

		/// <summary>
		/// Calls a method by name, private or public, if the component's class has one that takes
		/// that many arguments; returns what it returned.
		/// </summary>
		internal static object Call(Component c, string name, object[] args)
		{
			MethodInfo method = Method(c.GetType(), name);
			if (method == null) return null;
			int count = method.GetParameters().Length;
			try
			{
				return method.Invoke(c, count == args.Length ? args : count == 0 ? new object[0] : new object[] { null });
			}
			catch (TargetInvocationException e)
			{
				// As in the engine, a script's exception is logged and the frame goes on.
				Console.WriteLine("exception in " + c.GetType().Name + "." + name + ": " + e.InnerException.Message);
				return null;
			}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			MethodInfo method;
			if (methods.TryGetValue((type, name), out method)) return method;
			for (Type t = type; t != null && method == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1) method = m;
				}
			}
			methods[(type, name)] = method;
			return method;
		}

		internal static void Schedule(MonoBehaviour owner, string method, IEnumerator routine, float delay)
		{
			timers.Add(new Timer { owner = owner, method = method, routine = routine, due = now + delay, frame = frameCount });
		}

		/// <summary>
		/// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that long.
		/// </summary>
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Schedule(owner, null, routine, wait == null ? 0 : wait.seconds);
		}

		/// <summary>
		/// Copies a hierarchy with its components' fields; references into the hierarchy point at
		/// the copy.
		/// </summary>
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				Component from = pair.Key as Component;
				if (from == null || from is Transform) continue;
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						f.SetValue(pair.Value, Remap(f.GetValue(from), map));
					}
				}
			}
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name, false);
			copy.tag = original.tag;
			copy.selfActive = original.selfActive;
			copy.transform.parentTransform = parent;
			if (parent != null) parent.children.Add(copy.transform);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType());
				made.gameObject = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in original.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			if (obj != null && map.ContainsKey(obj)) return map[obj];
			Array array = value as Array;
			if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}

		static List<Collider> Colliders()
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in Live())
			{
				if (go.selfActive) found.AddRange(go.components.FindAll(c => c is Collider).ConvertAll(c => (Collider)c));
			}
			return found;
		}

		/// <summary>
		/// A non-trigger collider that the controller's box comes to touch gets
		/// OnControllerColliderHit sent to the controller's object once, not again while the contact
		/// lasts, as the engine's controller stops at a surface instead of passing into it.
		/// </summary>
		internal static void Hits(CharacterController controller)
		{
			List<Collider> touched = Colliders().FindAll(other => !other.isTrigger && other.transform.root != controller.transform.root && controller.Touches(other));
			foreach (Collider other in touched)
			{
				if (!controller.contacts.Contains(other)) controller.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit(other));
			}
			controller.contacts = touched;
		}

		/// <summary>
		/// OnTriggerEnter and OnTriggerExit between the colliders of a controller's hierarchy and
		/// the others, where at least one of the pair is a trigger.
		/// </summary>
		static void Triggers()
		{
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> seen = new HashSet<(Collider, Collider)>();
			foreach (CharacterController controller in all.FindAll(c => c is CharacterController))
			{
				Transform root = controller.transform.root;
				foreach (Collider mine in all.FindAll(c => c.transform.root == root))
				{
					foreach (Collider other in all.FindAll(c => c.transform.root != root && (c.isTrigger || mine.isTrigger)))
					{
						if (!mine.Touches(other)) continue;
						seen.Add((mine, other));
						if (touching.Contains((mine, other))) continue;
						other.gameObject.SendMessage("OnTriggerEnter", mine);
						mine.gameObject.SendMessage("OnTriggerEnter", other);
					}
				}
			}
			foreach ((Collider mine, Collider other) in touching)
			{
				if (!seen.Contains((mine, other)) && mine.gameObject.selfActive && other.gameObject.selfActive && !other.gameObject.destroyed)
				{
					other.gameObject.SendMessage("OnTriggerExit", mine);
					mine.gameObject.SendMessage("OnTriggerExit", other);
				}
			}
			touching = seen;
		}

		/// <summary>
		/// An enabled renderer is visible while its z lies between the main camera's z and that
		/// plus the far clip plane.
		/// </summary>
		static void Visibility()
		{
			Camera cam = Camera.main;
			if (cam == null) return;
			float near = cam.transform.position.z;
			foreach (GameObject go in Live())
			{
				Renderer r = go.renderer;
				if (r == null || !go.selfActive) continue;
				float z = go.transform.position.z;
				bool visible = r.enabled && z >= near && z <= near + cam.farClipPlane;
				if (visible == r.isVisible) continue;
				r.isVisible = visible;
				go.SendMessage(visible ? "OnBecameVisible" : "OnBecameInvisible");
			}
		}
	}
}
