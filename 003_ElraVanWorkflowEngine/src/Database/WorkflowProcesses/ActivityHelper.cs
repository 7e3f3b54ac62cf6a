/*
 * Runs the activity-related mapped statements through the mapper inherited from Helper and returns
 * the rows as untyped lists. Each statement id must match an id in the SQL map configuration.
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
	/// Summary description for ActivityHelper.
	/// </summary>
	public class ActivityHelper : Helper
	{
		public IList SelectAllActivities()
		{
			return Mapper().QueryForList("SelectAllActivities", null);
		}
		/// <summary>
		/// The activity is the parameter object, so which of its properties the query reads is
		/// decided by the dynamicGetActivityList statement.
		/// </summary>
		public IList DynamicGetActivityList(Activity activity)
		{
			return Mapper().QueryForList("dynamicGetActivityList", activity);
		}
		/// <summary>
		/// Runs any statement id the caller names, with the activity as its parameter.
		/// </summary>
		public IList Select(string sStatement, Activity activity)
		{
			return Mapper().QueryForList(sStatement, activity);
		}
	}
}
