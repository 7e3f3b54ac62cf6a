using System;
using Quartz;
using ElraVan.WAPI;
using ElraVan.WorkflowEngine.DataModel.WorkflowProcesses;

namespace ElraVan.WorkflowEngine.Events
{
	/// <summary>
	/// Event of an item whose XML is an Activity of a process instance.
	/// </summary>
	public class ActivityEvent : EventBase
	{
		#region constructor(s)
		public ActivityEvent() : base(typeof(ActivityJob))
		{
		}
		#endregion
	}

	/// <summary>
	/// Hands the activity to the engine as a work item of its Log Owner; an engine error is
	/// thrown with its message.
	/// </summary>
	public class ActivityJob : IJob
	{
		#region IJob Members
		void IJob.Execute(JobExecutionContext context)
		{
			string sXML = (string) context.JobDetail.JobDataMap[EventBase.XML_KEY];
			XMLActivity xmlActivity = new XMLActivity();
			xmlActivity.Parse(sXML);

			Response response = new Response();
			WorkItem.DoWorkItem(sXML, xmlActivity.XMLLog.Owner, ref response);
			if (response.iCode != (int) Response.CODE.EXECUTED)
				throw new Exception(response.sMsg);
		}
		#endregion
	}
}
