// Stand-in for the iTween plug-in, which no registry serves: Hash and ScaleTo only. Each ScaleTo adds a component
// that, after "delay" seconds, scales x and y linearly to the given values over "time" seconds of the frame loop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutBack, easeOutElastic }

	Hashtable args;
	float elapsed;
	Vector3 from;
	bool begun;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	float Get(string key)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;
	}

	void Update()
	{
		float delay = Get("delay"), time = Get("time");
		elapsed += Time.deltaTime;
		if (elapsed < delay - 1e-4f)
			return;
		if (!begun)
			from = transform.localScale;
		begun = true;
		float t = time > 0 ? (elapsed - delay) / time : 1;
		if (t > 0.9999f)
			t = 1;
		transform.localScale = new Vector3(from.x + (Get("x") - from.x) * t, from.y + (Get("y") - from.y) * t, transform.localScale.z);
		if (t == 1)
			Destroy(this);
	}
}
