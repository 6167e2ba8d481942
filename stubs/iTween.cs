// Stand-in for the iTween plug-in, which cannot be had here: a tween is a script on the object it
// moves or scales. It waits its delay, eases its object to the target over its time, then sends
// oncomplete to oncompletetarget; pingPong goes back and forth for ever.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeOutSine }
	public enum LoopType { none, pingPong }

	Hashtable args;
	bool scale, running;
	float elapsed;
	Vector3 from, to;

	// Keys are matched without regard to case, as the scripts write them both ways.
	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) => Launch (target, args, false);

	public static void ScaleTo (GameObject target, Hashtable args) => Launch (target, args, true);

	static void Launch (GameObject target, Hashtable args, bool scale)
	{
		var tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.scale = scale;
	}

	public static void Pause (GameObject target)
	{
		foreach (var tween in target.GetComponents<iTween> ()) tween.enabled = false;
	}

	public static void Resume (GameObject target)
	{
		foreach (var tween in target.GetComponents<iTween> ()) tween.enabled = true;
	}

	float Get (string key, float otherwise) => args.Contains (key) ? (float)args[key] : otherwise;

	float Ease (float t)
	{
		switch (args["easetype"])
		{
		case EaseType.easeOutBack:
			t -= 1;
			return t * t * (2.70158f * t + 1.70158f) + 1;
		case EaseType.easeOutSine:
			return Mathf.Sin (t * (float)Math.PI / 2);
		default:
			return t;
		}
	}

	void Update ()
	{
		float delay = Get ("delay", 0);
		if ((elapsed += Time.deltaTime) < delay) return;
		if (!running)
		{
			running = true;
			from = scale ? transform.localScale : transform.position;
			to = args.Contains ("position") ? (Vector3)args["position"] : from;
			to = new Vector3 (Get ("x", to.x), Get ("y", to.y), to.z);
		}
		float t = Math.Min (1, (elapsed - delay) / Get ("time", 1));
		var value = t < 1 ? from + (to - from) * Ease (t) : to;
		if (scale) transform.localScale = value;
		else transform.position = value;
		if (t < 1) return;
		if (args["looptype"] is LoopType.pingPong)
		{
			(from, to) = (to, from);
			elapsed = delay;
			return;
		}
		Destroy (this);
		var message = args["oncomplete"] as string;
		if (!string.IsNullOrEmpty (message)) ((GameObject)args["oncompletetarget"] ?? gameObject).SendMessage (message);
	}
}
