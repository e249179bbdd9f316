using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes the code loads, as Unity would build them: each entry is "path:Script,Script", a path
/// of object names (a '!' before a name starts that object inactive) and the components on the last
/// one. No Unity scene or prefab files exist; everything else is a blank placeholder.
/// </summary>
public static partial class Scenes
{
	/// <summary>The scene Unity starts first.</summary>
	public const string First = "Boot";

	static readonly Dictionary<string, string[]> StartObjects = new Dictionary<string, string[]>
	{
		["Boot"] = new[] { "QuickLoader:QuickLoader" },
		["Intro_level1"] = new[] { "Camera:Camera,AudioListener", "Clicker:Clicker", "StartScene:StartScene", "StartScene/SkipButton:BoxCollider" },
		["Loader"] = new[] {
			"Camera:Camera,AudioListener", "Clicker:Clicker",
			"NewLoader:NewLoader,AudioListener", "NewLoader/!privacyPolicyPopup/CloseLoader:CloseLoader,BoxCollider", "NewLoader/!privacyPolicyActive",
			"NewLoader/PrivacyPolicyExample:PrivacyPolicyExample", "NewLoader/Notifications:Notifications",
			"NewLoader/PlacementOfferwall:PlacementOfferwall", "NewLoader/WeaponSpriteController:WeaponSpriteController",
			"NewLoader/TwitterAppsManager:TwitterAppsManager", "NewLoader/TapjoyUnityInit:TapjoyUnity.Internal.TapjoyUnityInit",
			"NewLoader/TimeSmoother:MIVEFEN.TimeSmoother",
		},
		["LoadGame"] = new[] { "Camera:Camera,AudioListener", "Clicker:Clicker", "LoadingGame:LoadingGame", "LoadingGame/Button:BoxCollider" },
	};

	/// <summary>
	/// The inspector values the code depends on, here and in each scene's file: "object.field" or
	/// "Type.field"; a number for an array field is its length. A "Type.field" of the Inactive sets
	/// starts that placeholder inactive (popups and windows).
	/// </summary>
	static readonly Dictionary<string, object> StartValues = new Dictionary<string, object>
	{
		["StartScene.Scene"] = "Loader",
		["StartScene.Delay"] = 3f,
		["Clicker.layerMask"] = new LayerMask { value = -1 },
		["LoadingGame.Zombies"] = 9,
		["LoadingGame.ZombiesRenderer"] = 9,
		["LoadingGame.Bosses"] = 6,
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
				string name = segment.TrimStart('!');
				path += "/" + name;
				if (!byPath.TryGetValue(path, out GameObject next))
				{
					next = new GameObject(name);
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
					scripts.Add(g.AddComponent(Resolve(script)));
			if (g.GetComponent<Camera>() != null)
				g.tag = "MainCamera";
		}
		var values = StartValues.Concat(MenuValues).Concat(MenuPaneValues).Concat(MissionValues).ToDictionary(v => v.Key, v => v.Value);
		filler = new SceneFiller(created, values, new HashSet<string>(MenuInactive.Concat(MenuPaneInactive).Concat(MissionInactive)));
		foreach (Component c in scripts)
			if (c is MonoBehaviour)
				filler.Fill(c, c.gameObject);
		foreach (Component c in scripts)
			if (Clickable(c) && c.GetComponent<Collider>() == null)
				c.gameObject.AddComponent<BoxCollider>();
	}

	/// <summary>Scripts that take taps: an IClickable, or a handler of the engine's mouse messages.</summary>
	static bool Clickable(Component c)
	{
		return c is IClickable || c.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
			.Any(m => m.Name.StartsWith("OnMouse"));
	}
}
