// Stands in for iTween (the tweening library): MoveTo, ScaleTo, RotateTo and FadeTo over time, eased, with oncomplete.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One running tween. MoveTo, ScaleTo, RotateTo and FadeTo add it to the tweened object; it waits
/// "delay", then replaces a running tween of the same kind on that object (or drops itself if that
/// one has the same arguments), moves the value along its ease each frame, sends "oncomplete" and
/// removes itself.
/// </summary>
public class iTween : MonoBehaviour
{
	/// <summary>The eases the game names, in iTween's order, and easeOutExpo, iTween's default.</summary>
	public enum EaseType
	{
		easeInQuad,
		easeOutQuad,
		easeInOutQuad,
		easeInCubic,
		easeOutCubic,
		easeInOutCubic,
		easeInQuint,
		easeOutQuint,
		easeInSine,
		easeInOutSine,
		easeOutExpo,
		linear,
		easeOutBounce
	}

	enum Kind { Move, Scale, Rotate, Fade }

	Kind kind;
	Hashtable args;
	float time;
	float delay;
	EaseType easeType;
	bool isLocal;
	bool ignoreTimeScale;

	bool running;
	bool disposed;
	float waited;
	float elapsed;

	Vector3 from;
	Vector3 to;
	float alphaTo;
	readonly List<object> faded = new List<object>();
	readonly List<Color> fadedFrom = new List<Color>();

	/// <summary>Key/value pairs as a Hashtable: "time", 1f, "easetype", ...</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves to "position" (world, or local with "islocal").</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }

