// Stand-in for the iTween tween library: MoveTo and FadeTo, each a component that moves or fades its object
// frame by frame and sends oncomplete to it at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	bool fade, begun;
	float calledAt, delay, duration;
	Vector3 from;
	float fromAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { launch(target, args, false); }
	public static void FadeTo(GameObject target, Hashtable args) { launch(target, args, true); }

	static void launch(GameObject target, Hashtable args, bool fade)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.fade = fade;
		tween.calledAt = Time.time;
		tween.delay = number("delay", 0);
		tween.duration = number("time", 1);

		float number(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }
	}

	// The value k of the way from start to the key's value, which is set exactly at the end.
	float toward(string key, float start, float k)
	{
		float end = Convert.ToSingle(args[key]);
		return k >= 1 ? end : start + (end - start) * k;
	}

	float eased(float t)
	{
		string ease = ((args["easetype"] as string) ?? "").ToLowerInvariant();
		if (t >= 1) return 1;
		if (ease == "easeoutexpo") return 1 - (float)Math.Pow(2, -10 * t);
		if (ease == "easeinexpo") return t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
		return t;
	}

	Color color
	{
		get { return gameObject.guiTexture ? guiTexture.color : renderer.material.color; }
		set { if (gameObject.guiTexture) guiTexture.color = value; else renderer.material.color = value; }
	}

	void Update()
	{
		float elapsed = Time.time - calledAt - delay;
		if (elapsed < 0) return;
		if (!begun)
		{
			begun = true;
			from = transform.position;
			if (fade) fromAlpha = color.a;
		}
		float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration), k = eased(t);
		if (fade)
		{
			Color c = color;
			c.a = toward("alpha", fromAlpha, k);
			color = c;
		}
		else
		{
			Vector3 p = transform.position;
			if (args.ContainsKey("x")) p.x = toward("x", from.x, k);
			if (args.ContainsKey("y")) p.y = toward("y", from.y, k);
			if (args.ContainsKey("z")) p.z = toward("z", from.z, k);
			transform.position = p;
		}
		if (t < 1) return;
		Destroy(this);
		if (args["oncomplete"] is string message) gameObject.SendMessage(message);
	}
}
