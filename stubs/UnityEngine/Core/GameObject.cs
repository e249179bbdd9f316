// Stands in for UnityEngine.GameObject and SendMessageOptions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Whether SendMessage logs an error when no component has the method.</summary>
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	/// <summary>
	/// An object in the scene: a name, tag, layer, active state, a Transform and other components.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		/// <summary>Kept through scene loads (set on roots by DontDestroyOnLoad).</summary>
		internal bool keepOnLoad;
		/// <summary>An asset made by Engine.CreatePrefab: never active in the scene.</summary>
		internal bool asset;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		/// <summary>
		/// Stand-in's own: GetComponent on a placeholder adds a missing non-abstract component and
		/// returns it (the host marks art objects this way). Instantiate copies it.
		/// </summary>
		public bool placeholder { get; set; }

		/// <summary>Stand-in's own: fills a component a placeholder added, before its Awake (the host sets it).</summary>
		public static Action<Component> placeholderFiller;

		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.Register(this);
		}

		/// <summary>This object itself (so code can write gameObject.gameObject).</summary>
		public GameObject gameObject => this;

		public bool activeSelf => active;

		/// <summary>Active itself and all its parents, and not part of a prefab asset.</summary>
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed)
					return false;
				for (Transform t = transform; t != null; t = t.parent)
					if (!t.gameObject.active || t.gameObject.asset)
						return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (value == active)
				return;
			Engine.ChangeHierarchy(this, () => active = value);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>Adds a component (and the ones its RequireComponent names); Awake/OnEnable run now if the object is active.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (need != null && !need.IsAbstract && GetComponent(need) == null)
						AddComponent(need);
			Component c = type.GetConstructor(Flags, null, Type.EmptyTypes, null) != null ? (Component)Activator.CreateInstance(type, true) : Blank(type);
			Attach(c);
			Engine.Added(c);
			return c;
		}

		const System.Reflection.BindingFlags Flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;

		/// <summary>A script with only constructors that take arguments, made as Unity makes it: none of its own constructors run, the engine's base one does.</summary>
		static Component Blank(Type type)
		{
			object c = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			Type t = type.BaseType;
			while (t.GetConstructor(Flags, null, Type.EmptyTypes, null) == null)
				t = t.BaseType;
			t.GetConstructor(Flags, null, Type.EmptyTypes, null).Invoke(c, null);
			return (Component)c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			if (placeholder && !destroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
			{
				Component added = null;
				Engine.BuildScene(() => { added = AddComponent(type); if (placeholderFiller != null) placeholderFiller(added); });
				return added;
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default;
		}

		/// <summary>Components of type T on this object and its descendants, depth first.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			Collect(transform, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy)
				return;
			list.AddRange(t.gameObject.GetComponents<T>());
			foreach (Transform child in t)
				Collect(child, includeInactive, list);
		}

		public bool CompareTag(string tag) => this.tag == tag;

		/// <summary>Calls the method on every MonoBehaviour of this object (any access, optional argument).</summary>
		public void SendMessage(string methodName) => Engine.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, object value) => Engine.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, SendMessageOptions options) => Engine.SendMessage(this, methodName, null, false, options);

		public void SendMessage(string methodName, object value, SendMessageOptions options) => Engine.SendMessage(this, methodName, value, true, options);

		/// <summary>The first active object with this name, or with this path of names ("a/b").</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (GameObject go in Engine.Objects())
			{
				if (go.name != parts[0])
					continue;
				Transform t = parts.Length > 1 ? go.transform.Find(name.Substring(parts[0].Length + 1)) : go.transform;
				if (t != null && t.gameObject.activeInHierarchy)
					return t.gameObject;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.Objects())
				if (go.tag == tag)
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.Objects())
				if (go.tag == tag)
					list.Add(go);
			return list.ToArray();
		}
	}
}
