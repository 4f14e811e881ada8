// Stand-in for the iTween tween library, written from its callers: MoveTo, ScaleTo and FadeTo
// move, scale or fade (GUITexture colour alpha) the target over the frames, from where it is when
// the tween begins to the x/y/z/alpha given, over "time" seconds after "delay". Keys not given keep
// their value. Each tween is a component on the target; one that begins ends the same kind of tween
// running there. Ease types are read as linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float begin, time;
	bool running;
	Vector3 from;
	float fromAlpha;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { launch(target, "move", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { launch(target, "scale", args); }
	public static void FadeTo (GameObject target, Hashtable args) { launch(target, "fade", args); }

	static void launch (GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = number(args, "time", 1);
		tween.begin = Time.time + number(args, "delay", 0);
	}

	static float number (Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	bool local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 value
	{
		get { return kind == "scale" ? transform.localScale : local ? transform.localPosition : transform.position; }
		set {
			if (kind == "scale")
				transform.localScale = value;
			else if (local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Update ()
	{
		if (Time.time < begin)
			return;
		if (!running) {
			running = true;
			foreach (iTween other in gameObject.GetComponents<iTween>())
				if (other != this && other.running && other.kind == kind)
					Destroy(other);
			if (kind == "fade")
				fromAlpha = guiTexture ? guiTexture.color.a : 0;
			else
				from = value;
		}
		float t = time > 0 ? Mathf.Clamp((Time.time - begin) / time, 0, 1) : 1;
		if (kind == "fade") {
			if (guiTexture) {
				Color c = guiTexture.color;
				c.a = Mathf.Lerp(fromAlpha, number(args, "alpha", fromAlpha), t);
				guiTexture.color = c;
			}
		} else {
			Vector3 to = new Vector3(number(args, "x", from.x), number(args, "y", from.y), number(args, "z", from.z));
			value = Vector3.Lerp(from, to, t);
		}
		if (t >= 1)
			Destroy(this);
	}
}
