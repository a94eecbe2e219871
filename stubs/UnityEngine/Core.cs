// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Unity's null rules: a destroyed object equals null and is false.</summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>The copy that Instantiate makes of an object that is not a GameObject or Component.</summary>
		protected internal virtual Object Clone() { return (Object)MemberwiseClone(); }

		/// <summary>At the end of the frame, or after t seconds.</summary>
		public static void Destroy(Object o, float t = 0f) { Host.Destroy(o, t); }
		public static void DestroyImmediate(Object o) { Host.DestroyNow(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			// Keeps the root of o's hierarchy even when o is a child object, whereas Unity acts
			// only on root objects and warns for others.
			g.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original, null, null); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in Host.ActiveObjects())
			{
				if (type.IsInstanceOfType(g)) return g;
				foreach (Component c in g.components)
				{
					if (type.IsInstanceOfType(c)) return c;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, started, onEnabled;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		/// <summary>Calls OnEnable or OnDisable while the object is active in the scene.</summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && owner.activeInHierarchy && !Host.building)
				{
					if (value) Host.Wake(this);
					else if (onEnabled) { onEnabled = false; Host.Call(this, "OnDisable"); }
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		/// <summary>Starts the named coroutine method, converting the argument to its parameter's type.</summary>
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Host.Method(GetType(), methodName, value == null ? 0 : 1);
			object[] args = value == null ? null : new object[] { Convert.ChangeType(value, m.GetParameters()[0].ParameterType) };
			return StartCoroutine((IEnumerator)m.Invoke(this, args));
		}

		public void StopAllCoroutines() { Host.StopCoroutines(this); }
		/// <summary>
		/// Runs as a coroutine, so StopAllCoroutines cancels it here, while in Unity an Invoke
		/// stays pending until CancelInvoke.
		/// </summary>
		public void Invoke(string methodName, float time) { StartCoroutine(InvokeLater(methodName, time)); }

		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Host.Call(this, methodName);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, keep, prefab;
		string objectTag = "Untagged";

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public string tag { get { return objectTag; } set { objectTag = value; } }
		public bool activeSelf { get { return active; } }

		/// <summary>Active itself and all its parents, in the scene (not a prefab) and not destroyed.</summary>
		public bool activeInHierarchy
		{
			get { return !destroyed && active && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			prefab = Host.buildingPrefab;
			transform = (Transform)Host.Attach(this, typeof(Transform));
			if (!prefab) Host.roots.Add(this);
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			Host.ActivationChanged(this, was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = Host.Attach(this, type);
			if (activeInHierarchy) Host.Wake(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T) return (T)(object)c;
			}
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}
		public T[] GetComponents<T>() { return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray(); }
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.children)
			{
				if (!child.gameObject.active) continue;
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		/// <summary>Active objects only; "A/B/C" is an object named C whose parent is B, whose parent is A.</summary>
		public static GameObject Find(string path) { return Host.Find(path, false); }

		/// <summary>
		/// Any tag that no active object carries gives null here, whereas Unity throws for a tag
		/// not defined in the tag manager.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in Host.ActiveObjects())
			{
				if (g.tag == tag) return g;
			}
			return null;
		}
	}

	/// <summary>Position is the parent's position plus localPosition; rotations are Euler angles in [0, 360).</summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 localEuler;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			// The parent's rotation and scale play no part, unlike Unity, where a child's offset
			// turns and scales with its parent.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Vector3 localEulerAngles { get { return localEuler; } set { localEuler = Quaternion.Normalize(value); } }
		public Vector3 eulerAngles
		{
			// Euler angles are added per axis. This matches Unity's composition of rotations only
			// in simple cases, such as turns about a single axis.
			get { return parentTransform == null ? localEuler : Quaternion.Normalize(parentTransform.eulerAngles + localEuler); }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); } set { eulerAngles = value.eulerAngles; } }
		public Quaternion localRotation { get { return Quaternion.Euler(localEuler.x, localEuler.y, localEuler.z); } set { localEulerAngles = value.eulerAngles; } }

		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 worldPosition = position, worldEuler = eulerAngles;
			bool was = gameObject.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove(this);
			else Host.roots.Remove(gameObject);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			else if (!gameObject.prefab) Host.roots.Add(gameObject);
			if (worldPositionStays)
			{
				position = worldPosition;
				eulerAngles = worldEuler;
			}
			Host.ActivationChanged(gameObject, was);
		}

		/// <summary>A path relative to this transform; inactive children are found too.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		/// <summary>
		/// Adds the angles to the local Euler angles, whereas Unity by default composes the turn as
		/// a rotation in local space.
		/// </summary>
		public void Rotate(float x, float y, float z) { localEulerAngles = localEuler + new Vector3(x, y, z); }
		public void Rotate(Vector3 angles) { Rotate(angles.x, angles.y, angles.z); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
