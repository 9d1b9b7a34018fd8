// Stand-in for iTween, the animation library, which no registry serves: a small working
// replacement of the members src/ calls. Each tween is a component that the engine's frames drive.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;
	string[] keys;
	Func<Vector3> get;
	Action<Vector3> set;
	float begin;
	Vector3? from;

	public static Hashtable Hash(params object[] pairs) {
		Hashtable h = new Hashtable();
		for (int i = 0; i < pairs.Length; i += 2)
			h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, args, () => target.transform.position, v => target.transform.position = v, "x", "y", "z");
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, args, () => target.transform.localScale, v => target.transform.localScale = v, "x", "y", "z");
	}

	// The alpha rides in x.
	public static void FadeTo(GameObject target, Hashtable args) {
		Launch(target, args, () => new Vector3(target.guiTexture.color.a, 0, 0), v => target.guiTexture.color.a = v.x, "alpha");
	}

	static void Launch(GameObject target, Hashtable args, Func<Vector3> get, Action<Vector3> set, params string[] keys) {
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.get = get;
		tween.set = set;
		tween.keys = keys;
	}

	float Arg(string key) {
		return Convert.ToSingle(args[key]);
	}

	float Ease(float t) {
		switch (((string)args["easetype"]).ToLowerInvariant()) {
			case "easeincubic": return t * t * t;
			case "easeoutquint": return (float)Math.Pow(t - 1, 5) + 1;
			case "easeoutelastic": return (float)(Math.Pow(2, -10 * t) * Math.Sin((10 * t - 0.75) * 2 * Math.PI / 3) + 1);
			// Any other ease type runs linear here, where iTween has many more curves.
			default: return t;
		}
	}

	void Start() {
		begin = Time.time;
	}

	void Update() {
		float t = (Time.time - begin - Arg("delay")) / Arg("time");
		if (t < 0)
			return;
		Vector3 v = get();
		if (from == null)
			from = v;
		for (int i = 0; i < keys.Length; i++)
			if (args.ContainsKey(keys[i]))
				v[i] = t < 1 ? from.Value[i] + (Arg(keys[i]) - from.Value[i]) * Ease(t) : Arg(keys[i]);
		set(v);
		if (t >= 1)
			gameObject.components.Remove(this);
	}
}
