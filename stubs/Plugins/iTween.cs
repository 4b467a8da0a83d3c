// Stand-in for iTween: ScaleTo really moves the object's local scale to the target over the time
// given, frame by frame; nothing else is called.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float start, duration;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		Vector3 current = target.transform.localScale;
		tween.from = current;
		tween.to = new Vector3(Get(args, "x", current.x), Get(args, "y", current.y), Get(args, "z", current.z));
		tween.start = Time.time;
		tween.duration = Get(args, "time", 1f);
	}

	static float Get(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;
	}

	void Update()
	{
		float t = duration <= 0 ? 1f : (Time.time - start) / duration;
		transform.localScale = Vector3.Lerp(from, to, t);
	}
}
