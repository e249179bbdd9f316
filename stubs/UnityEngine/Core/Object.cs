// Stands in for UnityEngine.Object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything the engine owns. A destroyed object compares equal to null, as in Unity.
	/// </summary>
	public class Object
	{
		static int lastId;
		int id = ++lastId;
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value ?? ""; }

		public int GetInstanceID() => id;

		/// <summary>A fresh id and not destroyed (for a member-wise copy).</summary>
		internal void Renew()
		{
			id = ++lastId;
			destroyed = false;
		}

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => !IsNull(o);

		public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

		public override int GetHashCode() => id;

		public override string ToString() => name + " (" + GetType().FullName + ")";

		/// <summary>Destroys obj at the end of the frame, or t seconds (scaled) from now.</summary>
		public static void Destroy(Object obj, float t) => Engine.DestroyLater(obj, t);

		public static void Destroy(Object obj) => Engine.DestroyLater(obj, 0f);

		/// <summary>Old name of Destroy.</summary>
		public static void DestroyObject(Object obj) => Engine.DestroyLater(obj, 0f);

		public static void DestroyObject(Object obj, float t) => Engine.DestroyLater(obj, t);

		public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

		/// <summary>Keeps the root of obj's hierarchy through scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}

		/// <summary>A copy of original: for a GameObject or component, its whole hierarchy (see Engine.Clone).</summary>
		public static Object Instantiate(Object original) => Engine.Clone(original, null);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Engine.Clone(original, t => { t.position = position; t.rotation = rotation; });

		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			(T)Engine.Clone(original, t => { t.position = position; t.rotation = rotation; });

		/// <summary>The first component of type T on an active object in the scene.</summary>
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Engine.FindAll(type))
				return o;
			return null;
		}

		/// <summary>Every component of type T on active objects in the scene, in creation order.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in Engine.FindAll(typeof(T)))
				list.Add((T)o);
			return list.ToArray();
		}
	}
}
