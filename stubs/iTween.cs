// Stand-in for the iTween plug-in, which no registry serves: a small working replacement. After
// "delay" seconds a tween moves, scales or turns its object from where it stands to the values
// given, over "time" seconds (1 where none is given), linearly at every ease type; "looptype"
// pingPong goes back and forth until replaced. A new tween of the same kind replaces the old one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutBounce, easeInOutBack, easeInBack, easeInBounce }
	public enum LoopType { pingPong }

	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (Component c in target.components.ToArray())
		{
			iTween tween = c as iTween;
			if (tween != null && tween.kind == kind)
			{
				tween.enabled = false;
				Destroy(tween);
			}
		}
		iTween fresh = target.AddComponent<iTween>();
		fresh.kind = kind;
		fresh.args = args;
	}

	float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Now
	{
		get
		{
			if (kind == "scale") return transform.localScale;
			if (kind == "rotate") return transform.eulerAngles;
			return Number("islocal", 0f) != 0f ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (kind == "rotate") transform.eulerAngles = value;
			else if (Number("islocal", 0f) != 0f) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0f), time = Number("time", 1f);
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = Now;
			to = args.ContainsKey("scale") ? (Vector3)args["scale"] : from;
			to = new Vector3(Number("x", to.x), Number("y", to.y), Number("z", to.z));
		}
		float t = time > 0f ? (elapsed - delay) / time : 1f;
		if (args.ContainsKey("looptype") && (LoopType)args["looptype"] == LoopType.pingPong)
		{
			t %= 2f;
			if (t > 1f) t = 2f - t;
		}
		else if (t >= 1f)
		{
			t = 1f;
			enabled = false;
			Destroy(this);
		}
		Now = from + (to - from) * t;
	}
}
