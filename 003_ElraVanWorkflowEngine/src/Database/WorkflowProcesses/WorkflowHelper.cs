/*
 * Runs the workflow-related mapped statements through the mapper inherited from Helper. It uses
 * the XMLWorkflow type from the DataModel namespace, which is fully qualified here and not
 * imported.
 */
using System.Collections;
using ElraVan.WorkflowEngine.Scheduler.Data;
using IBatisNet.Common.Exceptions;
using IBatisNet.Common.Utilities;
using IBatisNet.DataMapper;
using IBatisNet.DataMapper.Configuration;


namespace ElraVan.WorkflowEngine.Database.WorkflowProcesses
{
	/// <summary>
	/// Summary description for WorkflowHelper.
	/// </summary>
	public class WorkflowHelper : Helper
	{
		public IList SelectAllWorkflow()
		{
			// No parameter object is passed, so the statement takes no parameter values.
			return Mapper().QueryForList("SelectAllWorkflow", null);
		}

		/// <summary>
		/// Passes the workflow to the mapped statement named in the call and returns that
		/// statement's rows unchanged.
		/// </summary>
		public IList DynamicGetWorkflowList(ElraVan.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflow workflow)
		{
			return Mapper().QueryForList("dynamicGetAccountList", workflow);
		}
	}
}
