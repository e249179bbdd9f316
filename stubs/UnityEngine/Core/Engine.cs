// Stands in for Unity's player loop: the stand-in's own calls that create scenes and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Does Unity's part: keeps the objects, calls the scripts' messages, runs coroutines, Invoke
	/// timers, destroys and scene loads, one frame at a time. The host (or a test) drives it.
	/// </summary>
	public static class Engine
	{
		/// <summary>Creates the objects of the scene of this name; called inside a BuildScene when the scene loads.</summary>
		public static Action<string> SceneBuilder;

		/// <summary>Answers Resources.Load(path); null (or a null answer) means no such resource.</summary>
		public static Func<string, Object> ResourceLoader;

		/// <summary>Every URL Application.OpenURL was given, in order.</summary>
		public static readonly List<string> OpenedURLs = new List<string>();

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeCall> invokes = new List<InvokeCall>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<KeyValuePair<Object, float>> delayedDestroys = new List<KeyValuePair<Object, float>>();
		internal static readonly List<WWW> downloads = new List<WWW>();
		static List<MonoBehaviour> deferred;
		static HashSet<MonoBehaviour> deferredSet;
		static GameObject mouseTarget;
		static int pass;

		sealed class InvokeCall
		{
			public MonoBehaviour owner;
			public string name;
			public float at;
			public float rate;
			public bool cancelled;
		}

		/// <summary>
		/// Runs one frame of deltaTime seconds: time and input advance, finished downloads complete,
		/// new behaviours Start, mouse messages, Update, coroutines, Invoke timers, late Starts,
		/// LateUpdate, end-of-frame coroutines, then destroys and scene loads.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.Advance(deltaTime);
			Input.NextFrame();
			foreach (WWW w in downloads.ToArray())
				w.Finish();
			downloads.Clear();
			RunStarts();
			MouseMessages();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.live && mb.started)
					Call(mb, "Update");
			RunCoroutines(false);
			RunInvokes();
			RunStarts();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.live && mb.started)
					Call(mb, "LateUpdate");
			RunCoroutines(true);
			RunDestroys();
			SceneManager.ProcessLoads();
			RunDestroys();
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		/// <summary>
		/// Destroys every object (kept ones and prefabs too, with OnDisable and OnDestroy), clears
		/// the queues, Time and Input; no scene is loaded after it. SceneBuilder and ResourceLoader stay.
		/// </summary>
		public static void Reset()
		{
			deferred = null;
			deferredSet = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					DestroyNow(go, true);
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			delayedDestroys.Clear();
			downloads.Clear();
			OpenedURLs.Clear();
			HasQuit = false;
			mouseTarget = null;
			Time.Reset();
			Input.Reset();
			SceneManager.Reset();
		}

		/// <summary>
		/// Runs build with Awake/OnEnable held back; after it, each new (or changed) behaviour on an
		/// active object gets Awake then OnEnable, in order of creation, as when Unity loads a scene.
		/// </summary>
		public static void BuildScene(Action build)
		{
			if (deferred != null)
			{
				build();
				return;
			}
			deferred = new List<MonoBehaviour>();
			deferredSet = new HashSet<MonoBehaviour>();
			List<MonoBehaviour> list;
			try
			{
				build();
			}
			finally
			{
				list = deferred;
				deferred = null;
				deferredSet = null;
			}
			list.Sort((a, b) => a.GetInstanceID().CompareTo(b.GetInstanceID()));
			foreach (MonoBehaviour mb in list)
				Sync(mb);
		}

		/// <summary>
		/// A GameObject that is an asset: never active in the scene, not updated or found, kept
		/// through scene loads until Reset. Instantiate gives a live copy. Children parented to it
		/// are part of it.
		/// </summary>
		public static GameObject CreatePrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.asset = true;
			return go;
		}

		/// <summary>Sends OnApplicationPause(paused) to the behaviours on active objects.</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
					CallByName(mb, "OnApplicationPause", paused, true, false);
		}

		/// <summary>True once the app has quit; the host then ends. Reset clears it.</summary>
		public static bool HasQuit { get; private set; }

		/// <summary>Sends OnApplicationQuit to the behaviours on active objects and saves PlayerPrefs, once.</summary>
		public static void Quit()
		{
			if (HasQuit)
				return;
			HasQuit = true;
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
					Call(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		// ---- objects and the Awake/OnEnable/OnDisable state ----

		internal static void Register(GameObject go) => objects.Add(go);

		/// <summary>Active, live scene objects in order of creation.</summary>
		internal static IEnumerable<GameObject> Objects()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					yield return go;
		}

		/// <summary>Active objects and their components of this type, in order of creation.</summary>
		internal static IEnumerable<Object> FindAll(Type type)
		{
			foreach (GameObject go in Objects())
			{
				if (type.IsInstanceOfType(go))
					yield return go;
				foreach (Component c in go.components.ToArray())
					if (!c.destroyed && type.IsInstanceOfType(c))
						yield return c;
			}
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				behaviours.Add(mb);
				Changed(mb);
			}
		}

		internal static void EnabledChanged(MonoBehaviour mb) => Changed(mb);

		/// <summary>Applies a change of active state or parent, then brings the behaviours below go up to date.</summary>
		internal static void ChangeHierarchy(GameObject go, Action change)
		{
			change();
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			CollectBehaviours(go.transform, list);
			foreach (MonoBehaviour mb in list)
				Changed(mb);
		}

		static void CollectBehaviours(Transform t, List<MonoBehaviour> list)
		{
			foreach (Component c in t.gameObject.components)
				if (c is MonoBehaviour mb && !mb.destroyed)
					list.Add(mb);
			foreach (Transform child in t.children.ToArray())
				CollectBehaviours(child, list);
		}

		static void Changed(MonoBehaviour mb)
		{
			if (deferred == null)
				Sync(mb);
			else if (deferredSet.Add(mb))
				deferred.Add(mb);
		}

		/// <summary>
		/// Calls Awake the first time mb's object is active, OnEnable when it becomes active and
		/// enabled, OnDisable when it stops being so; an inactive object's coroutines stop.
		/// </summary>
		static void Sync(MonoBehaviour mb)
		{
			if (mb.destroyed)
				return;
			if (!mb.awoken && mb.gameObject.activeInHierarchy)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			bool active = !mb.destroyed && mb.gameObject.activeInHierarchy;
			bool want = active && mb.isEnabled;
			if (want && !mb.live)
			{
				mb.live = true;
				Call(mb, "OnEnable");
			}
			else if (!want && mb.live)
			{
				mb.live = false;
				Call(mb, "OnDisable");
			}
			if (!active)
				StopCoroutines(mb, c => true);
		}

		/// <summary>Destroys the scene's root objects not kept by DontDestroyOnLoad (prefabs stay).</summary>
		internal static void UnloadScene()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.asset && !go.keepOnLoad && go.transform.parent == null)
					DestroyNow(go);
		}

		// ---- Instantiate ----

		/// <summary>
		/// Copies original. A GameObject (or a component's object) is copied with its children and
		/// components; fields are copied by reflection (public and private, base classes too), arrays,
		/// lists and [Serializable] class values as new copies, and references to objects inside the
		/// copied hierarchy point to the copies. The copy's behaviours then get Awake/OnEnable if active.
		/// Other objects (meshes, materials) are copied field by field.
		/// </summary>
		internal static Object Clone(Object original, Action<Transform> place)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				Object copy = (Object)memberwiseClone.Invoke(original, null);
				copy.Renew();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = null;
			BuildScene(() =>
			{
				List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
				root = CopyTree(source, null, map, pairs);
				foreach (KeyValuePair<Component, Component> p in pairs)
					CopyFields(p.Key, p.Value, map);
				root.name = source.name + "(Clone)";
				place?.Invoke(root.transform);
			});
			return (Object)map[original];
		}

		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject d = new GameObject(s.name);
			d.tag = s.tag;
			d.layer = s.layer;
			d.placeholder = s.placeholder;
			if (!s.activeSelf)
				d.SetActive(false);
			map[s] = d;
			map[s.transform] = d.transform;
			d.transform.localPosition = s.transform.localPosition;
			d.transform.localRotation = s.transform.localRotation;
			d.transform.localScale = s.transform.localScale;
			if (parent != null)
				d.transform.SetParent(parent, false);
			foreach (Component c in s.components.ToArray())
			{
				if (c is Transform || c.destroyed)
					continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				d.Attach(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
				Added(n);
			}
			foreach (Transform child in s.transform.children.ToArray())
				if (!child.destroyed)
					CopyTree(child.gameObject, d.transform, map, pairs);
			return d;
		}

		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static void CopyFields(Component s, Component d, Dictionary<object, object> map)
		{
			for (Type t = s.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour))
					continue;
				if (t == typeof(Behaviour))
				{
					((Behaviour)d).isEnabled = ((Behaviour)s).isEnabled;
					continue;
				}
				CopyDeclaredFields(t, s, d, map);
			}
		}

		static void CopyDeclaredFields(Type t, object s, object d, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in t.GetFields(Fields))
			{
				object v = f.GetValue(s);
				if (Remap(v, map, out object r))
					f.SetValue(d, r);
			}
		}

		/// <summary>
		/// The value a copied field gets: the copy of an object inside the hierarchy, a new array,
		/// list or [Serializable] value with its items remapped, or the value itself. False for
		/// values Unity would not copy (delegates, dictionaries and other non-serialized classes):
		/// the copy keeps its own initial value.
		/// </summary>
		static bool Remap(object v, Dictionary<object, object> map, out object result)
		{
			result = v;
			if (v == null || v is string || v is Object && !map.ContainsKey(v))
				return true;
			Type type = v.GetType();
			if (type.IsPrimitive || type.IsEnum)
				return true;
			if (!type.IsValueType && map.TryGetValue(v, out result))
				return true;
			if (v is Array a)
			{
				if (a.Rank != 1)
				{
					result = a.Clone();
					return true;
				}
				Array n = Array.CreateInstance(type.GetElementType(), a.Length);
				map[v] = n;
				for (int i = 0; i < a.Length; i++)
					if (Remap(a.GetValue(i), map, out object e))
						n.SetValue(e, i);
				result = n;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(type);
				map[v] = n;
				foreach (object item in (IList)v)
					n.Add(Remap(item, map, out object e) ? e : null);
				result = n;
				return true;
			}
			bool serializable = type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type)
				&& (type.Namespace == null || !type.Namespace.StartsWith("System"));
			if (!serializable)
				return type.IsValueType;
			object copy = RuntimeHelpers.GetUninitializedObject(type);
			if (!type.IsValueType)
				map[v] = copy;
			for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
				CopyDeclaredFields(t, v, copy, map);
			result = copy;
			return true;
		}

		// ---- Destroy ----

		internal static void DestroyLater(Object obj, float t)
		{
			if (obj == null)
				return;
			if (t > 0f)
				delayedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			else
				destroyQueue.Add(obj);
		}

		static void RunDestroys()
		{
			for (int round = 0; round < 10 && (destroyQueue.Count > 0 || delayedDestroys.Count > 0); round++)
			{
				List<Object> due = new List<Object>(destroyQueue);
				destroyQueue.Clear();
				foreach (KeyValuePair<Object, float> p in delayedDestroys.ToArray())
					if (Time.time >= p.Value)
					{
						due.Add(p.Key);
						delayedDestroys.Remove(p);
					}
				if (due.Count == 0)
					break;
				foreach (Object o in due)
					DestroyNow(o);
			}
		}

		/// <summary>
		/// Destroys now: for a GameObject, OnDisable then OnDestroy of every behaviour below it, then
		/// the whole hierarchy compares equal to null; for a component, only that component.
		/// </summary>
		internal static void DestroyNow(Object obj, bool assets = false)
		{
			if (obj == null)
				return;
			GameObject owner = obj as GameObject ?? (obj as Component)?.gameObject;
			if (!assets && owner != null && owner.transform.root.gameObject.asset)
			{
				Debug.LogError("Destroying assets is not permitted to avoid data loss.");
				return;
			}
			if (obj is GameObject go)
			{
				List<MonoBehaviour> list = new List<MonoBehaviour>();
				CollectBehaviours(go.transform, list);
				foreach (MonoBehaviour mb in list)
					if (mb.live)
					{
						mb.live = false;
						Call(mb, "OnDisable");
					}
				foreach (MonoBehaviour mb in list)
					if (mb.awoken)
						Call(mb, "OnDestroy");
				go.transform.parent?.children.Remove(go.transform);
				MarkDestroyed(go.transform);
				if (mouseTarget == go)
					mouseTarget = null;
			}
			else if (obj is Component c)
			{
				if (c is Transform)
					return;
				if (c is MonoBehaviour mb)
				{
					if (mb.live)
					{
						mb.live = false;
						Call(mb, "OnDisable");
					}
					if (mb.awoken)
						Call(mb, "OnDestroy");
					StopCoroutines(mb, x => true);
					CancelInvokes(mb, null);
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else
				obj.destroyed = true;
		}

		static void MarkDestroyed(Transform t)
		{
			foreach (Transform child in t.children.ToArray())
				MarkDestroyed(child);
			foreach (Component c in t.gameObject.components)
			{
				if (c is MonoBehaviour mb)
				{
					StopCoroutines(mb, x => true);
					CancelInvokes(mb, null);
				}
				c.destroyed = true;
			}
			t.gameObject.destroyed = true;
		}

		// ---- messages ----

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>The method of this name on type or its bases below MonoBehaviour (any access): with one parameter if withArg and one exists, else with none.</summary>
		static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			string key = type.AssemblyQualifiedName + ":" + name + ":" + withArg;
			if (methods.TryGetValue(key, out MethodInfo found))
				return found;
			MethodInfo none = null, one = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
						continue;
					int n = m.GetParameters().Length;
					if (n == 0 && none == null)
						none = m;
					else if (n == 1 && one == null)
						one = m;
				}
			found = withArg && one != null ? one : none;
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a Unity message (no parameters) if mb has it; an exception is logged, as Unity does.</summary>
		internal static object Call(MonoBehaviour mb, string name) => CallByName(mb, name, null, false, false);

		/// <summary>Calls the named method of mb with value (if withArg and it takes one); logs a missing method if required.</summary>
		internal static object CallByName(MonoBehaviour mb, string name, object value, bool withArg, bool required = true)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, withArg);
			if (m == null)
			{
				if (required)
					Debug.LogError("Trying to call method " + mb.GetType().Name + "." + name + ", which could not be found.");
				return null;
			}
			try
			{
				return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static void SendMessage(GameObject go, string name, object value, bool withArg, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && FindMethod(mb.GetType(), name, withArg) != null)
				{
					received = true;
					CallByName(mb, name, value, withArg);
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static void RunStarts()
		{
			for (int round = 0; round < 10; round++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					if (!mb.live || mb.started)
						continue;
					any = true;
					mb.started = true;
					if (Call(mb, "Start") is IEnumerator routine)
						StartCoroutine(mb, routine, null);
				}
				if (!any)
					break;
			}
		}

		/// <summary>OnMouseDown to the object under the pointer when button 0 goes down, OnMouseDrag while held, OnMouseUp (and OnMouseUpAsButton if still over it) on release.</summary>
		static void MouseMessages()
		{
			if (Input.GetMouseButtonDown(0))
			{
				mouseTarget = Pick();
				if (mouseTarget != null)
					SendMessage(mouseTarget, "OnMouseDown", null, false, SendMessageOptions.DontRequireReceiver);
			}
			else if (Input.GetMouseButton(0))
			{
				if (mouseTarget != null && mouseTarget.activeInHierarchy)
					SendMessage(mouseTarget, "OnMouseDrag", null, false, SendMessageOptions.DontRequireReceiver);
			}
			else if (Input.GetMouseButtonUp(0) && mouseTarget != null)
			{
				GameObject target = mouseTarget;
				mouseTarget = null;
				if (!target.activeInHierarchy)
					return;
				SendMessage(target, "OnMouseUp", null, false, SendMessageOptions.DontRequireReceiver);
				if (Pick() == target)
					SendMessage(target, "OnMouseUpAsButton", null, false, SendMessageOptions.DontRequireReceiver);
			}
		}

		/// <summary>The object of the nearest collider under the pointer, seen from Camera.main.</summary>
		static GameObject Pick()
		{
			Camera cam = Camera.main;
			if (cam == null)
				return null;
			return Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit) ? hit.collider.gameObject : null;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
		{
			if (routine == null)
				throw new NullReferenceException("routine is null");
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = mb, routine = routine, methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		/// <summary>Runs co until it yields something to wait for, or ends.</summary>
		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					co.done = true;
					return;
				}
				if (co.done)
					return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0)
						Finish(co);
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					co.stack.Push(nested);
					continue;
				}
				co.wait = y;
				co.yieldFrame = Time.frameCount;
				co.yieldPass = pass;
				if (y is WaitForSeconds w)
					co.resumeAt = Time.time + w.seconds;
				return;
			}
		}

		/// <summary>Ends co; coroutines waiting on it go on at once.</summary>
		static void Finish(Coroutine co)
		{
			co.done = true;
			foreach (Coroutine waiter in coroutines.ToArray())
				if (ReferenceEquals(waiter.wait, co) && !waiter.done && !waiter.owner.destroyed && waiter.owner.gameObject.activeInHierarchy)
				{
					waiter.wait = null;
					Step(waiter);
				}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.wait is WaitForEndOfFrame)
				return endOfFrame && co.yieldPass < pass;
			if (endOfFrame || co.yieldFrame >= Time.frameCount)
				return false;
			if (co.wait is WaitForSeconds)
				return Time.time >= co.resumeAt;
			if (co.wait is Coroutine inner)
				return inner.done;
			if (co.wait is AsyncOperation op)
				return op.isDone;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			pass++;
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done)
					continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
					co.done = true;
				else if (Ready(co, endOfFrame))
					Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> match)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)mb && !co.done && match(co))
					co.done = true;
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate) =>
			invokes.Add(new InvokeCall { owner = mb, name = name, at = Time.time + time, rate = rate });

		internal static void CancelInvokes(MonoBehaviour mb, string name)
		{
			foreach (InvokeCall c in invokes)
				if (c.owner == (object)mb && (name == null || c.name == name))
					c.cancelled = true;
		}

		internal static bool IsInvoking(MonoBehaviour mb, string name)
		{
			foreach (InvokeCall c in invokes)
				if (c.owner == (object)mb && c.name == name && !c.cancelled)
					return true;
			return false;
		}

		/// <summary>Calls the due invokes, earliest due first.</summary>
		static void RunInvokes()
		{
			List<InvokeCall> due = new List<InvokeCall>(invokes);
			due.Sort((a, b) => a.at != b.at ? a.at.CompareTo(b.at) : invokes.IndexOf(a).CompareTo(invokes.IndexOf(b)));
			foreach (InvokeCall c in due)
			{
				if (c.cancelled || c.owner.destroyed || Time.time < c.at)
					continue;
				if (c.rate > 0f)
					c.at += c.rate;
				else
					c.cancelled = true;
				CallByName(c.owner, c.name, null, false);
			}
			invokes.RemoveAll(c => c.cancelled || c.owner.destroyed);
		}
	}
}
