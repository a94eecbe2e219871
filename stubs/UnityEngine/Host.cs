// Stand-in for the Unity player itself: the scene, the life cycle by reflection, coroutines, frames and the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// What Unity does around the scripts. The example and the tests drive it: Reset with a data folder,
	/// register scenes and assets by name, Load a scene, Step frames, Click, Trigger, Quit.
	/// </summary>
	public static class Host
	{
		internal static List<GameObject> roots = new List<GameObject>();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<Component> pendingStart = new List<Component>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingScene;
		static AsyncOperation pendingOperation;
		internal static bool building, buildingPrefab;

		/// <summary>Every line that Debug.Log printed, and every exception that a script threw.</summary>
		public static List<string> log = new List<string>();
		public static List<string> errors = new List<string>();
		public static int frame { get; private set; }

		public static void Reset(string dataFolder)
		{
			foreach (GameObject g in roots.ToArray()) DestroyNow(g);
			roots.Clear(); assets.Clear(); scenes.Clear(); pendingStart.Clear(); coroutines.Clear(); toDestroy.Clear();
			log.Clear(); errors.Clear();
			pendingScene = null; pendingOperation = null; building = buildingPrefab = false; Input.mouseDown = false;
			frame = 0; Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f; Time.timeScale = 1f;
			Directory.CreateDirectory(dataFolder);
			Application.persistentDataPath = dataFolder;
			Application.loadedLevelName = "";
			PlayerPrefs.Forget();
		}

		public static void Scene(string name, Action build) { scenes[name] = build; }
		public static void Asset(string name, Object asset) { assets[name] = asset; }

		/// <summary>A GameObject kept out of the scene: no life cycle, not found by Find. build adds its parts.</summary>
		public static GameObject Prefab(string name, Action<GameObject> build = null)
		{
			bool was = buildingPrefab;
			buildingPrefab = true;
			try
			{
				GameObject g = new GameObject(name);
				if (build != null) build(g);
				return g;
			}
			finally { buildingPrefab = was; }
		}

		/// <summary>Creates objects as a scene file would: fields first, then Awake and OnEnable for all.</summary>
		public static void Build(Action build)
		{
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject g in roots.ToArray()) Activate(g);
		}

		/// <summary>Unloads every root not kept by DontDestroyOnLoad, then builds the named scene.</summary>
		public static void Load(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.Log("Scene '" + name + "' couldn't be loaded: it is not in the build");
				return;
			}
			foreach (GameObject g in roots.ToArray())
			{
				if (!g.keep) DestroyNow(g);
			}
			Application.loadedLevelName = name;
			Debug.Log("== scene " + name + " ==");
			Build(scenes[name]);
		}

		internal static void RequestLoad(string name, AsyncOperation operation)
		{
			pendingScene = name;
			pendingOperation = operation;
		}

		public static void Run(float seconds, float frameLength = 1f / 30f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += frameLength) Step(frameLength);
		}

		/// <summary>One frame: Start, FixedUpdate, Update, coroutines, then destroys and scene loads.</summary>
		public static void Step(float frameLength = 1f / 30f)
		{
			frame++;
			// Real time is simulated: it grows by the frame length, not by the clock, so
			// WaitForSecondsRealtime waits a fixed number of Steps.
			Time.realtimeSinceStartup += frameLength;
			Time.deltaTime = frameLength * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts();
			// FixedUpdate runs exactly once per Step with the frame's deltaTime, whereas Unity
			// runs it on a fixed timestep, zero or more times a frame. No LateUpdate or OnGUI is
			// sent.
			foreach (Component c in Running()) Call(c, "FixedUpdate");
			foreach (Component c in Running()) Call(c, "Update");
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || !co.owner || !co.owner.gameObject.activeInHierarchy) co.done = true;
				else if (co.ready()) Advance(co);
			}
			coroutines.RemoveAll(co => co.done);
			EndOfFrame();
		}

		/// <summary>A tap on the object: OnMouseDown, and the mouse button down for that frame.</summary>
		public static void Click(GameObject g)
		{
			Input.mouseDown = true;
			// Every component of g gets OnMouseDown, whether or not g has a Collider or is active.
			// Unity sends it only for a collider under the pointer.
			foreach (Component c in g.components.ToArray()) Call(c, "OnMouseDown");
			Step();
			Input.mouseDown = false;
		}

		public static void Trigger(GameObject g, Collider other)
		{
			// Only g hears of the contact, whereas Unity sends OnTriggerEnter to the objects on
			// both sides, each with the other's collider.
			foreach (Component c in g.components.ToArray()) Call(c, "OnTriggerEnter", other);
		}

		/// <summary>
		/// Only saves PlayerPrefs; no OnApplicationQuit is sent, unlike Unity.
		/// </summary>
		public static void Quit() { PlayerPrefs.Save(); }

		/// <summary>The saved and unsaved PlayerPrefs, for the host to list.</summary>
		public static IReadOnlyDictionary<string, object> Prefs { get { return PlayerPrefs.Data; } }

		/// <summary>"A/B/C" is an object named C whose parent is B, whose parent is A; the host may look at inactive ones too.</summary>
		public static GameObject Find(string path, bool inactiveToo = true)
		{
			string[] parts = path.Split('/');
			foreach (GameObject g in Objects(inactiveToo))
			{
				Transform t = g.transform;
				int i = parts.Length - 1;
				while (i >= 0 && t != null && t.gameObject.name == parts[i])
				{
					t = t.parent;
					i--;
				}
				if (i < 0) return g;
			}
			return null;
		}

		/// <summary>Every object active in the scene, parents before children.</summary>
		internal static List<GameObject> ActiveObjects() { return Objects(false); }
		static List<GameObject> Objects(bool inactiveToo)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject g in roots.ToArray()) AddObjects(g, list, inactiveToo);
			return list;
		}
		static void AddObjects(GameObject g, List<GameObject> list, bool inactiveToo)
		{
			if ((!g.active && !inactiveToo) || g.destroyed) return;
			list.Add(g);
			foreach (Transform t in g.transform.children) AddObjects(t.gameObject, list, inactiveToo);
		}

		static List<Component> Running()
		{
			List<Component> list = new List<Component>();
			foreach (GameObject g in ActiveObjects())
			{
				foreach (Component c in g.components)
				{
					if (c.started && (!(c is Behaviour) || ((Behaviour)c).isEnabled)) list.Add(c);
				}
			}
			return list;
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 100; pass++)
			{
				List<Component> ready = pendingStart.FindAll(c => Object.Alive(c) && c.owner.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).isEnabled));
				if (ready.Count == 0) break;
				foreach (Component c in ready)
				{
					pendingStart.Remove(c);
					c.started = true;
					IEnumerator routine = Call(c, "Start") as IEnumerator;
					if (routine != null) StartCoroutine((MonoBehaviour)c, routine);
				}
			}
			pendingStart.RemoveAll(c => !Object.Alive(c));
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in toDestroy.ToArray())
			{
				if (d.Value > Time.time) continue;
				toDestroy.Remove(d);
				DestroyNow(d.Key);
			}
			if (pendingScene == null) return;
			if (pendingOperation != null && pendingOperation.progress < 0.9f)
			{
				// Progress climbs by a fixed 0.3 a frame (0, 0.3, 0.6, 0.9). The scene therefore
				// loads at the fourth end of frame counting the request's frame, not after real
				// loading work.
				pendingOperation.progress = Math.Min(0.9f, pendingOperation.progress + 0.3f);
				return;
			}
			string name = pendingScene;
			AsyncOperation operation = pendingOperation;
			pendingScene = null;
			pendingOperation = null;
			Load(name);
			if (operation != null)
			{
				operation.progress = 1f;
				operation.isDone = true;
			}
		}

		internal static Component Attach(GameObject g, Type type)
		{
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			// A component with no parameterless constructor is made without one, as Unity does.
			Component c = (Component)(ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type));
			if (c is Behaviour) ((Behaviour)c).isEnabled = true;
			c.owner = g;
			g.components.Add(c);
			return c;
		}

		/// <summary>Awake once, then OnEnable, for a component whose object is active in the scene.</summary>
		internal static void Wake(Component c)
		{
			if (building || !c.owner.activeInHierarchy) return;
			if (!c.awoken)
			{
				c.awoken = true;
				pendingStart.Add(c);
				Call(c, "Awake");
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.isEnabled && !b.onEnabled && c.owner.activeInHierarchy && Object.Alive(c))
			{
				b.onEnabled = true;
				Call(c, "OnEnable");
			}
		}

		internal static void ActivationChanged(GameObject g, bool was)
		{
			bool now = g.activeInHierarchy;
			if (was && !now) Deactivate(g);
			else if (!was && now) Activate(g);
		}

		static void Activate(GameObject g)
		{
			if (building || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
			{
				if (Object.Alive(c)) Wake(c);
			}
			foreach (Transform t in g.transform.children.ToArray()) Activate(t.gameObject);
		}

		static void Deactivate(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.onEnabled)
				{
					b.onEnabled = false;
					Call(c, "OnDisable");
				}
				StopCoroutines(c);
			}
			foreach (Transform t in g.transform.children.ToArray())
			{
				if (t.gameObject.active) Deactivate(t.gameObject);
			}
		}

		internal static void Destroy(Object o, float delay)
		{
			if (Object.Alive(o)) toDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + delay));
		}

		internal static void DestroyNow(Object o)
		{
			if (!Object.Alive(o)) return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null)
			{
				if (g.activeInHierarchy) Deactivate(g);
				Kill(g);
				if (g.transform.parentTransform != null) g.transform.parentTransform.children.Remove(g.transform);
				roots.Remove(g);
			}
			else if (c != null)
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.onEnabled) { b.onEnabled = false; Call(c, "OnDisable"); }
				if (c.awoken) Call(c, "OnDestroy");
				c.destroyed = true;
				c.owner.components.Remove(c);
				StopCoroutines(c);
			}
			else o.destroyed = true;
		}

		static void Kill(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (c.awoken) Call(c, "OnDestroy");
				c.destroyed = true;
				StopCoroutines(c);
			}
			g.destroyed = true;
			foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
		}

		/// <summary>
		/// Instantiate: a GameObject or Component clones its whole hierarchy, public and [SerializeField] fields
		/// copied, references into the hierarchy pointing at the clones; any other object is copied.
		/// </summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (source == null)
			{
				Object copy = original.Clone();
				copy.destroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building, wasPrefab = buildingPrefab;
			building = true;
			buildingPrefab = false;
			GameObject root;
			try
			{
				root = CopyTree(source, map);
				foreach (KeyValuePair<Object, Object> pair in map)
				{
					if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
				}
			}
			finally
			{
				building = wasBuilding;
				buildingPrefab = wasPrefab;
			}
			root.name = source.name + "(Clone)";
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			Activate(root);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (!(c is Transform)) map[c] = Attach(copy, c.GetType());
			}
			foreach (Transform child in source.transform.children)
			{
				CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Transform)
			{
				Transform a = (Transform)from, b = (Transform)to;
				b.localPosition = a.localPosition;
				b.localEuler = a.localEuler;
				b.localScale = a.localScale;
				return;
			}
			if (from is Behaviour) ((Behaviour)to).isEnabled = ((Behaviour)from).isEnabled;
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Auto-property backing fields, whose names start with <, are copied too,
					// though Unity's serialization skips them unless marked. Readonly fields keep
					// whatever the new component was created with.
					if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField)) || f.Name.StartsWith("<"))) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		/// <summary>References into the cloned hierarchy point at the clones; lists and arrays are copied.</summary>
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (o != null) return map.TryGetValue(o, out mapped) ? mapped : o;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// Any other reference, such as a plain class instance, ends up shared by original and
			// clone, whereas Unity copies serializable classes by value.
			return value;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(Component owner)
		{
			foreach (Coroutine co in coroutines)
			{
				if (co.owner == owner) co.done = true;
			}
		}

		/// <summary>Runs the coroutine to its next yield and works out when it may go on.</summary>
		static void Advance(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e)
			{
				Fail(co.owner, "coroutine", e);
				co.done = true;
				return;
			}
			int startFrame = frame;
			object y = co.routine.Current;
			Func<bool> next = () => frame > startFrame;
			if (y is WaitForSeconds)
			{
				float end = Time.time + ((WaitForSeconds)y).seconds;
				co.ready = () => next() && Time.time >= end;
			}
			else if (y is CustomYieldInstruction) co.ready = () => next() && !((CustomYieldInstruction)y).keepWaiting;
			else if (y is AsyncOperation) co.ready = () => ((AsyncOperation)y).isDone;
			else if (y is Coroutine) co.ready = () => ((Coroutine)y).done;
			else if (y is IEnumerator)
			{
				Coroutine inner = StartCoroutine(co.owner, (IEnumerator)y);
				co.ready = () => inner.done;
			}
			else co.ready = next;
		}

		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
				}
			}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a message method if the component has it; an exception is logged, as Unity does, and play goes on.</summary>
		internal static object Call(Component c, string name, params object[] args)
		{
			MethodInfo m = Method(c.GetType(), name, args.Length);
			if (m == null) return null;
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { Fail(c, name, e.InnerException); }
			return null;
		}

		static void Fail(Component c, string where, Exception e)
		{
			string s = e.GetType().Name + " in " + c.GetType().Name + "." + where + ": " + e.Message;
			errors.Add(s);
			Debug.Log(s);
		}
	}
}
