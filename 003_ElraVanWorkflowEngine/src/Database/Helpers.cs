/*
 * Hands out one shared instance of each data-access helper, creating it lazily on first request
 * with double-checked locking. Each accessor reads its volatile static field, and only if that is
 * null does it lock on the helper's Type, check again and construct the helper. Later calls return
 * the stored instance without locking. All four helpers derive from Helper, so they share its
 * single static mapper whichever accessor is used.
 */
namespace ElraVan.WorkflowEngine.Database
{
	using ElraVan.WorkflowEngine.Scheduler.Data;
	using ElraVan.WorkflowEngine.Database.WorkflowProcesses;

	/// <summary>
	/// Summary description for Helpers.
	/// </summary>
	public class Helpers
	{
		private static volatile ExchangeItemHelper _ExchangeItemHelper = null;
		public static ExchangeItemHelper ExchangeItem() 
		{
			// The second null test stops two threads that both saw null from each building an
			// instance, and volatile makes the assigned reference visible to threads that skip the
			// lock.
			if(_ExchangeItemHelper == null) lock(typeof(ExchangeItemHelper)) { if(_ExchangeItemHelper == null) _ExchangeItemHelper = new ExchangeItemHelper(); };
			return _ExchangeItemHelper;
		}
		private static volatile WorkflowHelper _WorkflowHelper= null;
		public static WorkflowHelper WorkflowHelper() 
		{
			if(_WorkflowHelper == null) lock(typeof(WorkflowHelper)) { if(_WorkflowHelper == null) _WorkflowHelper = new WorkflowHelper(); };
			return _WorkflowHelper;
		}
		private static volatile ActivityHelper _ActivityHelper= null;
		public static ActivityHelper ActivityHelper() 
		{
			if(_ActivityHelper == null) lock(typeof(ActivityHelper)) { if(_ActivityHelper == null) _ActivityHelper = new ActivityHelper(); };
			return _ActivityHelper;
		}
		/// <summary>
		/// No initializer is needed here, because static reference fields start out null and the
		/// accessor's null test works the same way.
		/// </summary>
		private static volatile KPIHelper _KPIHelper;
		public static KPIHelper KPIHelper() 
		{
			if(_KPIHelper == null) lock(typeof(KPIHelper)) { if(_KPIHelper == null) _KPIHelper = new KPIHelper(); };
			return _KPIHelper;
		}
	}
}
