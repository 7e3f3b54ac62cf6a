using System;
using ElraVan.WorkflowEngine.Scheduler.Data;

namespace ElraVan.WorkflowEngine.Events
{
	/// <summary>
	/// Makes the event for the Object of a queued exchange item.
	/// </summary>
	public class EventsFactory
	{
		#region public method(s)
		/// <summary>
		/// Throws an ArgumentException naming the Object when no event is known for it.
		/// </summary>
		public static EventBase MakeEvent(string sObject)
		{
			switch (sObject)
			{
				case ExchangeItem.ACTIVITY_OBJECT:
					return new ActivityEvent();
				case SignalEvent.SIGNAL_OBJECT:
					return new SignalEvent();
			}
			throw new ArgumentException(string.Format("No event for Object \"{0}\"", sObject));
		}
		#endregion
	}
}
