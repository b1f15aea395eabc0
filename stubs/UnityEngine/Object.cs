// Stand-in for UnityEngine.Object and UnityEngine.GameObject: names, the implicit bool that is false
// once an object is destroyed, creating, finding, activating and destroying objects in the one scene
// the stand-in holds (see Host).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static void Destroy(Object obj)
		{
			DestroyImmediate(obj);
		}

		public static void Destroy(Object obj, float t)
		{
			Host.AddTimer(obj, () => DestroyImmediate(obj), t, 0);
		}

		/// <summary>Destroys a GameObject with its children, calling OnDestroy on their scripts.</summary>
		public static void DestroyImmediate(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go)
			{
				go.transform.parent = null;
				go.Kill();
			}
		}

		// The stand-in loads no other scene, so every object already outlives a scene load.
		public static void DontDestroyOnLoad(Object target)
		{
		}

		/// <summary>Instantiates a prefab loaded through Resources.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)(Object)Prefab.Build(((GameObject)(Object)original).prefab);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal string[] prefab;
		private bool active = true;

		public Transform transform;

		public GameObject(string name = "GameObject") : this(name, null)
		{
			Host.scene.Add(this);
		}

		// A prefab asset: it holds the prefab's lines and is not part of the scene.
		internal GameObject(string name, string[] prefab)
		{
			this.name = name;
			this.prefab = prefab;
			transform = (Transform)Attach(typeof(Transform));
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			if (!value)
			{
				Host.StopInactiveCoroutines();
			}
		}

		public static GameObject Find(string name)
		{
			return Host.scene.Find(go => go.name == name && go.activeInHierarchy);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		internal Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T AddComponent<T>() where T : Component
		{
			Component c = Attach(typeof(T));
			Host.Call(c, "Awake");
			return (T)c;
		}

		internal Component Attach(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		/// <summary>Calls the named method on every script of this object that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				Host.Call(c, methodName, value);
			}
		}

		internal void Kill()
		{
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Kill();
			}
			destroyed = true;
			Host.scene.Remove(this);
			foreach (Component c in components)
			{
				c.destroyed = true;
				Host.Call(c, "OnDestroy");
			}
		}
	}
}
