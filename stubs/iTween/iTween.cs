// Stand-in for the iTween animation library: moves along a path or to a height, and scales, each as a
// component on the moved object that runs on scaled time and removes itself at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutQuart, easeOutBack }

	bool bScale, bStarted;
	Vector3[] path;
	Vector3 from, to;
	bool bX, bY, bZ;
	float fTime, fDelay, fElapsed;
	EaseType ease;
	string onComplete;

	/// <summary>
	/// Pairs of key and value; keys are matched in any case.
	/// </summary>
	public static Hashtable Hash(params object[] args) {
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) {
		Launch(target, Hash("x", scale.x, "y", scale.y, "z", scale.z, "time", time), true);
	}

	/// <summary>
	/// Ends every tween on the object where it stands.
	/// </summary>
	public static void Stop(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>())
			Destroy(tween);
	}

	public static void PutOnPath(GameObject target, Vector3[] path, float percent) {
		target.transform.position = PointOnPath(path, percent);
	}

	static void Launch(GameObject target, Hashtable args, bool bScale) {
		// A new tween of the same kind replaces the running one.
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.bScale == bScale)
				Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.bScale = bScale;
		tween.path = args["path"] as Vector3[];
		tween.bX = args.ContainsKey("x");
		tween.bY = args.ContainsKey("y");
		tween.bZ = args.ContainsKey("z");
		tween.to = new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z"));
		tween.fTime = Number(args, "time");
		tween.fDelay = Number(args, "delay");
		object ease = args["easetype"];
		tween.ease = ease is EaseType type ? type : ease == null ? EaseType.linear : (EaseType)Enum.Parse(typeof(EaseType), ease.ToString(), true);
		tween.onComplete = args["oncomplete"] as string;
	}

	static float Number(Hashtable args, string key) {
		return args[key] == null ? 0 : Convert.ToSingle(args[key]);
	}

	/// <summary>
	/// The point at that share of the path's length, the path running straight from node to node.
	/// </summary>
	static Vector3 PointOnPath(Vector3[] path, float percent) {
		float length = 0;
		for (int i = 1; i < path.Length; i++)
			length += Vector3.Distance(path[i - 1], path[i]);
		float left = Mathf.Clamp01(percent) * length;
		for (int i = 1; i < path.Length; i++) {
			float step = Vector3.Distance(path[i - 1], path[i]);
			if (left <= step && step > 0)
				return Vector3.Lerp(path[i - 1], path[i], left / step);
			left -= step;
		}
		return path[path.Length - 1];
	}

	static float Ease(EaseType type, float t) {
		switch (type) {
		case EaseType.easeOutQuart:
			return 1 - (1 - t) * (1 - t) * (1 - t) * (1 - t);
		case EaseType.easeOutBack:
			t -= 1;
			return t * t * (2.70158f * t + 1.70158f) + 1;
		default:
			return t;
		}
	}

	void Update() {
		fElapsed += Time.deltaTime;
		if (fElapsed < fDelay)
			return;
		if (!bStarted) {
			bStarted = true;
			from = bScale ? transform.localScale : transform.position;
			to = new Vector3(bX ? to.x : from.x, bY ? to.y : from.y, bZ ? to.z : from.z);
		}
		float t = fTime > 0 ? Mathf.Clamp01((fElapsed - fDelay) / fTime) : 1;
		float eased = Ease(ease, t);
		if (path != null)
			transform.position = PointOnPath(path, eased);
		else if (bScale)
			transform.localScale = Vector3.Lerp(from, to, eased);
		else
			transform.position = Vector3.Lerp(from, to, eased);
		if (t >= 1) {
			Destroy(this);
			if (onComplete != null)
				gameObject.SendMessage(onComplete);
		}
	}
}
