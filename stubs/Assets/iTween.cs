// Stand-in for the iTween tweening asset: MoveTo, ScaleTo, ShakePosition and PunchScale run over frames on a component added to the target, then send oncomplete.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One tween on its target object. Arguments (keys case-insensitive): position / scale / amount
/// (a Vector3), time (seconds, default 1), delay (seconds, default 0), easetype (easeinoutquad;
/// any other name runs linear), oncomplete, oncompletetarget (a GameObject, default the tweened
/// object).
/// The start values are read when the delay ends; time is scaled game time.
/// </summary>
public class iTween : MonoBehaviour
{
	private enum Kind
	{
		MoveTo,
		ScaleTo,
		ShakePosition,
		PunchScale
	}

	private Kind kind;
	private Dictionary<string, object> args;
	private float time;
	private float delay;
	private float elapsed;
	private bool started;
	private bool stopped;
	private Vector3 from;
	private Vector3 to;

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.MoveTo, args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.ScaleTo, args);
	}

	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Launch(target, Kind.ShakePosition, args);
	}

	public static void PunchScale(GameObject target, Hashtable args)
	{
		Launch(target, Kind.PunchScale, args);
	}

	/// <summary>Ends every tween on the target where it stands; no oncomplete is sent.</summary>
	public static void Stop(GameObject target)
	{
		if (target == null)
		{
			return;
		}
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.End();
		}
	}

	private static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		if (target == null)
		{
			Debug.LogWarning("iTween: " + kind + " on a missing object");
			return;
		}
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		if (args != null)
		{
			foreach (DictionaryEntry entry in args)
			{
				tween.args[entry.Key.ToString()] = entry.Value;
			}
		}
		tween.time = tween.Number("time", 1f);
		tween.delay = tween.Number("delay", 0f);
	}

	private float Number(string key, float fallback)
	{
		object value;
		return args.TryGetValue(key, out value) && value != null ? Convert.ToSingle(value) : fallback;
	}

	private Vector3 Vector(string key, Vector3 fallback)
	{
		object value;
		return args.TryGetValue(key, out value) && value != null ? (Vector3)value : fallback;
	}

	private void Begin()
	{
		started = true;
		switch (kind)
		{
			case Kind.MoveTo:
				from = transform.position;
				to = Vector("position", from);
				break;
			case Kind.ScaleTo:
				from = transform.localScale;
				to = Vector("scale", from);
				break;
			case Kind.ShakePosition:
				from = transform.position;
				to = Vector("amount", Vector3.zero);
				break;
			case Kind.PunchScale:
				from = transform.localScale;
				to = Vector("amount", Vector3.zero);
				break;
		}
	}

	private void Update()
	{
		if (stopped)
		{
			return;
		}
		elapsed += Time.deltaTime;
		if (!started)
		{
			if (elapsed < delay)
			{
				return;
			}
			Begin();
		}
		float t = time <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / time);
		Apply(t);
		if (t >= 1f)
		{
			End();
			Complete();
		}
	}

	private void Apply(float t)
	{
		switch (kind)
		{
			case Kind.MoveTo:
				transform.position = Vector3.Lerp(from, to, Ease(t));
				break;
			case Kind.ScaleTo:
				transform.localScale = Vector3.Lerp(from, to, Ease(t));
				break;
			case Kind.ShakePosition:
				// A random offset within +-amount on each axis, fading to none at the end.
				float fade = 1f - t;
				transform.position = from + new Vector3(
					UnityEngine.Random.Range(-to.x, to.x) * fade,
					UnityEngine.Random.Range(-to.y, to.y) * fade,
					UnityEngine.Random.Range(-to.z, to.z) * fade);
				break;
			case Kind.PunchScale:
				transform.localScale = from + to * Punch(t);
				break;
		}
	}

	/// <summary>Rises to 1 over the first 15% of the time, then swings back and settles at 0.</summary>
	private static float Punch(float t)
	{
		if (t < 0.15f)
		{
			return t / 0.15f;
		}
		float u = (t - 0.15f) / 0.85f;
		return (float)Math.Cos(u * Math.PI * 3.0) * (1f - u);
	}

	private float Ease(float t)
	{
		object value;
		string name = args.TryGetValue("easetype", out value) && value != null ? value.ToString().ToLowerInvariant() : "linear";
		if (name == "easeinoutquad")
		{
			return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
		}
		return t;
	}

	private void End()
	{
		stopped = true;
		Destroy(this);
	}

	private void Complete()
	{
		object method;
		if (!args.TryGetValue("oncomplete", out method) || method == null)
		{
			return;
		}
		object targetValue;
		GameObject receiver = args.TryGetValue("oncompletetarget", out targetValue) && targetValue is GameObject ? (GameObject)targetValue : gameObject;
		receiver.SendMessage(method.ToString(), SendMessageOptions.DontRequireReceiver);
	}
}
