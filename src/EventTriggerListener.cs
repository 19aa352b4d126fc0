/*
 * Forwards Unity UI pointer, drag and selection events on a GameObject to public delegate fields
 * that callers assign. Get returns the listener already on an object or adds one, so repeated
 * calls share one component. Click, down and up call a GameObject callback first and then a
 * PointerEventData callback, drag events pass only the event data, and enter, exit and select pass
 * only the object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventTriggerListener : EventTrigger
{
	public VoidDelegate onClick;
	public VoidDelegate onDown;
	public VoidDelegate onEnter;
	public VoidDelegate onExit;
	public VoidDelegate onUp;
	public VoidDelegate onSelect;
	public VoidDelegate onUpdateSelect;
	public EventDataDelegate onBeginDrag;
	public EventDataDelegate onDrag;
	public EventDataDelegate onEndDrag;
	public EventDataDelegate onPointDown;
	public EventDataDelegate onPointUp;
	public EventDataDelegate onEventClick;

	public delegate void EventDataDelegate(PointerEventData eventData);

	public delegate void VoidDelegate(GameObject go);

	/// <summary>
	/// The delegates are plain fields, so assigning with = replaces an earlier handler while +=
	/// adds to it.
	/// </summary>
	static public EventTriggerListener Get(GameObject go)
	{
		EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
		if (listener == null) listener = go.AddComponent<EventTriggerListener>();
		return listener;
	}

	/// <summary>
	/// The base methods are not called, so any entries set up in the inherited EventTrigger list do
	/// not run.
	/// </summary>
	public override void OnPointerClick(PointerEventData eventData)
	{
		if (onClick != null) onClick(gameObject);
		if (onEventClick != null)
			onEventClick(eventData);
	}

	public override void OnPointerDown(PointerEventData eventData)
	{
		if (onDown != null) onDown(gameObject);
		if (onPointDown != null)
			onPointDown(eventData);
	}

	public override void OnPointerEnter(PointerEventData eventData)
	{
		if (onEnter != null) onEnter(gameObject);
	}

	public override void OnPointerExit(PointerEventData eventData)
	{
		if (onExit != null) onExit(gameObject);
	}

	public override void OnPointerUp(PointerEventData eventData)
	{
		if (onUp != null) onUp(gameObject);
		if (onPointUp != null)
			onPointUp(eventData);
	}

	public override void OnDrag(PointerEventData eventData)
	{
		if (onDrag != null) onDrag(eventData);
	}

	public override void OnBeginDrag(PointerEventData eventData)
	{
		if (onBeginDrag != null) onBeginDrag(eventData);
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		if (onEndDrag != null) onEndDrag(eventData);
	}

	public override void OnSelect(BaseEventData eventData)
	{
		if (onSelect != null) onSelect(gameObject);
	}

	/// <summary>
	/// The EventSystem sends UpdateSelected every frame to the selected object, so onUpdateSelect
	/// runs each frame while it stays selected.
	/// </summary>
	public override void OnUpdateSelected(BaseEventData eventData)
	{
		if (onUpdateSelect != null) onUpdateSelect(gameObject);
	}

}
