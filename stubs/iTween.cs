// Stand-in for the iTween plug-in, which no registry serves: the two members the scripts call, Hash
// and MoveTo, moving "x" or "y" of a position after "delay" seconds over "time" seconds, eased out
// (easeOutQuint), on game time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string axis;
	float from, to, delay, time, elapsed;
	bool moving;

	public static Hashtable Hash (params object[] pairs)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < pairs.Length; i += 2)
			hash [pairs [i]] = pairs [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.axis = args.ContainsKey ("x") ? "x" : "y";
		tween.to = Convert.ToSingle (args [tween.axis]);
		tween.time = Convert.ToSingle (args ["time"]);
		tween.delay = Convert.ToSingle (args ["delay"]);
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		Vector3 p = transform.position;
		if (!moving) {
			moving = true;
			from = axis == "x" ? p.x : p.y;
		}
		float t = Mathf.Clamp01 ((elapsed - delay) / time);
		float v = from + (to - from) * (1 - (float)Math.Pow (1 - t, 5));
		transform.position = axis == "x" ? new Vector3 (v, p.y, p.z) : new Vector3 (p.x, v, p.z);
		enabled = t < 1;
	}
}
