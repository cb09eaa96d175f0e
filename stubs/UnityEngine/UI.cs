// Stand-in for Unity's UI, events and event system: UnityEvent with persistent listeners (as the
// inspector wires them) and their call states, Button, Slider, ScrollRect, Scrollbar, Text,
// Image, InputField, and the pointer and drag handlers. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public enum UnityEventCallState { Off = 0, EditorAndRuntime = 1, RuntimeOnly = 2 }

	public abstract class UnityEventBase
	{
		class PersistentCall
		{
			public Object target;
			public string methodName;
			public object argument;
			public UnityEventCallState state = UnityEventCallState.RuntimeOnly;
		}

		readonly List<PersistentCall> persistentCalls = new List<PersistentCall>();
		protected readonly List<Delegate> runtimeCalls = new List<Delegate>();

		/// <summary>What the inspector does: calls target.methodName, with the argument if one is given.</summary>
		public void AddPersistentListener(Object target, string methodName, object argument = null)
		{
			persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
		}

		public int GetPersistentEventCount() { return persistentCalls.Count; }

		public void SetPersistentListenerState(int index, UnityEventCallState state) { persistentCalls[index].state = state; }

		public void RemoveAllListeners() { runtimeCalls.Clear(); }

		protected void InvokeAll(object arg, bool hasArg)
		{
			foreach (PersistentCall call in persistentCalls.ToList())
			{
				if (call.state == UnityEventCallState.Off || !call.target) continue;
				object value = call.argument ?? (hasArg ? arg : null);
				MethodInfo m = Engine.FindMethod(call.target.GetType(), call.methodName, value);
				if (m == null) throw new MissingMethodException(call.target.GetType().Name, call.methodName);
				try
				{
					m.Invoke(call.target, m.GetParameters().Length == 1 ? new[] { value } : null);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
			foreach (Delegate d in runtimeCalls.ToList()) d.DynamicInvoke(hasArg ? new[] { arg } : null);
		}

		/// <summary>A copy for an instantiated object: its own listeners list, the persistent ones kept.</summary>
		internal UnityEventBase CloneFor(Dictionary<object, object> map)
		{
			var copy = (UnityEventBase)Activator.CreateInstance(GetType());
			foreach (PersistentCall call in persistentCalls)
			{
				copy.persistentCalls.Add(new PersistentCall { target = (Object)Engine.Remap(call.target, map), methodName = call.methodName, argument = call.argument, state = call.state });
			}
			return copy;
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { runtimeCalls.Add(call); }
		public void Invoke() { InvokeAll(null, false); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { runtimeCalls.Add(call); }
		public void Invoke(T0 arg0) { InvokeAll(arg0, true); }
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

	public class BaseEventData { }

	public class PointerEventData : BaseEventData
	{
		public Vector2 delta { get; set; }
		public bool dragging { get; set; }
	}

	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;
	using UnityEngine.EventSystems;

	public class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = string.Empty;
		public Font font { get; set; }
		public bool supportRichText { get; set; } = true;
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public bool preserveAspect { get; set; }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }

		float current, min, max = 1f;

		public SliderEvent onValueChanged { get; set; } = new SliderEvent();

		public float minValue { get { return min; } set { min = value; this.value = current; } }
		public float maxValue { get { return max; } set { max = value; this.value = current; } }

		/// <summary>Kept between minValue and maxValue; a change is reported to onValueChanged.</summary>
		public float value
		{
			get { return current; }
			set
			{
				float clamped = Math.Clamp(value, min, Math.Max(min, max));
				if (clamped == current) return;
				current = clamped;
				onValueChanged.Invoke(current);
			}
		}
	}

	public class Scrollbar : Selectable
	{
		/// <summary>
		/// A plain value here, not clamped to 0–1 and with no event, unlike Unity's Scrollbar.
		/// </summary>
		public float value { get; set; }
		public float size { get; set; } = 1f;
	}

	public class ScrollRect : UIBehaviour
	{
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
		public Scrollbar horizontalScrollbar { get; set; }
		public Scrollbar verticalScrollbar { get; set; }
	}

	public class InputField : Selectable
	{
		public string text { get; set; } = string.Empty;
	}
}
