// Stand-in for the part of the Unity engine that runs a scene: Awake as objects load or first
// activate, Start before the first Update, Update, coroutines, Invoke, LateUpdate, OnAnimatorIK,
// the end of the frame and deferred Destroy with OnDestroy, on a fixed time step. The start
// (player/) and the tests drive it through Load, Frame and Reset. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each Frame works on a snapshot of the behaviours active when it begins and calls their
	/// methods by name through reflection, logging what they throw. Time and the frame count
	/// advance only at the frame's end, so everything in one frame sees the same time. Coroutines
	/// resume by the readyFrame or resumeTime set when they yield, and destroys wait in a queue
	/// until the frame ends.
	/// </summary>
	public static class Engine
	{
		/// <summary>
		/// Game time moves by this fixed step each frame, unlike Unity, where the time between
		/// Updates varies.
		/// </summary>
		public const float timeStep = 0.02f;

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool loaded;
		internal static float time;
		internal static int frameCount;
		static bool inEndOfFrame;

		internal class PendingInvoke
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
		}

		/// <summary>Empties the scene: every object in it is destroyed, time starts again.</summary>
		public static void Reset()
		{
			foreach (GameObject g in roots.ToList()) DestroyNow(g);
			roots.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			invokes.Clear();
			keysDown.Clear();
			loaded = false;
			inEndOfFrame = false;
			time = 0f;
			frameCount = 0;
			Screen.width = 1080;
			Screen.height = 1920;
			PlayerPrefs.Reload();
		}

		/// <summary>Loads the built scene: Awake for every behaviour of every active object.</summary>
		public static void Load()
		{
			loaded = true;
			foreach (GameObject g in roots.ToList())
			{
				if (g.activeSelf && !g.destroyed) OnActivated(g);
			}
		}

		/// <summary>The scene's root objects, active or not.</summary>
		public static IEnumerable<GameObject> Roots { get { return roots.ToList(); } }

		/// <summary>How many coroutines are still running.</summary>
		public static int runningCoroutines { get { return coroutines.Count; } }

		/// <summary>Presses a key for the next frame.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		public static void Frame()
		{
			List<MonoBehaviour> behaviours = ActiveBehaviours();
			foreach (MonoBehaviour mb in behaviours.Where(b => !b.started))
			{
				if (mb.enabled && mb && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in behaviours) CallIfLive(mb, "Update");

			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || c.current is WaitForEndOfFrame || c.current is Coroutine) continue;
				if (c.current is WaitForSeconds w ? time >= c.resumeTime : c.readyFrame <= frameCount) Step(c);
			}
			foreach (PendingInvoke inv in invokes.ToList())
			{
				if (inv.time > time) continue;
				invokes.Remove(inv);
				if (inv.owner) Call(inv.owner, inv.method);
			}

			foreach (MonoBehaviour mb in behaviours) CallIfLive(mb, "LateUpdate");
			foreach (MonoBehaviour mb in behaviours)
			{
				Animator a = mb ? mb.GetComponent<Animator>() : null;
				// Only a parameterless OnAnimatorIK is called, every frame the Animator is
				// enabled; Unity passes the layer index and calls it only for layers with IK pass
				// turned on.
				if (a != null && a.enabled) CallIfLive(mb, "OnAnimatorIK");
			}

			inEndOfFrame = true;
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!c.done && c.current is WaitForEndOfFrame && c.readyFrame <= frameCount) Step(c);
			}
			inEndOfFrame = false;

			foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			keysDown.Clear();
			time += timeStep;
			frameCount++;
		}

		/// <summary>Runs frames until the given seconds of game time have passed.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / timeStep - 0.001f));
			for (int i = 0; i < frames; i++) Frame();
		}

		static void CallIfLive(MonoBehaviour mb, string method)
		{
			if (mb && mb.started && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, method);
		}

		static void Call(MonoBehaviour mb, string method)
		{
			MethodInfo m = FindMethod(mb.GetType(), method, null);
			if (m == null || m.GetParameters().Length != 0) return;
			try
			{
				m.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
		}

		internal static void LogException(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		static readonly Dictionary<(Type, string, Type), MethodInfo> methodCache = new Dictionary<(Type, string, Type), MethodInfo>();

		/// <summary>A method of that name with no parameter, or with one that takes the value, whatever its access.</summary>
		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			var key = (type, name, value?.GetType());
			if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				var candidates = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToList();
				found = value == null
					? candidates.FirstOrDefault(m => m.GetParameters().Length == 0) ?? candidates.FirstOrDefault()
					: candidates.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) ?? candidates.FirstOrDefault(m => m.GetParameters().Length == 0);
			}
			methodCache[key] = found;
			return found;
		}

		internal static IEnumerable<GameObject> ActiveObjects()
		{
			var result = new List<GameObject>();
			foreach (GameObject g in roots.ToList()) Collect(g, result);
			return result;
		}

		static void Collect(GameObject g, List<GameObject> result)
		{
			if (!g.activeSelf || g.destroyed) return;
			result.Add(g);
			foreach (Transform child in g.transform.children.ToList()) Collect(child.gameObject, result);
		}

		internal static IEnumerable<Component> ActiveComponents()
		{
			return ActiveObjects().SelectMany(g => g.components.ToList()).Where(c => !c.destroyed);
		}

		static List<MonoBehaviour> ActiveBehaviours() { return ActiveComponents().OfType<MonoBehaviour>().ToList(); }

		/// <summary>Awake for the behaviours of an object that has just become active, and its active children.</summary>
		internal static void OnActivated(GameObject g)
		{
			if (!loaded) return;
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (!g.activeInHierarchy) return;
				if (!mb.awoken) AwakeBehaviour(mb);
			}
			foreach (Transform child in g.transform.children.ToList())
			{
				if (child.gameObject.activeSelf && g.activeInHierarchy) OnActivated(child.gameObject);
			}
		}

		internal static void AwakeBehaviour(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			Call(mb, "Awake");
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject g)
			{
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				roots.Remove(g);
				MarkDestroyed(g);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				ForgetBehaviour(c);
			}
			else obj.destroyed = true;
		}

		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
			{
				c.destroyed = true;
				ForgetBehaviour(c);
			}
			foreach (Transform child in g.transform.children.ToList()) MarkDestroyed(child.gameObject);
		}

		static void ForgetBehaviour(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				StopCoroutines(mb, null);
				if (mb.awoken) Call(mb, "OnDestroy");
			}
			invokes.RemoveAll(inv => inv.owner == (object)c);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner && (name == null || c.name == name)).ToList())
			{
				c.done = true;
				coroutines.Remove(c);
			}
		}

		static void Step(Coroutine c)
		{
			if (c.done) return;
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				LogException(e);
				more = false;
			}
			if (c.done) return;
			if (!more)
			{
				c.done = true;
				coroutines.Remove(c);
				if (c.waitingParent != null) Step(c.waitingParent);
				return;
			}
			object y = c.routine.Current;
			c.current = y;
			c.readyFrame = frameCount + 1;
			if (y is WaitForSeconds w) c.resumeTime = time + w.seconds;
			else if (y is WaitForEndOfFrame) c.readyFrame = inEndOfFrame ? frameCount + 1 : frameCount;
			else if (y is Coroutine child)
			{
				if (child.done) c.current = null;
				else child.waitingParent = c;
			}
		}

		/// <summary>Instantiate: copies the tree with its components; references inside it point at the copies.</summary>
		internal static GameObject Clone(GameObject src)
		{
			var map = new Dictionary<object, object>();
			GameObject copy = CloneTree(src, map);
			copy.name = src.name + "(Clone)";
			foreach (var pair in map.ToList())
			{
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			copy.active = src.active;
			if (copy.active) OnActivated(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			var copy = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.active = false;
			copy.tag = src.tag;
			map[src] = copy;
			map[src.transform] = copy.transform;
			CopyTransform(src.transform, copy.transform);
			foreach (Component c in src.components.Skip(1))
			{
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.SetParent(copy.transform);
				childCopy.active = child.gameObject.active;
			}
			return copy;
		}

		static void CopyTransform(Transform from, Transform to)
		{
			to.localPosition = from.localPosition;
			to.localScale = from.localScale;
			to.localEulerAngles = from.localEulerAngles;
			if (from is RectTransform rf && to is RectTransform rt)
			{
				rt.offsetMin = rf.offsetMin;
				rt.offsetMax = rf.offsetMax;
				rt.anchorMin = rf.anchorMin;
				rt.anchorMax = rf.anchorMax;
				rt.pivot = rf.pivot;
				rt.sizeDelta = rf.sizeDelta;
			}
		}

		/// <summary>
		/// Every instance field is copied, private and non-serialized ones too, and a list or other
		/// reference not in the map is shared by original and copy; Unity's Instantiate copies only
		/// serialized fields and gives the copy its own lists.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		internal static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out object mapped)) return mapped;
			if (value is Events.UnityEventBase e) return e.CloneFor(map);
			if (value is Object[] arr)
			{
				var copy = (Object[])arr.Clone();
				for (int i = 0; i < copy.Length; i++) copy[i] = (Object)Remap(copy[i], map);
				return copy;
			}
			return value;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		internal object current;
		internal float resumeTime;
		internal int readyFrame;
		internal Coroutine waitingParent;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
