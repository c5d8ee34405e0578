// Stand-in for the Unity engine's scene objects (Object, GameObject, Component, Transform, MonoBehaviour); not the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		string theName = "";
		internal bool destroyed;

		public virtual string name { get { return theName; } set { theName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, b)) return true;
			bool aa = Alive(a), bb = Alive(b);
			if (!aa && !bb) return true;
			return false;
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && !Alive(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Cloner.Instantiate(original, null, false, null, null); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Cloner.Instantiate(original, parent, instantiateInWorldSpace, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Instantiate(original, null, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!ReferenceEquals(obj, null)) Engine.PendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool inScene;
		Transform theTransform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			this.SetTransform(new Transform());
			this.inScene = true;
			Engine.Objects.Add(this);
			foreach (Type t in components) this.AddComponent(t);
		}

		internal GameObject(bool bare) { }

		internal void SetTransform(Transform t)
		{
			t.go = this;
			if (this.components.Count > 0 && this.components[0] is Transform) this.components[0] = t; else this.components.Insert(0, t);
			this.theTransform = t;
		}

		public Transform transform { get { return this.theTransform; } }
		public bool activeSelf { get { return this.active; } }
		public bool activeInHierarchy { get { return this.active && (this.theTransform.parent == null || this.theTransform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only sets the flag and, when it turns on inside a scene, awakes components that are not
		/// yet awoken; unlike Unity, this stub calls no OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			this.active = value;
			if (value && this.inScene && this.activeInHierarchy) Engine.AwakeTree(this);
		}

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				Transform old = this.theTransform;
				Transform t = (Transform)Activator.CreateInstance(type, true);
				t.CopyPlacementFrom(old);
				this.SetTransform(t);
				return t;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			this.components.Add(c);
			if (this.inScene && this.activeInHierarchy) Engine.Awake(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)this.AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in this.components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T GetComponent<T>() { return (T)(object)this.GetComponent(typeof(T)); }

		public Component GetComponent(string type)
		{
			foreach (Component c in this.components)
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type && !c.destroyed) return c;
			return null;
		}

		void CollectInChildren(Type type, bool includeInactive, List<Component> into)
		{
			if (!includeInactive && !this.activeInHierarchy) return;
			foreach (Component c in this.components) if (type.IsInstanceOfType(c) && !c.destroyed) into.Add(c);
			foreach (Transform child in this.theTransform.children.ToArray()) child.gameObject.CollectInChildren(type, includeInactive, into);
		}

		public Component GetComponentInChildren(Type type)
		{
			Component[] all = this.GetComponentsInChildren(type);
			return all.Length > 0 ? all[0] : null;
		}

		public T GetComponentInChildren<T>() { return (T)(object)this.GetComponentInChildren(typeof(T)); }

		public Component[] GetComponentsInChildren(Type type) { return this.GetComponentsInChildren(type, false); }

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			this.CollectInChildren(type, includeInactive, list);
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>() { return this.GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			foreach (Component c in this.GetComponentsInChildren(typeof(T), includeInactive)) list.Add((T)(object)c);
			return list.ToArray();
		}

		public void SendMessage(string methodName, object value) { this.SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Deliver(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in Engine.Tree(this))
				if (go.activeInHierarchy && Engine.Deliver(go, methodName, parameter)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Objects)
				if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return this.go; } }
		public Transform transform { get { return this.go.transform; } }
		public override string name { get { return this.go.name; } set { this.go.name = value; } }

		public Component GetComponent(Type type) { return this.go.GetComponent(type); }
		public T GetComponent<T>() { return this.go.GetComponent<T>(); }
		public Component GetComponent(string type) { return this.go.GetComponent(type); }
		public void SendMessage(string methodName, object value) { this.go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { this.go.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub, so setting it calls nothing, whereas Unity's enabled
		/// property sends OnEnable or OnDisable; the engine passes still skip behaviours while it
		/// is false.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal int yieldedAt;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 theLocalPosition = Vector3.zero;
		Quaternion theLocalRotation = Quaternion.identity;
		Vector3 theLocalScale = Vector3.one;
		Vector3 eulerHint;
		bool hasEulerHint;

		internal virtual void CopyLocal(Transform old)
		{
			this.theLocalPosition = old.theLocalPosition;
			this.theLocalRotation = old.theLocalRotation;
			this.theLocalScale = old.theLocalScale;
			this.eulerHint = old.eulerHint;
			this.hasEulerHint = old.hasEulerHint;
		}

		internal void CopyPlacementFrom(Transform old)
		{
			this.CopyLocal(old);
			this.children = old.children;
			foreach (Transform c in this.children) c.parentTransform = this;
			this.parentTransform = old.parentTransform;
			if (this.parentTransform != null) this.parentTransform.children[this.parentTransform.children.IndexOf(old)] = this;
		}

		public Transform parent { get { return this.parentTransform; } set { this.SetParent(value, true); } }
		public int childCount { get { return this.children.Count; } }
		public Transform GetChild(int index) { return this.children[index]; }
		public IEnumerator GetEnumerator() { return this.children.ToArray().GetEnumerator(); }

		public void SetParent(Transform p) { this.SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = this.position, scale = this.lossyScale;
			Quaternion rot = this.rotation;
			if (this.parentTransform != null) this.parentTransform.children.Remove(this);
			this.parentTransform = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				this.position = pos;
				this.rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				this.theLocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool inScene = p != null ? p.gameObject.inScene : this.gameObject.inScene;
			Engine.SetInScene(this.gameObject, inScene);
			if (inScene && this.gameObject.activeInHierarchy) Engine.AwakeTree(this.gameObject);
		}

		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		public Vector3 localPosition { get { return this.theLocalPosition; } set { this.theLocalPosition = value; } }
		public Quaternion localRotation { get { return this.theLocalRotation; } set { this.theLocalRotation = value; this.hasEulerHint = false; } }
		public Vector3 localScale { get { return this.theLocalScale; } set { this.theLocalScale = value; } }

		public Vector3 localEulerAngles
		{
			get { return this.hasEulerHint ? this.eulerHint : this.theLocalRotation.eulerAngles; }
			set { this.theLocalRotation = Quaternion.Euler(value); this.eulerHint = value; this.hasEulerHint = true; }
		}

		public Vector3 lossyScale { get { return this.parentTransform == null ? this.theLocalScale : Vector3.Scale(this.parentTransform.lossyScale, this.theLocalScale); } }

		public Quaternion rotation
		{
			get { return this.parentTransform == null ? this.theLocalRotation : this.parentTransform.rotation * this.theLocalRotation; }
			set { this.localRotation = this.parentTransform == null ? value : this.parentTransform.rotation.inverse * value; }
		}

		public Vector3 eulerAngles { get { return this.rotation.eulerAngles; } }

		/// <summary>
		/// With one parent this gives Unity's result. Deeper in the tree it can differ when an
		/// upper ancestor has unequal x, y and z scale and a lower one is rotated, because Unity
		/// applies each parent's full transform in turn, not the lossy scale after the whole
		/// rotation.
		/// </summary>
		public Vector3 position
		{
			get
			{
				if (this.parentTransform == null) return this.theLocalPosition;
				Transform p = this.parentTransform;
				return p.position + p.rotation * Vector3.Scale(p.lossyScale, this.theLocalPosition);
			}
			set
			{
				if (this.parentTransform == null) { this.theLocalPosition = value; return; }
				Transform p = this.parentTransform;
				Vector3 local = p.rotation.inverse * (value - p.position);
				Vector3 s = p.lossyScale;
				this.theLocalPosition = new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
			}
		}


	}

	public sealed class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition = Vector2.zero;
		public Vector2 sizeDelta = new Vector2(100, 100);

		Vector2 ParentSize()
		{
			RectTransform p = this.parent as RectTransform;
			return p != null ? p.rect.size : new Vector2(Screen.width, Screen.height);
		}

		public Rect rect
		{
			get
			{
				if (this.gameObject.GetComponent("Canvas") != null) return new Rect(0, 0, Screen.width, Screen.height);
				Vector2 ps = this.ParentSize();
				Vector2 size = new Vector2(ps.x * (this.anchorMax.x - this.anchorMin.x), ps.y * (this.anchorMax.y - this.anchorMin.y)) + this.sizeDelta;
				return new Rect(-size.x * this.pivot.x, -size.y * this.pivot.y, size.x, size.y);
			}
		}

		// Where this rect lies on screen, in pixels from the bottom-left, through its parents up to the canvas.
		internal Rect ScreenRect()
		{
			// Ignores rotation, localScale and any canvas scale factor, and treats a Canvas object
			// as the whole screen, so screen areas differ from Unity's for scaled or rotated
			// elements.
			if (this.gameObject.GetComponent("Canvas") != null) return new Rect(0, 0, Screen.width, Screen.height);
			RectTransform p = this.parent as RectTransform;
			Rect pr = p != null ? p.ScreenRect() : new Rect(0, 0, Screen.width, Screen.height);
			Vector2 min = new Vector2(pr.x + pr.width * this.anchorMin.x, pr.y + pr.height * this.anchorMin.y);
			Vector2 max = new Vector2(pr.x + pr.width * this.anchorMax.x, pr.y + pr.height * this.anchorMax.y);
			Rect r = this.rect;
			Vector2 pivotAt = new Vector2(min.x + (max.x - min.x) * this.pivot.x, min.y + (max.y - min.y) * this.pivot.y) + this.anchoredPosition;
			return new Rect(pivotAt.x + r.x, pivotAt.y + r.y, r.width, r.height);
		}

		internal override void CopyLocal(Transform old)
		{
			base.CopyLocal(old);
			RectTransform r = old as RectTransform;
			if (r == null) return;
			this.anchorMin = r.anchorMin; this.anchorMax = r.anchorMax; this.pivot = r.pivot;
			this.anchoredPosition = r.anchoredPosition; this.sizeDelta = r.sizeDelta;
		}
	}
}