	/// <summary>Scales to "scale" (local scale).</summary>
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		ScaleTo(target, Hash("scale", scale, "time", time));
	}

	/// <summary>Rotates to the Euler angles "rotation" the short way round.</summary>
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }

	/// <summary>Fades to "alpha" the sprite, text mesh or material colours of the object and its children.</summary>
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade); }

	/// <summary>Stops every tween on the object where it is.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.Dispose();
	}

	/// <summary>Keys lower-cased and numbers made floats, as iTween cleans its arguments.</summary>
	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		Hashtable clean = new Hashtable(args.Count);
		foreach (DictionaryEntry entry in args)
		{
			object value = entry.Value;
			if (value is int || value is double || value is long)
				value = Convert.ToSingle(value);
			clean[entry.Key.ToString().ToLowerInvariant()] = value;
		}

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = clean;
		tween.time = clean.Contains("time") ? (float)clean["time"] : 1f;
		tween.delay = clean.Contains("delay") ? (float)clean["delay"] : 0f;
		tween.isLocal = clean.Contains("islocal") && (bool)clean["islocal"];
		tween.ignoreTimeScale = clean.Contains("ignoretimescale") && (bool)clean["ignoretimescale"];
		object ease = clean["easetype"];
		if (ease is string)
			tween.easeType = (EaseType)Enum.Parse(typeof(EaseType), (string)ease, true);
		else if (ease != null)
			tween.easeType = (EaseType)ease;
		else
			tween.easeType = EaseType.easeOutExpo;
	}

	/// <summary>Waits the delay, then eases; at the end sends "oncomplete" to "oncompletetarget" (else this object).</summary>
	void Update()
	{
		if (disposed)
			return;
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!running)
		{
			waited += dt;
			if (waited + 0.00001f < delay)
				return;
			Begin();
			if (disposed)
				return;
		}
		else
		{
			elapsed += dt;
		}

		if (elapsed + 0.00001f < time)
		{
			Apply(Ease(easeType, elapsed / time));
			return;
		}

		Apply(1f);
		disposed = true;
		object target = args["oncompletetarget"];
		GameObject receiver = target as GameObject ?? gameObject;
		string message = args["oncomplete"] as string;
		if (message != null)
			receiver.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		Destroy(this);
	}

	void Dispose()
	{
		disposed = true;
		Destroy(this);
	}

	/// <summary>Settles conflicts with running tweens of the same kind, then takes the start values.</summary>
	void Begin()
	{
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other == this || !other.running || other.disposed || other.kind != kind)
				continue;
			if (SameArgs(other.args, args))
			{
				Dispose();
				return;
			}
			other.Dispose();
		}
		running = true;

		Transform t = transform;
		switch (kind)
		{
			case Kind.Move:
				from = isLocal ? t.localPosition : t.position;
				to = (Vector3)args["position"];
				break;
			case Kind.Scale:
				from = t.localScale;
				to = (Vector3)args["scale"];
				break;
			case Kind.Rotate:
				from = isLocal ? t.localEulerAngles : t.eulerAngles;
				Vector3 end = (Vector3)args["rotation"];
				to = new Vector3(from.x + ShortAngle(from.x, end.x), from.y + ShortAngle(from.y, end.y), from.z + ShortAngle(from.z, end.z));
				break;
			case Kind.Fade:
				alphaTo = args.Contains("alpha") ? (float)args["alpha"] : 0f;
				CollectFaded(t);
				break;
		}
	}

	static bool SameArgs(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
			return false;
		foreach (DictionaryEntry entry in b)
		{
			if (!a.Contains(entry.Key) || !Equals(a[entry.Key], entry.Value))
				return false;
		}
		return true;
	}

	/// <summary>The signed turn from one angle to another, at most half a turn.</summary>
	static float ShortAngle(float from, float to)
	{
		float d = (to - from) % 360f;
		if (d > 180f)
			d -= 360f;
		else if (d < -180f)
			d += 360f;
		return d;
	}

	/// <summary>One colour per object in the hierarchy: its sprite, else its text mesh, else its renderer's material.</summary>
	void CollectFaded(Transform node)
	{
		SpriteRenderer[] sprites = node.gameObject.GetComponents<SpriteRenderer>();
		TextMesh[] texts = node.gameObject.GetComponents<TextMesh>();
		Renderer[] renderers = node.gameObject.GetComponents<Renderer>();
		if (sprites.Length > 0)
		{
			faded.Add(sprites[0]);
			fadedFrom.Add(sprites[0].color);
		}
		else if (texts.Length > 0)
		{
			faded.Add(texts[0]);
			fadedFrom.Add(texts[0].color);
		}
		else if (renderers.Length > 0)
		{
			faded.Add(renderers[0]);
			fadedFrom.Add(renderers[0].material.color);
		}
		for (int i = 0; i < node.childCount; i++)
			CollectFaded(node.GetChild(i));
	}

	/// <summary>Sets the value at fraction p of the way (p may pass 1 for bouncing eases).</summary>
	void Apply(float p)
	{
		Transform t = transform;
		switch (kind)
		{
			case Kind.Move:
				if (isLocal)
					t.localPosition = from + (to - from) * p;
				else
					t.position = from + (to - from) * p;
				break;
			case Kind.Scale:
				t.localScale = from + (to - from) * p;
				break;
			case Kind.Rotate:
				Quaternion r = Quaternion.Euler(from + (to - from) * p);
				if (isLocal)
					t.localRotation = r;
				else
					t.rotation = r;
				break;
			case Kind.Fade:
				for (int i = 0; i < faded.Count; i++)
				{
					Color c = fadedFrom[i];
					c.a = c.a + (alphaTo - c.a) * p;
					if (faded[i] is SpriteRenderer)
						((SpriteRenderer)faded[i]).color = c;
					else if (faded[i] is TextMesh)
						((TextMesh)faded[i]).color = c;
					else
						((Renderer)faded[i]).material.color = c;
				}
				break;
		}
	}

	/// <summary>Robert Penner's easing equations from 0 to 1.</summary>
	static float Ease(EaseType ease, float t)
	{
		switch (ease)
		{
			case EaseType.easeInQuad:
				return t * t;
			case EaseType.easeOutQuad:
				return -t * (t - 2f);
			case EaseType.easeInOutQuad:
				t *= 2f;
				if (t < 1f)
					return 0.5f * t * t;
				t -= 1f;
				return -0.5f * (t * (t - 2f) - 1f);
			case EaseType.easeInCubic:
				return t * t * t;
			case EaseType.easeOutCubic:
				t -= 1f;
				return t * t * t + 1f;
			case EaseType.easeInOutCubic:
				t *= 2f;
				if (t < 1f)
					return 0.5f * t * t * t;
				t -= 2f;
				return 0.5f * (t * t * t + 2f);
			case EaseType.easeInQuint:
				return t * t * t * t * t;
			case EaseType.easeOutQuint:
				t -= 1f;
				return t * t * t * t * t + 1f;
			case EaseType.easeInSine:
				return 1f - (float)Math.Cos(t * Math.PI / 2);
			case EaseType.easeInOutSine:
				return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
			case EaseType.easeOutExpo:
				return 1f - (float)Math.Pow(2, -10 * t);
			case EaseType.easeOutBounce:
				if (t < 1f / 2.75f)
					return 7.5625f * t * t;
				if (t < 2f / 2.75f)
				{
					t -= 1.5f / 2.75f;
					return 7.5625f * t * t + 0.75f;
				}
				if (t < 2.5f / 2.75f)
				{
					t -= 2.25f / 2.75f;
					return 7.5625f * t * t + 0.9375f;
				}
				t -= 2.625f / 2.75f;
				return 7.5625f * t * t + 0.984375f;
			default:
				return t;
		}
	}
}
