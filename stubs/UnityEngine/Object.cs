// Stand-in for Unity 4's UnityEngine object model (Object, GameObject, Component, Transform and the
// behaviours): only what the game's scripts and the iTween stand-in call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static int created;
		internal int id = ++created;
		// dying: Destroy was called and takes effect at the end of the frame; destroyed: gone.
		internal bool dying, destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object Clone()
		{
			Object copy = (Object)MemberwiseClone();
			copy.id = ++created;
			copy.dying = copy.destroyed = false;
			return copy;
		}

		/// <summary>Copies a GameObject with its components and children, at the root.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and any other Object fails this cast, whereas
			// Unity's Instantiate also clones components and assets.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		public static void Destroy(Object obj, float t)
		{
			if (obj == null)
				return;
			if (t <= 0)
			{
				obj.dying = true;
				if (obj is GameObject)
					foreach (Transform child in ((GameObject)obj).transform.Subtree())
						child.gameObject.dying = true;
			}
			Host.Doom(obj, t);
		}

		public static Object FindObjectOfType(Type type)
		{
			return Host.Live().SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c) && !c.dying);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Sends OnEnable or OnDisable to the awoken behaviours whose activity changes.</summary>
		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				foreach (Transform t in transform.Subtree())
					if (t.gameObject.activeInHierarchy == value)
						t.gameObject.Notify(value ? "OnEnable" : "OnDisable");
		}

		internal void Notify(string message)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				if (b.awoken && b.enabled && !b.dying)
					b.Send(message);
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponents<T>().FirstOrDefault();
		}

		/// <summary>As in Unity, a component whose Destroy is pending is still found until the frame ends.</summary>
		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>The component wakes on the next frame, after its fields are set, as an inspector would.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			if (c is BoxCollider2D && sr != null && sr.sprite != null)
				(c as BoxCollider2D).size = new Vector2(sr.sprite.rect.width / 100f, sr.sprite.rect.height / 100f);
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject g = new GameObject(name) { tag = tag, active = active };
			g.transform.parent = parent;
			g.transform.localPosition = transform.localPosition;
			g.transform.localScale = transform.localScale;
			g.transform.rotation = transform.rotation;
			foreach (Component c in components)
			{
				if (c is Transform)
					continue;
				// Fields are copied shallowly, so a reference that points into the original
				// hierarchy still points there in the copy. Unity instead remaps such references
				// to the clone's own objects.
				Component k = (Component)c.Clone();
				// Copied behaviours wake at the next Host.Frame; Unity runs Awake on an active
				// copy within Instantiate itself.
				if (k is Behaviour)
					((Behaviour)k).awoken = ((Behaviour)k).started = false;
				g.Attach(k);
			}
			foreach (Transform child in transform)
				child.gameObject.Copy(g.transform);
			return g;
		}

		/// <summary>Calls the method, private too, on every script of an active object.</summary>
		public void SendMessage(string methodName)
		{
			// A message that no script handles is dropped silently here, whereas Unity's default
			// RequireReceiver option logs an error.
			Send(methodName, null);
		}

		internal void Send(string message, object arg)
		{
			if (!activeInHierarchy)
				return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				if (!b.dying)
					b.Send(message, arg);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// Any tag is accepted, and one that nothing carries gives an empty array. Unity throws
			// for a tag that is not defined in the project.
			return Host.Live().Where(g => g.tag == tag).ToArray();
		}

		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }

		public Collider2D collider2D { get { return owner.collider2D; } }
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }
	}

	public class Behaviour : Component
	{
		internal bool awoken, started;
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour && awoken && gameObject.activeInHierarchy)
					((MonoBehaviour)this).Send(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Runs a message, private or inherited; like Unity, an exception is logged and play goes on.</summary>
		internal void Send(string message, object arg = null)
		{
			MethodInfo m = Find(GetType(), message);
			if (m == null)
				return;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(GetType().Name + "." + message + ": " + e.InnerException);
			}
		}

		static MethodInfo Find(Type type, string message)
		{
			string key = type.FullName + "." + message;
			MethodInfo m;
			if (methods.TryGetValue(key, out m))
				return m;
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(message, all);
			return methods[key] = m;
		}

		public void Invoke(string methodName, float time) { Host.Schedule(this, methodName, null, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.Schedule(this, methodName, null, time, repeatRate);
		}

		public bool IsInvoking(string methodName) { return Host.Invoking(this, methodName); }

		/// <summary>Runs to the first yield now; the rest resumes on later frames.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Schedule(this, null, routine, 0, 0);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;

		internal Transform() { }

		/// <summary>The parent's position plus the local one; parents' rotation and scale are not applied.</summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		internal IEnumerable<Transform> Subtree()
		{
			return new[] { this }.Concat(children.ToList().SelectMany(c => c.Subtree()));
		}
	}
}
