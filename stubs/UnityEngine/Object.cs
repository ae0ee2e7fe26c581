// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour): a plain scene kept in memory, with no renderer. Engine.cs runs it, Host.cs drives it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";

		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		internal Object CloneShallow() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) Engine.Destroy(go);
			else if (obj is Component c && !(c is Transform)) Engine.Destroy(c);
			else if (!ReferenceEquals(obj, null)) obj.destroyed = true;
		}

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }

		public static Object FindObjectOfType(System.Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static Object[] FindObjectsOfType(System.Type type)
		{
			return Engine.ActiveObjects().SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray<Object>();
		}

		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		internal bool inScene;

		internal bool kept;

		bool active = true;

		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			this.inScene = inScene;
			if (inScene) Engine.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			if (!value && activeInHierarchy) Engine.Activate(this, false);
			active = value;
			if (value && activeInHierarchy) Engine.Activate(this, true);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)System.Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) Engine.Enable(b);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public bool CompareTag(string tag) { return this.tag == tag; }

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.ActiveObjects().Where(go => go.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public bool CompareTag(string tag) { return gameObject.tag == tag; }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		Transform parentTransform;

		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		// Positions add up along the parents; rotation and scale are not applied.
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Setting the parent keeps the world position, as in Unity.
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

		public void Translate(Vector3 translation) { position += translation; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		internal bool started;

		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null);
			return Engine.StartCoroutine(this, routine, methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }

		public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)System.Activator.CreateInstance(typeof(T), true); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;

		internal string methodName;

		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();

		internal object wait;

		internal long frame;

		internal double until;

		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate { }

	public class Collision2D { }

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
	}

	// Marks a body that solid colliders stop; it holds no physics of its own.
	public class Rigidbody2D : Component { }

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute { }

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class HideInInspector : System.Attribute { }

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class HeaderAttribute : System.Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
