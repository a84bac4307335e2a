// Stand-in for Unity's object model: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string mName;
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name, while Unity's Object.ToString adds the type in parentheses after
		/// it.
		/// </summary>
		public override string ToString() { return destroyed ? "null" : name; }

		public static Object Instantiate(Object original) { return Host.Clone(original); }
		public static void Destroy(Object obj) { Host.destroyQueue.Add(obj); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Host.components.OfType<T>().Where(c => (c as Component).gameObject.activeInHierarchy).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
		internal Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.required) == null) AddComponent(r.required);
			return Attach((Component)Activator.CreateInstance(type, true));
		}
		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Host.components.Add(c);
			return c;
		}

		// Calls the method on each behaviour of an active object.
		public void SendMessage(string methodName)
		{
			var receivers = activeInHierarchy ? components.OfType<MonoBehaviour>().Where(b => Host.HasMethod(b, methodName)).ToList() : new List<MonoBehaviour>();
			if (receivers.Count == 0) Console.WriteLine("error: SendMessage " + methodName + " has no receiver!");
			foreach (var b in receivers) Host.Call(b, methodName);
		}

		/// <summary>
		/// Matches the whole name only; Unity's GameObject.Find also treats a name containing '/'
		/// as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }
		/// <summary>
		/// An undefined tag gives an empty array here, whereas Unity throws for a tag missing from
		/// its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		// Self, then children depth-first; active objects only.
		public T GetComponentInChildren<T>() where T : Component { return InChildren<T>(gameObject); }
		static T InChildren<T>(GameObject go) where T : Component
		{
			if (!go.activeInHierarchy) return null;
			T found = go.GetComponent<T>();
			foreach (var child in go.transform.children)
				found = found ?? InChildren<T>(child.gameObject);
			return found;
		}

		internal virtual Component Copy()
		{
			var c = (Component)MemberwiseClone();
			c.destroyed = false;
			return c;
		}
	}

	public class Transform : Component
	{
		Vector3 mPosition;
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// Rotation is kept per transform and is never passed to children, unlike Unity, where a
		/// child turns with its parent.
		/// </summary>
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		// World position; children move by the same offset.
		public Vector3 position
		{
			get { return mPosition; }
			set
			{
				Vector3 offset = value - mPosition;
				mPosition = value;
				foreach (var child in children) child.position += offset;
			}
		}

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Timer(this, methodName, time)); }
		public static void print(object message) { Debug.Log(message); }

		internal override Component Copy()
		{
			var b = (MonoBehaviour)base.Copy();
			b.awoken = b.started = false;
			return b;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type required;
		public RequireComponent(Type requiredComponent) { required = requiredComponent; }
	}
}
