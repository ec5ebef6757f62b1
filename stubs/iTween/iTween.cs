// Stand-in for iTween (tweening): MoveBy, the camera fade overlay and AudioTo, each run by a
// component on its target that eases over "time" after "delay" and then sends "oncomplete" to
// "oncompletetarget" (the target itself when none is named). Keys are read case-insensitively.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	const float DefaultTime = 1f;

	/// <summary>The camera fade overlay: how dark the screen is (0 clear, 1 black).</summary>
	public class CameraFade : MonoBehaviour
	{
		public float alpha;
	}

	static GameObject fadeObject;

	Hashtable args;
	Action<float> apply;
	Action begin;
	float elapsed, time, delay;
	bool begun;
	string ease;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	static iTween Launch(GameObject target, Hashtable args, Action begin, Action<float> apply)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.time = Number(args, "time", DefaultTime);
		tween.delay = Number(args, "delay", 0f);
		tween.ease = args.ContainsKey("easetype") ? args["easetype"].ToString() : "easeOutExpo";
		tween.begin = begin;
		tween.apply = apply;
		return tween;
	}

	/// <summary>Moves by x, y and z (in the target's own axes).</summary>
	public static void MoveBy(GameObject target, Hashtable args)
	{
		Vector3 by = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
		Vector3 start = Vector3.zero;
		Transform t = target.transform;
		Launch(target, args, () => start = t.position, k => t.position = start + t.rotation * (by * k));
	}

	public static void CameraFadeAdd()
	{
		if (fadeObject) return;
		fadeObject = new GameObject("iTween Camera Fade");
		fadeObject.AddComponent<CameraFade>();
	}

	/// <summary>The overlay starts at "amount" and clears.</summary>
	public static void CameraFadeFrom(Hashtable args)
	{
		CameraFadeAdd();
		CameraFade fade = fadeObject.GetComponent<CameraFade>();
		float amount = Number(args, "amount", 1f);
		fade.alpha = amount;
		Launch(fadeObject, args, null, k => fade.alpha = amount * (1 - k));
	}

	/// <summary>The overlay goes from where it is to "amount".</summary>
	public static void CameraFadeTo(Hashtable args)
	{
		CameraFadeAdd();
		CameraFade fade = fadeObject.GetComponent<CameraFade>();
		float amount = Number(args, "amount", 1f), from = 0;
		Launch(fadeObject, args, () => from = fade.alpha, k => fade.alpha = from + (amount - from) * k);
	}

	/// <summary>Takes the target's AudioSource volume to "volume".</summary>
	public static void AudioTo(GameObject target, Hashtable args)
	{
		AudioSource source = target.GetComponent<AudioSource>();
		float to = Number(args, "volume", 1f), from = 0;
		Launch(target, args, () => from = source.volume, k => source.volume = from + (to - from) * k);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			if (begin != null) begin();
		}
		float t = time <= 0 ? 1f : Mathf.Clamp01((elapsed - delay) / time);
		apply(Ease(ease, t));
		if (t < 1f) return;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage(args["oncomplete"].ToString(), args.ContainsKey("oncompleteparams") ? args["oncompleteparams"] : null);
		}
	}

	static float Ease(string name, float t)
	{
		switch (name.ToLowerInvariant())
		{
			case "linear": return t;
			case "easeinoutexpo":
				if (t <= 0 || t >= 1) return t;
				return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : (2 - (float)Math.Pow(2, -20 * t + 10)) / 2;
			default: // easeOutExpo
				return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
		}
	}
}
