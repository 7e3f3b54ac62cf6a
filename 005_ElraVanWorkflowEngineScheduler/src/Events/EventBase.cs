using System;
using Quartz;

namespace ElraVan.WorkflowEngine.Events
{
	/// <summary>
	/// An event of a queued exchange item: the trigger and the job detail that run its job with
	/// the item's XML.
	/// </summary>
	public abstract class EventBase
	{
		#region constant(s)
		/// <summary>
		/// Key of the item's XML in the job detail's JobDataMap.
		/// </summary>
		public const string XML_KEY = "XML";
		#endregion

		#region private variable(s)
		private Type jobType = null;
		#endregion

		#region constructor(s)
		protected EventBase(Type jobType)
		{
			this.jobType = jobType;
		}
		#endregion

		#region public method(s)
		/// <summary>
		/// Fires the job once, at once. The caller names the trigger.
		/// </summary>
		public virtual Trigger GetTrigger(string sXML)
		{
			Trigger trigger = new Trigger();
			trigger.StartTimeUtc = DateTime.UtcNow;
			return trigger;
		}

		/// <summary>
		/// The event's job with the item's XML under XML_KEY. The caller names the job.
		/// </summary>
		public JobDetail GetJobDetail(string sXML)
		{
			JobDetail jobDetail = new JobDetail(null, null, jobType);
			jobDetail.JobDataMap[XML_KEY] = sXML;
			return jobDetail;
		}
		#endregion
	}
}
