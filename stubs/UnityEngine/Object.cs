// Stand-in for the Unity engine (UnityEngine): the object model. GameObjects hold components and a
// transform hierarchy; a destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Equals compares references only in this stub, while Unity's Equals, like its ==
		/// operator, also treats a destroyed object as equal to null.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>Destroys at the end of the frame: a GameObject with its children, or one component.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) Engine.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keptOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go && go.activeInHierarchy)
				{
					if (type.IsInstanceOfType(go)) return go;
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && (!(c is Behaviour) || ((Behaviour)c).enabled)) return c;
				}
			return null;
		}

		public static Object Instantiate(Object original) { return Instantiate(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, (Transform t) => { t.position = position; t.rotation = rotation; });
		}

		static Object Instantiate(Object original, Action<Transform> place)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = source.CloneTree(null, map);
			foreach (var pair in map)
				if (pair.Value is Component) RemapFields((Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			if (place != null) place(copy.transform);
			copy.Wake();
			return original is GameObject ? (Object)copy : (Object)map[original];
		}

		// References that point inside the copied hierarchy are pointed into the copy.
		static void RemapFields(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					// Only a field that directly holds a copied object is remapped here;
					// references held inside arrays or lists keep pointing at the original, unlike
					// in Unity.
					if (v != null && map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
				}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool keptOnLoad;
		Transform _transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			Attach(_transform);
			Engine.objects.Add(this);
		}

		public string tag = "Untagged";
		public int layer;
		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return !destroyed && activeSelfFlag && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			// Setting false only clears the flag in this stub, whereas Unity also calls OnDisable
			// on the object's enabled behaviours.
			if (value) Wake();
		}

		/// <summary>Only an active object is found, as in Unity.</summary>
		public static GameObject Find(string name)
		{
			// Only the plain name is compared here; a path such as "a/b", which Unity resolves
			// through the hierarchy, finds nothing in this stub.
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponentInChildren<T>() where T : class
		{
			T own = GetComponent<T>();
			if (own != null) return own;
			// Children are searched whether or not they are active, while Unity's default search
			// skips inactive objects; Collect below does the same for GetComponentsInChildren.
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}
		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>() where T : class
		{
			var list = new List<T>();
			Collect(list);
			return list.ToArray();
		}
		void Collect<T>(List<T> list) where T : class
		{
			foreach (Component c in components) if (c is T) list.Add(c as T);
			foreach (Transform child in transform.children) child.gameObject.Collect(list);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			// As a scene's serialised component: public string fields no initialiser sets hold "".
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.FieldType == typeof(string) && !f.IsInitOnly && f.GetValue(c) == null) f.SetValue(c, "");
			Attach(c);
			if (Engine.loading == 0 && activeInHierarchy) Engine.Awake(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>Calls the named method on every behaviour of this object that has it.</summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call((MonoBehaviour)c, methodName, value);
		}

		/// <summary>Runs Awake for every behaviour under this object that has not woken yet.</summary>
		internal void Wake()
		{
			if (Engine.loading > 0 || !activeInHierarchy) return;
			foreach (Component c in components.ToArray()) Engine.Awake(c);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Wake();
		}

		internal GameObject CloneTree(Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(name) { activeSelfFlag = activeSelfFlag, tag = tag, layer = layer };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.CopyFrom(transform);
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component cc = c.CloneComponent();
				copy.Attach(cc);
				map[c] = cc;
			}
			if (parent != null) copy.transform.SetParentLocal(parent);
			foreach (Transform child in transform.children) child.gameObject.CloneTree(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		/// <summary>A shallow copy; engine bookkeeping starts afresh and look-only parts copy their own state.</summary>
		internal virtual Component CloneComponent()
		{
			// MemberwiseClone copies every field, private and unserialised ones included, whereas
			// Unity copies only serialised fields and gives the rest their initial values.
			var c = (Component)MemberwiseClone();
			c.destroyed = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour && awoken && gameObject.activeInHierarchy)
					Engine.Call((MonoBehaviour)this, value ? "OnEnable" : "OnDisable", null);
			}
		}
		internal bool awoken, started;

		internal override Component CloneComponent()
		{
			var b = (Behaviour)base.CloneComponent();
			b.awoken = b.started = false;
			return b;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutine(routine); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
