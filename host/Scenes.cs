using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes the code loads, as Unity would build them: each entry is "path:Script,Script", a path
/// of object names (a '!' before a name starts that object inactive, a '#' before the first makes it
/// a prefab) and the components on the last one, or marks: "Tag=Head", "Scale=x y z", "Turn=x y z"
/// (local euler angles), "Ortho=size" (the object's camera is orthographic, that half height).
/// No Unity scene or prefab files exist; everything else is a blank placeholder.
/// </summary>
public static partial class Scenes
{
	/// <summary>The scene Unity starts first.</summary>
	public const string First = "Boot";

	static readonly Dictionary<string, string[]> StartObjects = new Dictionary<string, string[]>
	{
		["Boot"] = new[] { "QuickLoader:QuickLoader" },
		["Intro_level1"] = new[] { "Camera:Camera,AudioListener", "Clicker:Clicker", "StartScene:StartScene", "StartScene/SkipButton:Button" },
		["Loader"] = new[] {
			"Camera:Camera,AudioListener", "Clicker:Clicker",
			"NewLoader:NewLoader,AudioListener", "NewLoader/!privacyPolicyPopup/CloseLoader:CloseLoader,BoxCollider", "NewLoader/!privacyPolicyActive",
			// the objects that keep themselves across scenes are roots: the loader destroys itself and its children
			"NewLoader/PrivacyPolicyExample:PrivacyPolicyExample", "Notifications:Notifications",
			"PlacementOfferwall:PlacementOfferwall", "WeaponSpriteController:WeaponSpriteController",
			"TwitterAppsManager:TwitterAppsManager", "NewLoader/TapjoyUnityInit:TapjoyUnity.Internal.TapjoyUnityInit",
			"NewLoader/TimeSmoother:MIVEFEN.TimeSmoother",
		},
		["LoadGame"] = new[] { "Camera:Camera,AudioListener", "Clicker:Clicker", "LoadingGame:LoadingGame", "LoadingGame/CloseButton:Button" },
	};

	/// <summary>
	/// The inspector values the code depends on, here and in each scene's file: "object.field" or
	/// "Type.field"; a number for an array field is its length, an array its elements (scene object
	/// names, or new { field = value } for new elements); "object.position" places a scene object.
	/// A "Type.field" of the Inactive sets starts that placeholder inactive (popups and windows).
	/// </summary>
	static readonly Dictionary<string, object> StartValues = new Dictionary<string, object>
	{
		["StartScene.Scene"] = "Loader",
		["StartScene.Delay"] = 3f,
		["SkipButton.control"] = "StartScene", ["SkipButton.methodToCall"] = "Skip",
		["Clicker.layerMask"] = new LayerMask { value = -1 },
		["LoadingGame.Zombies"] = 9,
		["LoadingGame.ZombiesRenderer"] = 9,
		["LoadingGame.Bosses"] = 6,
		["LoadingGame.Button"] = "CloseButton",
		["CloseButton.control"] = "LoadingGame",
		["CloseButton.methodToCall"] = "CloseLoader",
		["WeaponSpriteController.gunsInfo"] = 18,
	};

	static readonly Type[] assemblies = { typeof(MenuController), typeof(GameObject), typeof(iTween) };

	static SceneFiller filler;
	static readonly Dictionary<string, UnityEngine.Object> resources = new Dictionary<string, UnityEngine.Object>();

	/// <summary>Points the engine stand-in at these scenes, and at a blank prefab for each resource path.</summary>
	public static void Install()
	{
		Engine.SceneBuilder = Build;
		GameObject.placeholderFiller = c => filler.FillAdded(c);
		resources.Clear();
		Engine.ResourceLoader = Resource;
	}

