/*
 * Keeps one multicast delegate per event type. Broadcast calls every handler added for that type,
 * in the order they were added.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Routes slot events to the listeners registered for their type.
	/// </summary>
	public static class SlotEventDispatcher
	{
		public delegate void EventHandler(SlotEvent se);

		static readonly Dictionary<SlotEventTypes, EventHandler> listeners = new Dictionary<SlotEventTypes, EventHandler>();

		public static void AddSlotEventListener(SlotEventTypes eType, EventHandler handler)
		{
			EventHandler current;
			// For a type with no entry, current stays null, and null plus the handler is just the
			// handler.
			listeners.TryGetValue(eType, out current);
			listeners[eType] = current + handler;
		}

		public static void RemoveSlotEventListener(SlotEventTypes eType, EventHandler handler)
		{
			EventHandler current;
			// Removing the last handler leaves a null entry, which Broadcast skips.
			if (listeners.TryGetValue(eType, out current))
				listeners[eType] = current - handler;
		}

		public static void Broadcast(SlotEvent se)
		{
			EventHandler handler;
			if (listeners.TryGetValue(se.type, out handler) && handler != null)
				handler(se);
		}
	}
}
