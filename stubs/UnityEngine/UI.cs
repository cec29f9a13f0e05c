// Stand-in for the Unity engine (not Unity): UI components, UnityEvent and the event-system
// interfaces that EngineHost's taps and drags deliver.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction> ();
		public void AddListener (UnityAction call) { listeners.Add (call); }
		public void Invoke () { foreach (UnityAction a in listeners.ToArray ()) a (); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : Behaviour, IPointerClickHandler
	{
		public class ButtonClickedEvent : Events.UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		internal override Component CloneFor (GameObject go)
		{
			Button b = (Button)base.CloneFor (go);
			b.onClick = new ButtonClickedEvent ();
			return b;
		}

		public void OnPointerClick (PointerEventData eventData)
		{
			// onClick fires with no checks; Unity's Button responds only to the left button, and
			// only while it is active, enabled and interactable.
			onClick.Invoke ();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick (PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag (PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag (PointerEventData eventData); }

	public class EventSystem : Behaviour { }

	public struct RaycastResult
	{
		public GameObject gameObject;
	}

	public class BaseEventData
	{
		public BaseEventData (EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData (EventSystem eventSystem) : base (eventSystem) { }
		public Vector2 position;
		public RaycastResult pointerPressRaycast;
	}
}
