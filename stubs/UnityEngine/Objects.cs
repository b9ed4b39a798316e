// Stand-in for the Unity engine: objects, components, the transform hierarchy and the scripts' lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool dead(Object o) { return o is null || o.destroyed; }
		public static implicit operator bool(Object o) { return !dead(o); }
		public static bool operator ==(Object a, Object b) { return dead(a) || dead(b) ? dead(a) && dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object o) { Host.destroying.Add(o); }

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			// This stub accepts any object and keeps its root. Unity keeps only root objects, or
			// components on them, and warns for a child.
			go.transform.root.gameObject.keep = true;
		}

		// Prefabs are empty templates, so a copy is the object itself, placed.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// A component passed as the original throws here, whereas Unity clones its game object
			// and returns the copy's component.
			if (original is not GameObject g) throw new ArgumentException("The Object you want to instantiate is null.");
			// Only the name, tag, position and rotation carry over. No components or children are
			// copied, unlike Unity, which clones the whole hierarchy.
			GameObject copy = new GameObject(g.name + "(Clone)");
			copy.tag = g.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal bool keep;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool template)
		{
			this.name = name;
			transform = new Transform();
			attach(transform);
			if (!template) Host.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (activeInHierarchy) wake();
		}

		void wake()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.awake();
			foreach (Transform c in transform) if (c.gameObject.activeSelf) c.gameObject.wake();
		}

		void attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) b.awake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			attach(c);
			return c;
		}

		public Component AddComponent(string className)
		{
			Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className) ?? a.GetType("UnityEngine." + className)).First(x => x != null);
			Component c = (Component)Activator.CreateInstance(t);
			attach(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault(c => !c.destroyed);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			// Any tag is accepted, and an unmatched one gives null. Unity throws for a tag that is
			// not defined in the project.
			return Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public void SendMessage(string methodName) { send(methodName, new object[0]); }
		public void SendMessage(string methodName, object value) { send(methodName, new[] { value }); }

		void send(string methodName, object[] args)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = Host.method(b.GetType(), methodName, args.Length) ?? Host.method(b.GetType(), methodName, 0);
				if (m == null) continue;
				received = true;
				Host.call(b, m, m.GetParameters().Length == 0 ? null : args);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			// The parent's scale is not applied to the position, unlike Unity, so children of
			// scaled parents sit at other world positions.
			get { return parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentTransform is null ? this : parentTransform.root; } }
		/// <summary>
		/// Only a direct child's name is matched. Unity's FindChild also takes a slash-separated
		/// path.
		/// </summary>
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field, so changing it calls no OnEnable or OnDisable, as Unity would.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Routine> routines = new List<Routine>();
		internal readonly List<Invocation> invokes = new List<Invocation>();

		internal void awake()
		{
			if (awoken) return;
			awoken = true;
			Host.call(this, "Awake");
		}

		public static void print(object message) { Debug.Log(message); }

		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { body = routine };
			if (r.step()) routines.Add(r);
		}

		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Host.call(this, methodName)); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invocation { method = methodName, at = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }
	}

	internal class Routine
	{
		internal IEnumerator body;
		object waitingOn;
		int frame;

		// Runs the body up to its next yield; false once it has ended.
		internal bool step()
		{
			try { if (!body.MoveNext()) return false; }
			catch (Exception e) { Debug.LogError(e); return false; }
			waitingOn = body.Current;
			frame = Host.frameCount;
			return true;
		}

		internal bool ready
		{
			// Any yielded value other than WaitForSeconds waits one frame. A yielded IEnumerator
			// is not run to its end first, unlike Unity, which waits for a nested coroutine.
			get { return Host.frameCount > frame && (!(waitingOn is WaitForSeconds w) || Time.time >= w.until); }
		}
	}

	internal class Invocation
	{
		internal string method;
		internal float at, rate;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float until;
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
