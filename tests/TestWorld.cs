using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A fresh world for a test, as a new launch of the app: the engine stand-in emptied, the game's
/// static fields back to their first values and PlayerPrefs in a new temp file.
/// </summary>
public static class TestWorld
{
	static List<KeyValuePair<FieldInfo, object>> firstValues;

	public static void Fresh()
	{
		Engine.Reset();
		if (firstValues == null)
			firstValues = StaticFields().Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList();
		else
			foreach (var field in firstValues)
				field.Key.SetValue(null, field.Value);
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
		PlayerPrefs.DeleteAll();
	}

	static IEnumerable<FieldInfo> StaticFields()
	{
		return typeof(MenuController).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsLiteral && !f.IsInitOnly);
	}

	/// <summary>Runs frames of the given length until the condition holds or the count runs out.</summary>
	public static bool RunUntil(Func<bool> condition, int frames = 600, float delta = 0.05f)
	{
		for (int i = 0; i < frames && !condition(); i++)
			Engine.Frame(delta);
		return condition();
	}
}
