using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Unity's part: starts the first scene, runs frames, and turns typed commands into taps, drags,
/// the Back key and waits, and prints what the screen holds.
/// </summary>
public static class Program
{
	public const float FrameTime = 1f / 30f;

	const string Help = "commands: tap NAME | drag NAME DX DY | back | background | foreground | wait SECONDS | frames N | screen | coins | pref KEY | help | quit";

	public static void Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		Start();
		Console.WriteLine(Help);
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "quit")
				break;
			try
			{
				Console.WriteLine(Command(words));
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
		Engine.Quit();
	}

	/// <summary>Starts the first scene as Unity does, and runs its first frames.</summary>
	public static void Start()
	{
		Scenes.Install();
		SceneManager.LoadScene(Scenes.First);
		Wait(0.1f);
	}

	static string Command(string[] w)
	{
		switch (w[0])
		{
			case "tap": Tap(w[1]); return "tapped " + w[1];
			case "drag": Drag(w[1], float.Parse(w[2]), float.Parse(w[3])); return "dragged " + w[1];
			case "back": Back(); return "back";
			case "background": Engine.Pause(true); return "in the background";
			case "foreground": Engine.Pause(false); Wait(0.2f); return "back in the app";
			case "wait": Wait(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture)); return "scene " + SceneManager.GetActiveScene().name;
			case "frames": for (int i = 0; i < int.Parse(w[1]); i++) Engine.Frame(FrameTime); return "scene " + SceneManager.GetActiveScene().name;
			case "screen": return Screen();
			case "coins": return "silver " + VirtualCurrencyManager.GetCurrencyBalance("NormalCoins") + ", gold " + VirtualCurrencyManager.GetCurrencyBalance("GoldCoins");
			case "pref": return w[1] + " = " + (PlayerPrefs.HasKey(w[1]) ? PlayerPrefs.GetString(w[1], PlayerPrefs.GetInt(w[1]).ToString()) : "(none)");
			default: return Help;
		}
	}

	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds; t += FrameTime)
			Engine.Frame(FrameTime);
	}

	/// <summary>The active object of that name (a path "a/b" also works); "NAME#k" is the k-th of that name as screen lists them.</summary>
	public static GameObject Find(string name)
	{
		int mark = name.LastIndexOf('#');
		GameObject g = mark < 0 ? GameObject.Find(name)
			: Named(name.Substring(0, mark)).ElementAtOrDefault(int.Parse(name.Substring(mark + 1)) - 1);
		if (g == null)
			throw new ArgumentException("no active object " + name);
		return g;
	}

	/// <summary>
	/// A tap as a finger gives it: the pointer (and a touch) goes down and up over the object, where
	/// the camera shows it, or at the screen's centre. The object's collider is brought in front of
	/// the camera under the pointer for the tap, so that the game's own picking (Clicker's raycast,
	/// the engine's OnMouse messages, the mission's touch areas) finds it.
	/// </summary>
	public static void Tap(string name)
	{
		Drag(name, 0, 0);
	}

	public static void Drag(string name, float dx, float dy)
	{
		GameObject g = Find(name);
		BoxCollider box = g.GetComponent<BoxCollider>() ?? g.AddComponent<BoxCollider>();
		Camera cam = Camera.main;
		Vector3 point = cam.WorldToScreenPoint(g.transform.position);
		if (point.z <= cam.nearClipPlane || point.x < 0 || point.x > UnityEngine.Screen.width || point.y < 0 || point.y > UnityEngine.Screen.height)
			point = new Vector3(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f, 0);
		point.z = 0;
		Vector3 center = box.center, size = box.size;
		Ray ray = cam.ScreenPointToRay(point);
		box.center = g.transform.InverseTransformPoint(ray.origin + ray.direction * (cam.nearClipPlane + 0.5f));
		box.size = Vector3.one * 0.1f;
		Input.SetMouse(point, true);
		Input.SetTouches(new Touch { position = point, phase = TouchPhase.Began });
		Engine.Frame(FrameTime);
		for (int i = 1; i <= 5 && (dx != 0 || dy != 0); i++)
		{
			Input.SetMouse(point + new Vector3(dx * i / 5, dy * i / 5, 0), true);
			Input.SetTouches(new Touch { position = point + new Vector3(dx * i / 5, dy * i / 5, 0), deltaPosition = new Vector2(dx / 5, dy / 5), phase = TouchPhase.Moved });
			Engine.Frame(FrameTime);
		}
		Input.SetMouse(point + new Vector3(dx, dy, 0), false);
		Input.SetTouches(new Touch { position = point + new Vector3(dx, dy, 0), phase = TouchPhase.Ended });
		Engine.Frame(FrameTime);
		if (box != null)
		{
			box.center = center;
			box.size = size;
		}
		Wait(0.2f);
	}

	/// <summary>The Android back key.</summary>
	public static void Back()
	{
		Input.PressKey(KeyCode.Escape);
		Wait(0.2f);
	}

	/// <summary>What to type to tap this object: its name, with "#k" when k-1 active objects before it share the name.</summary>
	public static string NameOf(GameObject g)
	{
		GameObject[] named = Named(g.name).ToArray();
		return named.Length > 1 ? g.name + "#" + (Array.IndexOf(named, g) + 1) : g.name;
	}

	/// <summary>The active objects of that name, in the order screen lists them (#1, #2, ...).</summary>
	static IEnumerable<GameObject> Named(string name)
	{
		return Shown().Select(s => s.g).Where(g => g.name == name);
	}

	/// <summary>The scene, and every active object with its text.</summary>
	static string Screen()
	{
		var sb = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
		var shown = Shown().ToList();
		var counts = shown.GroupBy(s => s.g.name).ToDictionary(n => n.Key, n => n.Count());
		var seen = new Dictionary<string, int>();
		foreach (var (g, depth) in shown)
		{
			TextMesh text = g.GetComponents<TextMesh>().FirstOrDefault();
			seen[g.name] = seen.TryGetValue(g.name, out int k) ? k + 1 : 1;
			sb.Append(new string(' ', depth * 2)).Append(g.name);
			if (counts[g.name] > 1)
				sb.Append('#').Append(seen[g.name]);
			if (text != null && !string.IsNullOrEmpty(text.text))
				sb.Append(" \"").Append(text.text.Replace("\n", " ")).Append('"');
			sb.Append('\n');
		}
		return sb.ToString();
	}

	/// <summary>Every active object, each root's tree in turn, with its depth.</summary>
	static IEnumerable<(GameObject g, int depth)> Shown()
	{
		foreach (GameObject root in UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.transform.parent == null))
			foreach (var shown in Shown(root, 0))
				yield return shown;
	}

	static IEnumerable<(GameObject g, int depth)> Shown(GameObject g, int depth)
	{
		if (!g.activeSelf)
			yield break;
		yield return (g, depth);
		foreach (Transform child in g.transform)
			foreach (var shown in Shown(child.gameObject, depth + 1))
				yield return shown;
	}
}
