using System.Collections.Generic;

namespace Navigation
{
	public delegate void EventListener(object data);

	/// <summary>
	/// Maps an event value, of any of the event enums, to its listeners and hands them the
	/// optional data.
	/// </summary>
	public class Dispatcher
	{
		private Dictionary<object, EventListener> listeners = new Dictionary<object, EventListener>();

		public void AddListener(object evt, EventListener listener)
		{
			EventListener current;
			listeners.TryGetValue(evt, out current);
			listeners[evt] = current + listener;
		}

		public void Dispatch(object evt, object data = null)
		{
			EventListener listener;
			if (listeners.TryGetValue(evt, out listener)) {
				listener(data);
			}
		}
	}
}
