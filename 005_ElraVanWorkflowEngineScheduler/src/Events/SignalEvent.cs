using System;
using System.Xml;
using Quartz;
using ElraVan.WAPI;

namespace ElraVan.WorkflowEngine.Events
{
	/// <summary>
	/// Event of a signal item: &lt;Signal&gt;&lt;Execution ProcessName="" Running="Immediate"/&gt;&lt;/Signal&gt;.
	/// </summary>
	public class SignalEvent : EventBase
	{
		#region constant(s)
		public const string SIGNAL_OBJECT = "Segnale";
		public const string PROCESSNAME_ATTRIBUTE = "ProcessName";

		private const string EXECUTION_NODE = "Execution";
		private const string RUNNING_ATTRIBUTE = "Running";
		private const string IMMEDIATE_RUNNING = "Immediate";
		#endregion

		#region constructor(s)
		public SignalEvent() : base(typeof(SignalJob))
		{
		}
		#endregion

		#region public method(s)
		/// <summary>
		/// Running="Immediate" fires at once; any other Running is not known and throws.
		/// </summary>
		public override Trigger GetTrigger(string sXML)
		{
			string sRunning = GetExecution(sXML).GetAttribute(RUNNING_ATTRIBUTE);
			if (sRunning != IMMEDIATE_RUNNING)
				throw new ArgumentException(string.Format("No signal Running \"{0}\"", sRunning));
			return base.GetTrigger(sXML);
		}

		public static XmlElement GetExecution(string sXML)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(sXML);
			return (XmlElement) xmlDoc.DocumentElement.SelectSingleNode(EXECUTION_NODE);
		}
		#endregion
	}

	/// <summary>
	/// Creates an instance of the signal's ProcessName and starts it; an engine error is thrown
	/// with its message.
	/// </summary>
	public class SignalJob : IJob
	{
		#region IJob Members
		void IJob.Execute(JobExecutionContext context)
		{
			string sXML = (string) context.JobDetail.JobDataMap[EventBase.XML_KEY];
			string sProcessName = SignalEvent.GetExecution(sXML).GetAttribute(SignalEvent.PROCESSNAME_ATTRIBUTE);

			long lProcessId = 0;
			Response response = new Response();
			Process.CreateProcessInstance(sProcessName, ref lProcessId, ref response);
			if (response.iCode == (int) Response.CODE.EXECUTED)
				Process.StartProcessInstance(lProcessId, ref response);
			if (response.iCode != (int) Response.CODE.EXECUTED)
				throw new Exception(response.sMsg);
		}
		#endregion
	}
}
