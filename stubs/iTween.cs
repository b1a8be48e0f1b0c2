// Stand-in for the iTween tweening plug-in: Hash and MoveTo with "x"/"y", "delay", "time" and
// "easeType". The tween is a behaviour on the moved object that really moves it over the frames,
// starting from where the object stands when the delay ends.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutQuint, linear }

	float begin, time;
	float? x, y;
	EaseType ease;
	Vector3 from;
	bool running;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.begin = Time.time + Value(args, "delay", 0);
		tween.time = Value(args, "time", 1);
		if (args.Contains("x")) tween.x = Value(args, "x", 0);
		if (args.Contains("y")) tween.y = Value(args, "y", 0);
		tween.ease = (EaseType)(args["easeType"] ?? EaseType.linear);
	}

	static float Value(Hashtable args, string key, float otherwise) { return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise; }

	void Update()
	{
		if (Time.time < begin) return;
		if (!running) from = transform.position;
		running = true;
		float done = Math.Min(1, (Time.time - begin) / time);
		float eased = ease == EaseType.linear ? done : 1 - (float)Math.Pow(1 - done, 5);
		Vector3 p = transform.position;
		if (x.HasValue) p.x = from.x + (x.Value - from.x) * eased;
		if (y.HasValue) p.y = from.y + (y.Value - from.y) * eased;
		transform.position = p;
		if (done >= 1) Destroy(this);
	}
}
