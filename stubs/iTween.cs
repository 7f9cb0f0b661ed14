// Stand-in for the iTween plug-in: each call adds one tween component to its target, which moves,
// scales or rotates it over the frames, loops or calls back on completion. Written from the callers.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// iTween's own EaseType has many more members, such as easeInQuad and spring; this stub has
	/// only these four.
	/// </summary>
	public enum EaseType { linear, easeInBack, easeOutBack, easeOutExpo }
	public enum LoopType { none, loop, pingPong }

	public bool isRunning;
	string kind;
	Hashtable args;
	Vector3 from, to, punch;
	float time = 1, delay, elapsed;
	bool paused, launched, backwards;
	EaseType easeType = EaseType.easeOutExpo;
	LoopType loopType = LoopType.none;

	/// <summary>
	/// An odd count drops the last key here without a word; iTween's own Hash logs an error and
	/// returns null instead.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", args); }

	public static void Stop(GameObject target) { foreach (var t in Tweens(target)) { t.isRunning = false; Destroy(t); } }
	public static void Pause(GameObject target) { foreach (var t in Tweens(target)) t.paused = true; }
	public static void Resume(GameObject target) { foreach (var t in Tweens(target)) t.paused = false; }

	static iTween[] Tweens(GameObject target)
	{
		return target.GetComponents<iTween>();
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.isRunning = true;
		if (args.ContainsKey("time")) tween.time = Number(args["time"]);
		if (args.ContainsKey("delay")) tween.delay = Number(args["delay"]);
		if (args.ContainsKey("easeType")) tween.easeType = (EaseType)args["easeType"];
		if (args.ContainsKey("loopType")) tween.loopType = (LoopType)args["loopType"];
		if (kind == "punch") tween.easeType = EaseType.linear;
	}

	static float Number(object value) { return Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture); }

	bool Local { get { return args.ContainsKey("isLocal") && (bool)args["isLocal"]; } }

	Vector3 Current
	{
		get
		{
			if (kind == "move") return Local ? transform.localPosition : transform.position;
			if (kind == "rotate") return transform.localEulerAngles;
			return transform.localScale;
		}
		set
		{
			if (kind == "move") { if (Local) transform.localPosition = value; else transform.position = value; }
			else if (kind == "rotate") transform.localEulerAngles = value;
			else transform.localScale = value;
		}
	}

	/// <summary>The start values are read when the delay ends; "speed" turns the distance into the time.</summary>
	void Begin()
	{
		launched = true;
		from = Current;
		to = args.ContainsKey("position") ? (Vector3)args["position"] : from;
		if (kind == "punch")
		{
			punch = new Vector3(Axis("x", 0), Axis("y", 0), Axis("z", 0));
			to = from;
			return;
		}
		to = new Vector3(Axis("x", to.x), Axis("y", to.y), Axis("z", to.z));
		if (args.ContainsKey("speed") && Number(args["speed"]) > 0) time = Vector3.Distance(from, to) / Number(args["speed"]);
	}

	float Axis(string key, float fallback) { return args.ContainsKey(key) ? Number(args[key]) : fallback; }

	static float Ease(EaseType ease, float t)
	{
		const float s = 1.70158f;
		switch (ease)
		{
			case EaseType.easeInBack: return t * t * ((s + 1) * t - s);
			case EaseType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
			case EaseType.easeOutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
			default: return t;
		}
	}

	void Update()
	{
		if (paused || !isRunning) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!launched) Begin();
		float p = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
		float e = Ease(easeType, backwards ? 1 - p : p);
		if (kind == "punch") Current = from + punch * (Mathf.Sin(e * Mathf.PI * 4) * (1 - e));
		else Current = from + (to - from) * e;
		if (p < 1) return;
		if (loopType != LoopType.none)
		{
			elapsed = delay;
			if (loopType == LoopType.pingPong) backwards = !backwards;
			return;
		}
		isRunning = false;
		Destroy(this);
		if (args.ContainsKey("onComplete"))
		{
			var target = args.ContainsKey("onCompleteTarget") ? (GameObject)args["onCompleteTarget"] : gameObject;
			target.SendMessage((string)args["onComplete"]);
		}
	}
}
