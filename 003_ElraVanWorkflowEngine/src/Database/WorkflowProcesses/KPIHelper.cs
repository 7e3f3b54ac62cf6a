/*
 * Runs the KPI-related mapped statements through the mapper inherited from Helper and returns the
 * rows as untyped lists. The statement ids used here must exist in the SQL map configuration.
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
	/// Summary description for KPIHelper.
	/// </summary>
	public class KPIHelper : Helper
	{
		public IList SelectAllKPIs()
		{
			// The statement id is SelectAllKPI, which differs from the method name.
			return Mapper().QueryForList("SelectAllKPI", null);
		}
		public IList DynamicGetKPIList(KPI kpi)
		{
			// The kpi is the parameter object, and the mapped statement decides which of its
			// properties act as filters.
			return Mapper().QueryForList("dynamicGetKPIList", kpi);
		}
		public IList Select(string sStatement, KPI kpi)
		{
			return Mapper().QueryForList(sStatement, kpi);
		}
	}
}
