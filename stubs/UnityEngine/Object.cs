// Stand-in for the Unity engine (UnityEngine.Object, GameObject, Component, Behaviour and
// MonoBehaviour): only the members that the game's scripts call, plus what the start needs to
// build a scene in code. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && !this); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// <summary>Takes effect at the end of the frame; a texture or other asset goes at once.</summary>
		public static void Destroy(Object obj)
		{
			if (!obj) return;
			// Anything other than a game object or component is marked destroyed on the spot here,
			// unlike Unity, which always delays destruction until after the current update loop.
			if (obj is GameObject || obj is Component) Engine.destroyQueue.Add(obj);
			else obj.destroyed = true;
		}

		public static void DestroyObject(Object obj) { Destroy(obj); }

		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		/// <summary>
		/// Does nothing in this stub; in Unity it keeps the object when a new scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		public static Object FindObjectOfType(Type type)
		{
			return Engine.ActiveComponents().FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.ActiveComponents().Where(c => type.IsInstanceOfType(c)).ToArray<Object>();
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Clone(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		string objectTag = "Untagged";

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			bool rect = components.Any(t => t == typeof(RectTransform));
			this.components.Add(rect ? new RectTransform() : new Transform());
			this.components[0].gameObject = this;
			foreach (Type t in components)
			{
				if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
			}
			Engine.roots.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is stored here, unlike Unity, which throws when the tag is not defined in the
		/// project.
		/// </summary>
		public string tag { get { return objectTag; } set { objectTag = value; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			// Turning an object off calls nothing in this stub, while Unity calls OnDisable on its
			// behaviours.
			if (value && activeInHierarchy) Engine.OnActivated(this);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (Engine.loaded && activeInHierarchy && c is MonoBehaviour mb) Engine.AwakeBehaviour(mb);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }

		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			Component c = GetComponent(typeof(T));
			if (c != null) return (T)(object)c;
			foreach (Transform child in transform)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		/// <summary>Calls the method on every behaviour of the object that has it, whatever its access.</summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.destroyed) continue;
				MethodInfo m = Engine.FindMethod(mb.GetType(), methodName, value);
				if (m == null) continue;
				received = true;
				m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// Only the object's own name is compared, so a path with '/' finds nothing here,
			// unlike Unity, which follows such a path down the hierarchy.
			return Engine.ActiveObjects().FirstOrDefault(g => g.name == name);
		}
	}

	public class Component : Object
	{
		GameObject owner;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>
		/// Only stores the flag; Unity also calls OnEnable or OnDisable on the change.
		/// </summary>
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, value);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			return Engine.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }

		public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.PendingInvoke { owner = this, method = methodName, time = Time.time + time });
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
