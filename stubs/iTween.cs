// Stand-in for the iTween tweening plug-in, written from the game's calls to it: only the members they
// use. A tween is an iTween behaviour on the object that moves, turns, scales or shakes it over frames.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { none, pingPong }
	public enum EaseType { linear }

	// The Hashtable key that names the tween's kind: position, rotation, scale or amount (a shake).
	string kind;
	Hashtable args;
	Vector3 from, to;
	float clock;
	bool running;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }

	/// <summary>Puts the object at position and moves it back to where it was.</summary>
	public static void MoveFrom(GameObject target, Vector3 position, float time) {
		Vector3 end = target.transform.position;
		target.transform.position = position;
		MoveTo(target, end, time);
	}

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotation", args); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "amount", args); }

	public static void Stop(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>())
			Destroy(tween);
	}

	/// <summary>A new tween replaces one of the same kind on the object.</summary>
	static void Launch(GameObject target, string kind, Hashtable args) {
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.kind == kind)
				Destroy(old);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number(string key, float otherwise) {
		return args.Contains(key) ? System.Convert.ToSingle(args[key]) : otherwise;
	}

	bool Local { get { return args.Contains("islocal") && (bool)args["islocal"]; } }

	Vector3 Current {
		get {
			if (kind == "rotation")
				return transform.eulerAngles;
			if (kind == "scale")
				return transform.localScale;
			return Local ? transform.localPosition : transform.position;
		}
		set {
			if (kind == "rotation")
				transform.rotation = Quaternion.Euler(value);
			else if (kind == "scale")
				transform.localScale = value;
			else if (Local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	/// <summary>Waits delay, then runs linearly over time; pingPong goes back and forth until stopped.</summary>
	void Update () {
		clock += Time.deltaTime;
		float delay = Number("delay", 0), time = Number("time", 1);
		if (clock < delay)
			return;
		if (!running) {
			running = true;
			from = Current;
			Transform place = args[kind] as Transform;
			to = place != null ? place.position : (Vector3)args[kind];
		}
		float t = time > 0 ? (clock - delay) / time : 1;
		bool loop = args.Contains("looptype") && (LoopType)args["looptype"] == LoopType.pingPong;
		if (loop) {
			t %= 2;
			if (t > 1)
				t = 2 - t;
		} else if (t > 1) {
			t = 1;
		}
		if (kind == "amount") {
			// A shake jitters by up to amount, shrinking to nothing, and ends where it began.
			Vector3 jitter = new Vector3(Random.Range(-1f, 1f) * to.x, Random.Range(-1f, 1f) * to.y, Random.Range(-1f, 1f) * to.z);
			Current = from + jitter * (1 - t);
		} else {
			Current = from + (to - from) * t;
		}
		if (t >= 1 && !loop) {
			if (args.Contains("oncomplete")) {
				GameObject receiver = args["oncompletetarget"] as GameObject;
				(receiver != null ? receiver : gameObject).SendMessage((string)args["oncomplete"]);
			}
			Destroy(this);
		}
	}
}