	/// <summary>A resource prefab: a blank object with the script its path names, if there is one.</summary>
	static UnityEngine.Object Resource(string path)
	{
		if (resources.TryGetValue(path, out UnityEngine.Object found) && found != null)
			return found;
		GameObject prefab = Engine.CreatePrefab(path.Substring(path.LastIndexOf('/') + 1));
		prefab.placeholder = true;
		Type script = typeof(MenuController).Assembly.GetType(prefab.name);
		if (script != null)
			prefab.GetComponent(script);
		return resources[path] = prefab;
	}

	static Type Resolve(string name)
	{
		foreach (Type a in assemblies)
		{
			Type t = a.Assembly.GetType(name) ?? a.Assembly.GetType("UnityEngine." + name);
			if (t != null)
				return t;
		}
		throw new ArgumentException("no script " + name);
	}

	/// <summary>Creates the scene's objects and components, then fills their fields.</summary>
	public static void Build(string scene)
	{
		string[] entries;
		if (!StartObjects.TryGetValue(scene, out entries))
			entries = scene == "Menu3.0" ? MenuObjects.Concat(MenuPaneObjects).ToArray() : scene.StartsWith("Level_") ? MissionObjects : new string[0];
		var created = new List<GameObject>();
		var byPath = new Dictionary<string, GameObject>();
		var scripts = new List<Component>();
		foreach (string entry in entries)
		{
			string[] parts = entry.Split(':');
			GameObject g = null;
			string path = "";
			foreach (string segment in parts[0].Split('/'))
			{
				string name = segment.TrimStart('!', '#');
				path += "/" + name;
				if (!byPath.TryGetValue(path, out GameObject next))
				{
					next = segment.StartsWith("#") ? Engine.CreatePrefab(name) : new GameObject(name);
					if (g != null)
						next.transform.SetParent(g.transform, false);
					if (segment.StartsWith("!"))
						next.SetActive(false);
					byPath[path] = next;
					created.Add(next);
				}
				g = next;
			}
			if (parts.Length > 1)
				foreach (string script in parts[1].Split(','))
					if (!Mark(g, script))
						scripts.Add(g.AddComponent(Resolve(script)));
			if (g.GetComponent<Camera>() != null)
				g.tag = "MainCamera";
		}
		var values = StartValues.Concat(MenuValues).Concat(MenuPaneValues).Concat(MissionValues).ToDictionary(v => v.Key, v => v.Value);
		foreach (GameObject g in created)
			if (values.TryGetValue(g.name + ".position", out object position))
				g.transform.position = (Vector3)position;
		filler = new SceneFiller(created, values, new HashSet<string>(MenuInactive.Concat(MenuPaneInactive).Concat(MissionInactive)));
		foreach (Component c in scripts)
			if (c is MonoBehaviour)
				filler.Fill(c, c.gameObject);
		foreach (Component c in scripts)
			if (Clickable(c) && c.GetComponent<Collider>() == null)
				c.gameObject.AddComponent<BoxCollider>();
	}

	/// <summary>A mark instead of a script: the object's tag, local scale or local turn, or its camera's orthographic size.</summary>
	static bool Mark(GameObject g, string entry)
	{
		string[] mark = entry.Split('=');
		if (mark.Length != 2)
			return false;
		if (mark[0] == "Tag")
		{
			g.tag = mark[1];
			return true;
		}
		if (mark[0] == "Ortho")
		{
			g.GetComponent<Camera>().orthographic = true;
			g.GetComponent<Camera>().orthographicSize = float.Parse(mark[1], System.Globalization.CultureInfo.InvariantCulture);
			return true;
		}
		float[] v = mark[1].Split(' ').Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		if (mark[0] == "Turn")
			g.transform.localEulerAngles = new Vector3(v[0], v[1], v[2]);
		else
			g.transform.localScale = new Vector3(v[0], v[1], v[2]);
		return true;
	}

	/// <summary>Scripts that take taps: an IClickable, or a handler of the engine's mouse messages.</summary>
	static bool Clickable(Component c)
	{
		return c is IClickable || c.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
			.Any(m => m.Name.StartsWith("OnMouse"));
	}
}
