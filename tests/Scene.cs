using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a first run of the game: an empty world, no stored preferences, and the scripts'
// statics as they are at start.
public abstract class Scene
{
	static readonly List<(FieldInfo, object)> start = typeof(gameConfigs).Assembly.GetTypes()
		.Where(t => !t.IsGenericTypeDefinition)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsInitOnly && !f.IsLiteral)
		.Select(f => (f, f.GetValue(null))).ToList();

	protected Scene()
	{
		PlayerPrefs.DeleteAll();
		restart();
	}

	// A new run of the game on the same device: the stored preferences stay.
	protected static void restart()
	{
		Host.Reset();
		AudioListener.volume = 1;
		Camera.current = null;
		foreach ((FieldInfo f, object v) in start) f.SetValue(null, v is List<string> l ? new List<string>(l) : v);
	}

	// An object of the scene, as the editor would place it.
	protected static GameObject make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		if (parent) go.transform.parent = parent;
		return go;
	}

	// A GUI texture object: its screen rectangle is the inset at the viewport position.
	protected static GUITexture gui(string name, float x = 0, float y = 0, float w = 100, float h = 100)
	{
		GameObject go = make(name, x, y);
		go.transform.localScale = Vector3.zero;
		GUITexture t = go.AddComponent<GUITexture>();
		t.pixelInset = new Rect(0, 0, w, h);
		return t;
	}

	protected static void click(float x, float y, bool down = true)
	{
		Host.SetInput(new Vector3(x, y, 0), down, !down);
		Host.Frame(0.02f);
	}

	protected static int logged(string text) { return Host.log.Count(l => l.Contains(text)); }

	protected static void touch(GameObject receiver, string message, GameObject other)
	{
		receiver.SendMessage(message, other.GetComponent<Collider>() ?? other.AddComponent<Collider>());
	}

	// A file that stands for what a server holds, reached by a file:// URL.
	protected static string file(string text)
	{
		string path = Path.Combine(Path.GetTempPath(), "served-" + Guid.NewGuid());
		File.WriteAllText(path, text);
		return new Uri(path).AbsoluteUri;
	}

	protected static string config(string st = "0_3_14_0", string mpad = "need=\"false\"", string promo = "need=\"false\"")
	{
		return file("<gameconfigs><mpad " + mpad + " /><g1 st=\"" + st + "\" /><g2 st=\"0_1_1_0\" />"
			+ "<mg1 linkto=\"http://more.example/p\" exitlinkto=\"http://more.example/pexit\" />"
			+ "<mg2 linkto=\"http://more.example/l\" exitlinkto=\"http://more.example/lexit\" /><promo " + promo + " /></gameconfigs>");
	}
}
