// Stand-in for the Unity engine's player loop: Awake/Start/Update calls, coroutines, triggers, deferred destroys, cloning; not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal interface IHostWait { bool IsDone { get; } }

	internal static class Engine
	{
		internal static List<GameObject> Objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> PendingDestroys = new List<KeyValuePair<Object, float>>();
		internal static List<Coroutine> Coroutines = new List<Coroutine>();
		internal static HashSet<KeyValuePair<Collider, Collider>> Overlaps = new HashSet<KeyValuePair<Collider, Collider>>();
		internal static List<string> Errors = new List<string>();
		internal static List<Action> NextFrame = new List<Action>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static void Reset()
		{
			foreach (GameObject go in Objects.ToArray()) Kill(go);
			Objects.Clear();
			PendingDestroys.Clear();
			Coroutines.Clear();
			Overlaps.Clear();
			Errors.Clear();
			NextFrame.Clear();
		}

		internal static MethodInfo FindMethod(Type type, string name, Type arg)
		{
			string key = type.FullName + ":" + name + ":" + (arg == null ? "" : arg.FullName);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			found = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0 || (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsAssignableFrom(arg))))
					{
						if (found == null || ps.Length == 1) found = m;
					}
				}
			methods[key] = found;
			return found;
		}

		internal static bool Invoke(MonoBehaviour b, MethodInfo m, object arg, out object result)
		{
			result = null;
			try
			{
				result = m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { arg } : new object[0]);
				return true;
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
				return false;
			}
		}

		internal static void LogException(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static object Call(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name, null);
			object result = null;
			if (m != null && m.GetParameters().Length == 0) Invoke(b, m, null, out result);
			return result;
		}

		internal static bool Deliver(GameObject go, string name, object arg)
		{
			if (!go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed) continue;
				MethodInfo m = FindMethod(b.GetType(), name, arg == null ? null : arg.GetType());
				if (m == null) continue;
				received = true;
				object ignored;
				Invoke(b, m, arg, out ignored);
			}
			return received;
		}

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform c in root.transform.children.ToArray())
				foreach (GameObject go in Tree(c.gameObject)) yield return go;
		}

		internal static void SetInScene(GameObject root, bool inScene)
		{
			foreach (GameObject go in Tree(root))
			{
				if (go.inScene == inScene) continue;
				go.inScene = inScene;
				if (inScene) Objects.Add(go); else Objects.Remove(go);
			}
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken || b.destroyed) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static void AwakeTree(GameObject root)
		{
			List<Component> all = new List<Component>();
			foreach (GameObject go in Tree(root))
				if (go.activeInHierarchy) all.AddRange(go.components);
			foreach (Component c in all) Awake(c);
		}

		static List<MonoBehaviour> Live(bool startedOnly)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.enabled && b.awoken && !b.destroyed && (!startedOnly || b.started)) list.Add(b);
				}
			}
			return list;
		}

		static void Pass(string name)
		{
			foreach (MonoBehaviour b in Live(true))
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, name);
		}

		internal static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			Action[] deferred = NextFrame.ToArray();
			NextFrame.Clear();
			foreach (Action a in deferred)
			{
				try { a(); } catch (Exception e) { LogException(e); }
			}
			foreach (MonoBehaviour b in Live(false))
			{
				if (b.started || b.destroyed) continue;
				b.started = true;
				IEnumerator routine = Call(b, "Start") as IEnumerator;
				if (routine != null) StartCoroutine(b, routine);
			}
			// FixedUpdate runs exactly once per frame here, whatever Time.deltaTime is; Unity runs
			// it zero or more times per frame on its fixed timestep.
			Pass("FixedUpdate");
			Triggers();
			Pass("Update");
			ResumeCoroutines();
			Pass("LateUpdate");
			ProcessDestroys();
		}

		/// <summary>
		/// Pairs overlap by bounds alone and need no Rigidbody, unlike Unity, which requires one on
		/// either collider. Only OnTriggerEnter is sent here, with no OnTriggerStay or
		/// OnTriggerExit.
		/// </summary>
		static void Triggers()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in Objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled && !c.destroyed) colliders.Add((Collider)c);
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					if (Overlaps.Contains(pair)) continue;
					Deliver(a.gameObject, "OnTriggerEnter", b);
					Deliver(b.gameObject, "OnTriggerEnter", a);
				}
			Overlaps = now;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.stack.Push(routine);
			Step(c);
			if (!c.done) Coroutines.Add(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				bool more;
				try { more = c.stack.Peek().MoveNext(); }
				catch (Exception e) { LogException(e); c.done = true; return; }
				if (!more) { c.stack.Pop(); continue; }
				object y = c.stack.Peek().Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.waitingFor = y;
				c.yieldedAt = Time.frameCount;
				return;
			}
			c.done = true;
		}

		static void ResumeCoroutines()
		{
			foreach (Coroutine c in Coroutines.ToArray())
			{
				if (c.done || c.yieldedAt == Time.frameCount) continue; // a yield resumes on a later frame
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				// Every wait resumes at this point, after Update. A yielded value that is neither
				// IHostWait nor Coroutine, null included, resumes on the next frame, whereas Unity
				// resumes WaitForFixedUpdate and WaitForEndOfFrame at other points of the frame.
				IHostWait w = c.waitingFor as IHostWait;
				if (w != null && !w.IsDone) continue;
				Coroutine inner = c.waitingFor as Coroutine;
				if (inner != null && !inner.done) continue;
				Step(c);
			}
			Coroutines.RemoveAll(c => c.done);
		}

		static void ProcessDestroys()
		{
			foreach (KeyValuePair<Object, float> d in PendingDestroys.ToArray())
			{
				if (d.Value > Time.time + 1e-4f) continue;
				PendingDestroys.Remove(d);
				DestroyNow(d.Key);
			}
		}

		/// <summary>
		/// Unlike Unity, no OnDestroy or OnDisable is called on what is destroyed.
		/// </summary>
		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				Transform p = go.transform.parent;
				if (p != null) p.children.Remove(go.transform);
				Kill(go);
				return;
			}
			Component c = o as Component;
			if (c != null && c.go != null) c.go.components.Remove(c);
			o.destroyed = true;
		}

		static void Kill(GameObject root)
		{
			foreach (GameObject go in Tree(root))
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
				if (go.inScene) Objects.Remove(go);
				go.inScene = false;
			}
		}
	}

	// Instantiate: clones a hierarchy and the fields the engine serialises.
	internal static class Cloner
	{
		internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject;
			Component sourceComponent = original as Component;
			if (sourceComponent != null) source = sourceComponent.gameObject;
			if (source == null)
			{
				// An original that is neither GameObject nor Component is copied shallowly, so its
				// arrays, lists and nested objects are shared with the copy; Unity's Instantiate
				// serialises it into new ones.
				Object copy = (Object)original.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
			clone.name = source.name + "(Clone)";
			if (position.HasValue)
			{
				clone.transform.position = position.Value;
				clone.transform.rotation = rotation.Value;
			}
			if (parent != null)
			{
				Vector3 p = clone.transform.localPosition;
				Quaternion r = clone.transform.localRotation;
				Vector3 s = clone.transform.localScale;
				clone.transform.parentTransform = parent;
				parent.children.Add(clone.transform);
				if (worldPositionStays && !position.HasValue)
				{
					clone.transform.parentTransform = null;
					parent.children.Remove(clone.transform);
					clone.transform.SetParent(parent, true);
				}
				else if (!position.HasValue) { clone.transform.localPosition = p; clone.transform.localRotation = r; clone.transform.localScale = s; }
				else { clone.transform.position = position.Value; clone.transform.rotation = rotation.Value; }
			}
			bool inScene = parent == null || parent.gameObject.inScene;
			Engine.SetInScene(clone, inScene);
			if (inScene && clone.activeInHierarchy) Engine.AwakeTree(clone);
			return sourceComponent != null ? map[sourceComponent] : clone;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(true);
			go.name = source.name;
			go.active = source.active;
			map[source] = go;
			Transform t = (Transform)Activator.CreateInstance(source.transform.GetType(), true);
			t.CopyLocal(source.transform);
			go.SetTransform(t);
			map[source.transform] = t;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childClone = CloneTree(child.gameObject, map);
				childClone.transform.parentTransform = t;
				t.children.Add(childClone.transform);
			}
			return go;
		}

		internal static bool Serialised(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		static int depth;

		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			depth++;
			try { CopyDeclaredFields(from, to, type, map); } finally { depth--; }
		}

		static void CopyDeclaredFields(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Serialised(f)) continue;
					object value;
					if (Copy(f.GetValue(from), f.FieldType, map, out value)) f.SetValue(to, value);
				}
		}

		static bool IsSerialisableClass(Type type)
		{
			// Nesting is allowed only while depth is below 7, with the component's own fields at
			// depth 1, so serialisable classes go six levels deep; Unity's serialiser allows ten.
			return type.IsClass && depth < 7 && (type.Namespace == null || !type.Namespace.StartsWith("System")) && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type) && !typeof(Object).IsAssignableFrom(type)
				&& type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		static bool Copy(object value, Type type, Dictionary<Object, Object> map, out object result)
		{
			result = value;
			// Like the engine's serialiser: null strings, arrays and serialisable classes come back empty.
			if (value == null && type == typeof(string)) result = "";
			else if (value == null && type.IsArray) result = Array.CreateInstance(type.GetElementType(), 0);
			else if (value == null && IsSerialisableClass(type)) result = Activator.CreateInstance(type, true);
			// A null List field stays null, because List types count as System types in
			// IsSerialisableClass; Unity would give an empty list.
			if (value == null) return true;
			if (typeof(Object).IsAssignableFrom(type) || value is Object)
			{
				Object mapped;
				if (value is Object && map.TryGetValue((Object)value, out mapped)) result = mapped;
				return true;
			}
			// Any struct is returned as it is, sharing the arrays or lists inside it; Unity resets
			// a custom struct without [Serializable] and deep-copies the fields of one that has
			// it.
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType) return true;
			if (type.IsArray)
			{
				Array a = (Array)value;
				Array copy = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e;
					if (Copy(a.GetValue(i), type.GetElementType(), map, out e)) copy.SetValue(e, i);
				}
				result = copy;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					object e;
					Copy(item, type.GetGenericArguments()[0], map, out e);
					list.Add(e);
				}
				result = list;
				return true;
			}
			if (IsSerialisableClass(type))
			{
				object copy = Activator.CreateInstance(value.GetType(), true);
				CopyFields(value, copy, value.GetType(), map);
				result = copy;
				return true;
			}
			return false;
		}
	}
}

