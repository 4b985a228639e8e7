// Stand-in for the iTween tween plug-in: only the members that src/ calls, written from how src/
// uses them. Each tween is a component on the tweened object, so the frame loop updates it over
// game time like any other; it moves, turns or scales the object and sends onComplete at its end.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutBounce, easeInOutCirc, easeInBack }
	public enum LoopType { none, loop, pingPong }

	static readonly System.Random shake = new System.Random();
	string kind;
	Hashtable args;
	bool local, running;
	float delay, time, elapsed;
	EaseType ease;
	LoopType loop;
	Vector3 from, to;

	/// <summary>Keys are matched without regard to case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);
	public static void RotateBy(GameObject target, Hashtable args) => Launch(target, "rotateby", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
	public static void ShakeRotation(GameObject target, Hashtable args) => Launch(target, "shake", args);

	/// <summary>Ends the object's tweens without their onComplete.</summary>
	public static void Stop(GameObject target)
	{
		target.components.RemoveAll(c => c is iTween);
	}

	/// <summary>Resumes the object's paused tweens.</summary>
	public static void Resume(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>()) tween.enabled = true;
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.local = args["islocal"] is bool b && b;
		tween.delay = Number("delay", args, 0f);
		tween.ease = args["easetype"] is string e ? Enum.Parse<EaseType>(e, true) : (EaseType)(args["easetype"] ?? EaseType.linear);
		tween.loop = args["looptype"] is string l ? Enum.Parse<LoopType>(l, true) : (LoopType)(args["looptype"] ?? LoopType.none);
		if (tween.delay <= 0f) tween.Begin();
	}

	static float Number(string key, Hashtable args, float otherwise) => args[key] == null ? otherwise : Convert.ToSingle(args[key]);

	static Vector3 Axes(Hashtable args, string whole, Vector3 v)
	{
		if (args[whole] is Vector3 all) return all;
		return new Vector3(Number("x", args, v.x), Number("y", args, v.y), Number("z", args, v.z));
	}

	Vector3 Current()
	{
		switch (kind)
		{
			case "move": return local ? transform.localPosition : transform.position;
			case "scale": return transform.localScale;
			default: return local ? transform.localEulerAngles : transform.eulerAngles;
		}
	}

	/// <summary>Takes the start and end values now; a running tween of the same kind gives way.</summary>
	void Begin()
	{
		string family = kind.StartsWith("rotate") ? "rotate" : kind;
		gameObject.components.RemoveAll(c => c is iTween t && t != this && t.running && (t.kind.StartsWith("rotate") ? "rotate" : t.kind) == family);
		running = true;
		from = Current();
		if (kind == "move") to = Axes(args, "position", from);
		else if (kind == "scale") to = Axes(args, "scale", from);
		else if (kind == "rotateby" || kind == "shake") to = from + Axes(args, "amount", new Vector3(0f, 0f, 0f));
		else
		{
			Vector3 target = Axes(args, "rotation", from);
			to = new Vector3(from.x + Turn(from.x, target.x), from.y + Turn(from.y, target.y), from.z + Turn(from.z, target.z));
		}
		Vector3 d = to - from;
		float distance = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		time = args["time"] != null ? Number("time", args, 1f) : args["speed"] != null ? distance / Number("speed", args, 1f) : 1f;
		if (time <= 0f) Finish();
	}

	/// <summary>The shortest turn, in degrees, from one angle to another.</summary>
	static float Turn(float a, float b) => ((b - a) % 360f + 540f) % 360f - 180f;

	void Update()
	{
		if (!running)
		{
			elapsed += Time.deltaTime;
			if (elapsed >= delay - 1e-4f) { elapsed = 0f; Begin(); }
			return;
		}
		elapsed += Time.deltaTime;
		float p = elapsed / time;
		if (loop == LoopType.loop) p %= 1f;
		else if (loop == LoopType.pingPong) p = p % 2f > 1f ? 2f - p % 2f : p % 2f;
		else if (p >= 1f - 1e-4f) { Finish(); return; }
		Apply(p);
	}

	void Apply(float p)
	{
		float e = Ease(ease, p);
		Vector3 v = from + (to - from) * e;
		if (kind == "shake")
			v = from + new Vector3((float)(shake.NextDouble() * 2 - 1) * (to.x - from.x), (float)(shake.NextDouble() * 2 - 1) * (to.y - from.y), (float)(shake.NextDouble() * 2 - 1) * (to.z - from.z)) * (1f - p);
		if (kind == "move" && local) transform.localPosition = v;
		else if (kind == "move") transform.position = v;
		else if (kind == "scale") transform.localScale = v;
		else if (local) transform.localEulerAngles = v;
		else transform.eulerAngles = v;
	}

	/// <summary>Sets the end value, removes the tween and sends onComplete.</summary>
	void Finish()
	{
		Apply(1f);
		gameObject.components.Remove(this);
		if (args["oncomplete"] is string method)
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(method);
	}

	static float Ease(EaseType type, float p)
	{
		switch (type)
		{
			case EaseType.easeInOutCirc:
				return p < 0.5f ? (1f - MathF.Sqrt(1f - 4f * p * p)) / 2f : (MathF.Sqrt(1f - MathF.Pow(2f - 2f * p, 2f)) + 1f) / 2f;
			case EaseType.easeInBack:
				return 2.70158f * p * p * p - 1.70158f * p * p;
			case EaseType.easeInOutBounce:
				return p < 0.5f ? (1f - Bounce(1f - 2f * p)) / 2f : (1f + Bounce(2f * p - 1f)) / 2f;
			default:
				return p;
		}
	}

	static float Bounce(float p)
	{
		if (p < 1f / 2.75f) return 7.5625f * p * p;
		if (p < 2f / 2.75f) return 7.5625f * (p -= 1.5f / 2.75f) * p + 0.75f;
		if (p < 2.5f / 2.75f) return 7.5625f * (p -= 2.25f / 2.75f) * p + 0.9375f;
		return 7.5625f * (p -= 2.625f / 2.75f) * p + 0.984375f;
	}
}
