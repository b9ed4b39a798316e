// Stand-in for the Unity engine: the host's part, the frame loop that Unity runs. Not Unity's API: these are the
// few members that a test or the example uses to play the engine (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroying = new List<Object>();
		internal static string levelToLoad;
		internal static int frameCount;
		static readonly List<string> levels = new List<string>();

		// Every line that Debug.Log, Debug.LogError and print wrote.
		public static readonly List<string> log = new List<string>();

		// Runs one frame of the given length: Start, FixedUpdate, Update, due invokes, coroutines, then the
		// frame's destroys and level load.
		public static void Frame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> all = live().ToList();
			foreach (MonoBehaviour b in all.Where(running).Where(b => !b.started).ToList())
			{
				b.started = true;
				if (call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
			}
			foreach (MonoBehaviour b in all.Where(running).ToList()) call(b, "FixedUpdate");
			foreach (MonoBehaviour b in all.Where(running).ToList()) call(b, "Update");
			foreach (MonoBehaviour b in all.Where(b => !b.destroyed))
				foreach (Invocation i in b.invokes.ToList())
					while (!b.destroyed && b.invokes.Contains(i) && Time.time >= i.at)
					{
						if (i.rate < 0) b.invokes.Remove(i);
						i.at += Math.Max(i.rate, 0.001f);
						call(b, i.method);
					}
			foreach (MonoBehaviour b in all.Where(b => !b.destroyed && b.gameObject.activeInHierarchy))
				foreach (Routine r in b.routines.ToList())
					if (r.ready && !r.step()) b.routines.Remove(r);
			endFrame();
			Input.clear();
		}

		// Runs frames of the given step for a span of time.
		public static void Run(float seconds, float step = 0.02f)
		{
			for (int n = (int)Math.Round(seconds / step); n > 0; n--) Frame(step);
		}

		// The next frame's input: where the mouse is, and whether button 0 goes down or up.
		public static void SetInput(Vector3 mousePosition, bool buttonDown, bool buttonUp)
		{
			Input.mousePosition = mousePosition;
			Input.buttonDown = buttonDown;
			Input.buttonUp = buttonUp;
		}

		// A key that goes down in the next frame.
		public static void PressKey(KeyCode key) { Input.key = key; }

		// Empties the world and sets the time back to 0.
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) remove(g);
			destroying.Clear();
			levelToLoad = null;
			Application.loadedLevelName = "";
			Time.time = Time.deltaTime = 0;
			Input.clear();
			log.Clear();
		}

		static IEnumerable<MonoBehaviour> live()
		{
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>());
		}

		static bool running(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void endFrame()
		{
			foreach (Object o in destroying.ToList())
			{
				if (o is GameObject g) remove(g);
				else if (o is Component c) { drop(c); c.gameObject.components.Remove(c); }
			}
			destroying.Clear();
			if (levelToLoad == null) return;
			foreach (GameObject g in objects.Where(g => g.transform.parent is null && !g.keep).ToList()) remove(g);
			Application.loadedLevelName = levelToLoad;
			if (!levels.Contains(levelToLoad)) levels.Add(levelToLoad);
			int index = levels.IndexOf(levelToLoad);
			levelToLoad = null;
			foreach (MonoBehaviour b in live().ToList())
				if (method(b.GetType(), "OnLevelWasLoaded", 1) is MethodInfo m) call(b, m, new object[] { index });
		}

		static void remove(GameObject g)
		{
			if (g.destroyed) return;
			foreach (Transform c in g.transform) remove(c.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) drop(c);
			objects.Remove(g);
		}

		// A behaviour that goes is told by OnDestroy, as Unity does.
		static void drop(Component c)
		{
			if (c.destroyed) return;
			c.destroyed = true;
			if (c is MonoBehaviour b) call(b, "OnDestroy");
		}

		internal static MethodInfo method(Type t, string name, int parameters)
		{
			for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
				if (m != null) return m;
			}
			return null;
		}

		internal static object call(MonoBehaviour b, string name)
		{
			MethodInfo m = method(b.GetType(), name, 0);
			return m == null ? null : call(b, m, null);
		}

		// A script's exception is logged and the frame goes on, as Unity does.
		internal static object call(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
		}
	}
}