namespace StandIn
{
	using UnityEngine;

	// The host's part: what the engine's editor and player loop would do; for example/ and tests/ only.
	public static class Host
	{
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static void Frame(int count = 1)
		{
			for (int i = 0; i < count && !Application.QuitCalled; i++) Engine.Frame();
		}

		// This frame's touches: they hold for the next Frame() only.
		public static void Touches(params Touch[] touches) { Input.pending = touches; }

		public static void HoldKey(string key, bool down)
		{
			if (down) Input.keys.Add(key); else Input.keys.Remove(key);
		}

		// A GameObject that belongs to no scene: children parented to it belong to it.
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			Engine.SetInScene(go, false);
			return go;
		}

		// Test-only: makes the store stand-in pay instead of declining. No start, setting or example calls it.
		public static void StorePays(bool pays) { UnityEngine.Purchasing.UnityPurchasing.Pays = pays; }

		public static string LoadedScene { get { return UnityEngine.SceneManagement.SceneManager.Loaded; } }

		public static void Scene(string name, Action builder) { scenes[name] = builder; }
		internal static Action SceneBuilder(string name) { Action a; return scenes.TryGetValue(name, out a) ? a : null; }

		public static RuntimePlatform Platform { set { Application.platform = value; } }
		public static float Dpi { set { Screen.dpi = value; } }
		public static void ScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }

		public static IList<string> Errors { get { return Engine.Errors; } }
		public static IList<string> Logs { get { return Debug.Lines; } }
		public static bool Quit { get { return Application.QuitCalled; } }
		public static IList<string> OpenedUrls { get { return Application.OpenedUrls; } }
		public static bool Paused { get { return Debug.Paused; } }

		public static void Reset()
		{
			Engine.Reset();
			Time.Reset();
			Input.Reset();
			Screen.Reset();
			Application.Reset();
			Debug.Reset();
			PlayerPrefs.Reset();
			UnityEngine.Purchasing.UnityPurchasing.Reset();
			UnityEngine.SceneManagement.SceneManager.Reset();
			scenes.Clear();
		}
	}
}
