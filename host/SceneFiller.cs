using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Fills a script's serialized fields as Unity does when it loads a scene: a field whose type is a
/// script of the scene gets that instance, a GameObject field the scene object of that name, any
/// other object, component or array a new blank placeholder, and the few inspector values of
/// Scenes.Values are set.
/// </summary>
public class SceneFiller
{
	readonly List<GameObject> sceneObjects;
	readonly Dictionary<string, object> values;
	readonly HashSet<string> inactive;
	int depth;

	public SceneFiller(List<GameObject> sceneObjects, Dictionary<string, object> values, HashSet<string> inactive)
	{
		this.sceneObjects = sceneObjects;
		this.values = values;
		this.inactive = inactive;
	}

	/// <summary>Fills every serialized field of the component (and of the plain classes it holds).</summary>
	public void Fill(object target, GameObject owner)
	{
		if (depth > 4)
			return;
		depth++;
		foreach (FieldInfo field in SerializedFields(target.GetType()))
		{
			string key = target.GetType().Name + "." + field.Name;
			object current = field.GetValue(target);
			if (values.TryGetValue(owner.name + "." + field.Name, out object value) || values.TryGetValue(key, out value))
			{
				field.SetValue(target, Convert(value, field.FieldType, field.Name, owner));
			}
			else if (current == null || (current is UnityEngine.Object o && o == null))
			{
				field.SetValue(target, Create(field.FieldType, field.Name, owner, key));
			}
			else if (current is Array array && !field.FieldType.GetElementType().IsValueType && field.FieldType.GetElementType() != typeof(string))
			{
				for (int i = 0; i < array.Length; i++)
					if (array.GetValue(i) == null)
						array.SetValue(Create(field.FieldType.GetElementType(), field.Name + i, owner, key), i);
			}
		}
		depth--;
	}

	static IEnumerable<FieldInfo> SerializedFields(Type type)
	{
		for (Type t = type; t != null && t.Assembly != typeof(MonoBehaviour).Assembly && t != typeof(object); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(HideInInspector)) && !f.IsNotSerialized && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType))
					yield return f;
	}

	/// <summary>A table value: a number is an array length, else the value itself.</summary>
	object Convert(object value, Type type, string name, GameObject owner)
	{
		if (type.IsInstanceOfType(value))
			return value;
		if (type.IsArray && value is object[] elements)
		{
			// Each element: a scene object's name, or the fields to set on a new element.
			Array array = Array.CreateInstance(type.GetElementType(), elements.Length);
			for (int i = 0; i < elements.Length; i++)
				array.SetValue(elements[i] is string element ? Convert(element, type.GetElementType(), name, owner) : Element(type.GetElementType(), elements[i], name + i, owner), i);
			return array;
		}
		if (type.IsArray && value is int length)
		{
			Array array = Array.CreateInstance(type.GetElementType(), length);
			for (int i = 0; i < length; i++)
				array.SetValue(Create(type.GetElementType(), name + i, owner, null), i);
			return array;
		}
		if (type.IsEnum)
			return Enum.Parse(type, value.ToString());
		if (value is string objectName && typeof(UnityEngine.Object).IsAssignableFrom(type))
			return FromObject(sceneObjects.First(g => g.name == objectName), type);
		return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>A new array element, filled as usual, then given the values of the table's object (e.g. new { ID = 1 }).</summary>
	object Element(Type type, object fields, string name, GameObject owner)
	{
		object element = Create(type, name, owner, null);
		foreach (PropertyInfo p in fields.GetType().GetProperties())
		{
			FieldInfo f = type.GetField(p.Name);
			f.SetValue(element, Convert(p.GetValue(fields), f.FieldType, p.Name, owner));
		}
		return element;
	}

	object Create(Type type, string name, GameObject owner, string key)
	{
		if (type == typeof(string))
			return "";
		if (type.IsArray)
			return Array.CreateInstance(type.GetElementType(), 0);
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			return Activator.CreateInstance(type);
		if (type == typeof(GameObject))
			return SceneObject(name) ?? Placeholder(name, owner, key);
		if (type == typeof(Transform))
			return (SceneObject(name) ?? Placeholder(name, owner, key)).transform;
		if (typeof(Component).IsAssignableFrom(type))
		{
			Component inScene = FindInScene(type, name);
			if (inScene != null)
				return inScene;
			bool prefab = name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
			// A script that is not in the scene is a prefab's, or nothing.
			if (type.IsAbstract || (type.Assembly == typeof(MenuController).Assembly && !prefab))
				return null;
			return (prefab ? Prefab(name) : Placeholder(name, owner, key)).GetComponent(type);
		}
		if (typeof(UnityEngine.Object).IsAssignableFrom(type))
			return type.IsAbstract ? null : Activator.CreateInstance(type);
		if (type.IsClass && type.IsDefined(typeof(SerializableAttribute)) && type.GetConstructor(Type.EmptyTypes) != null)
		{
			object plain = Activator.CreateInstance(type);
			Fill(plain, owner);
			return plain;
		}
		return null;
	}

	GameObject SceneObject(string name)
	{
		return sceneObjects.FirstOrDefault(g => string.Equals(g.name, name, StringComparison.OrdinalIgnoreCase));
	}

	Component FindInScene(Type type, string name)
	{
		List<Component> found = sceneObjects.Select(g => g.GetComponent(type)).Where(c => c != null && !c.gameObject.placeholder).ToList();
		// A renderer is an object's own art: never another object's by type alone (e.g. one a RequireComponent added).
		return found.FirstOrDefault(c => string.Equals(c.gameObject.name, name, StringComparison.OrdinalIgnoreCase)) ?? (typeof(Renderer).IsAssignableFrom(type) ? null : found.FirstOrDefault());
	}

	static object FromObject(GameObject g, Type type)
	{
		return type == typeof(GameObject) ? g : g.GetComponent(type);
	}

	/// <summary>A blank object under the script's own, answering the components the code asks of it.</summary>
	GameObject Placeholder(string name, GameObject owner, string key)
	{
		GameObject g = new GameObject(name);
		g.placeholder = true;
		g.transform.SetParent(owner.transform, false);
		if (key != null && inactive.Contains(key))
			g.SetActive(false);
		return g;
	}

	GameObject Prefab(string name)
	{
		GameObject g = Engine.CreatePrefab(name);
		g.placeholder = true;
		return g;
	}

	/// <summary>Fills the fields of a script the engine added to a placeholder when the code asked for it.</summary>
	public void FillAdded(Component added)
	{
		if (added is MonoBehaviour)
			Fill(added, added.gameObject);
	}
}
