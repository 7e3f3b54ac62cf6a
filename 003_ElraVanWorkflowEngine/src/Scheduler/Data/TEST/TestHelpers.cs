/*
 * Exercises the scheduler's data helpers against a live database. Exchange items go through the
 * ExchangeItem helper. Activities, KPIs and workflows go through each helper's mapper and its
 * dynamic list query. Rows are keyed by fresh GUIDs, so no test depends on rows left by another;
 * only ItemUpdateSelectDelete removes what it inserts. The last test touches sqlmap.config and
 * waits for the helper to hand out a new mapper.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using NUnit.Framework;
using ElraVan.WorkflowEngine.Database;
using ElraVan.WorkflowEngine.DataModel.WorkflowProcesses;
using ElraVan.WorkflowEngine.Database.WorkflowProcesses;
using IBatisNet.Common.Exceptions;
using IBatisNet.DataMapper;

namespace ElraVan.WorkflowEngine.Scheduler.Data.TEST
{
	/// <summary>
	/// The helpers against the database of sqlmap.config; each test seeds its own rows with a unique key.
	/// </summary>
	[TestFixture]
	public class TestHelpers
	{
		#region private method(s)
		/// <summary>
		/// The inserted item is found again by its unique Source among the items still to work.
		/// Null means it was not listed as unworked.
		/// </summary>
		private ExchangeItem InsertItem(string sSource)
		{
			ExchangeItem item = new ExchangeItem();
			item.Source = sSource;
			item.Object = ExchangeItem.ACTIVITY_OBJECT;
			item.Target = "Target";
			item.ProcessXML = "<Signal/>";
			Helpers.ExchangeItem().Insert(item);
			foreach (ExchangeItem itemToWork in Helpers.ExchangeItem().SelectItemToWork())
				if (itemToWork.Source == sSource) return itemToWork;
			return null;
		}
		/// <summary>
		/// Inserts through the raw InsertActivity statement with a fresh ActivityId. The returned
		/// object is the one inserted, not a read-back.
		/// </summary>
		private Activity InsertActivity(string sProcessName, string sStatus)
		{
			Activity activity = new Activity();
			activity.ProcessName = sProcessName;
			activity.ActivityId = Guid.NewGuid().ToString();
			activity.Status = sStatus;
			Helpers.ActivityHelper().Mapper().Insert("InsertActivity", activity);
			return activity;
		}
		#endregion

		[Test]
		public void ItemToWorkOnlyUntilWorked()
		{
			ExchangeItem item = InsertItem(Guid.NewGuid().ToString());
			Assert.IsNotNull(item);
			Assert.IsFalse(item.Worked);
			// MarkAsWorked must report one affected row. After that the item must drop out of
			// SelectItemToWork, yet still be readable with Worked set.
			Assert.AreEqual(1, Helpers.ExchangeItem().MarkAsWorked(item.Id));
			foreach (ExchangeItem itemToWork in Helpers.ExchangeItem().SelectItemToWork())
				Assert.AreNotEqual(item.Id, itemToWork.Id);
			Assert.IsTrue(Helpers.ExchangeItem().Select(item.Id).Worked);
		}

		[Test]
		public void ItemUpdateSelectDelete()
		{
			ExchangeItem item = InsertItem(Guid.NewGuid().ToString());
			item.Target = "Changed";
			item.Priority = 3;
			// Update returns the affected row count. ProcessXML is not changed here and must
			// survive the update.
			Assert.AreEqual(1, Helpers.ExchangeItem().Update(item));
			ExchangeItem itemRead = Helpers.ExchangeItem().Select(item.Id);
			Assert.AreEqual("Changed", itemRead.Target);
			Assert.AreEqual(3, itemRead.Priority);
			Assert.AreEqual("<Signal/>", itemRead.ProcessXML);
			Assert.AreEqual(1, Helpers.ExchangeItem().Delete(item.Id));
			// Select gives null, not an exception, for a deleted id.
			Assert.IsNull(Helpers.ExchangeItem().Select(item.Id));
		}

		[Test]
		public void ActivityFilterByProcessNameAndStatus()
		{
			string sProcessName = Guid.NewGuid().ToString();
			Activity activityOpen = InsertActivity(sProcessName, "NotCompleted");
			InsertActivity(sProcessName, "Completed");
			Activity activity = new Activity();
			activity.ProcessName = sProcessName;
			// With only the process name set, both rows match. Adding Status narrows the list to
			// the open row, and clearing the name filters on Status alone across the whole table.
			Assert.AreEqual(2, Helpers.ActivityHelper().DynamicGetActivityList(activity).Count);
			activity.Status = "NotCompleted";
			IList activityList = Helpers.ActivityHelper().DynamicGetActivityList(activity);
			Assert.AreEqual(1, activityList.Count);
			Assert.AreEqual(activityOpen.ActivityId, ((Activity) activityList[0]).ActivityId);
			activity.ProcessName = null;
			foreach (Activity activityItem in Helpers.ActivityHelper().DynamicGetActivityList(activity))
				Assert.AreEqual("NotCompleted", activityItem.Status);
		}

		[Test]
		public void KPIsById()
		{
			KPI kpi = new KPI();
			kpi.Id = Guid.NewGuid().ToString();
			kpi.Value = "42";
			kpi.Start = new DateTime(2020, 1, 2, 3, 4, 5);
			// The same KPI is inserted twice, so the query by id returns both rows. Value and
			// Start must come back exactly as written.
			Helpers.KPIHelper().Mapper().Insert("InsertKPI", kpi);
			Helpers.KPIHelper().Mapper().Insert("InsertKPI", kpi);
			IList KPIList = Helpers.KPIHelper().DynamicGetKPIList(kpi);
			Assert.AreEqual(2, KPIList.Count);
			Assert.AreEqual("42", ((KPI) KPIList[0]).Value);
			Assert.AreEqual(kpi.Start, ((KPI) KPIList[0]).Start);
		}

		[Test]
		public void WorkflowListAllOrByProcessId()
		{
			XMLWorkflow workflow = new XMLWorkflow();
			workflow.Name = "TestWorkflow";
			// Insert returns the generated id as an object; it is cast to long so the query below
			// filters on that one row.
			workflow.ProcessId = (long) Helpers.WorkflowHelper().Mapper().Insert("InsertWorkflow", workflow);
			IList workflowList = Helpers.WorkflowHelper().DynamicGetWorkflowList(workflow);
			Assert.AreEqual(1, workflowList.Count);
			Assert.AreEqual("TestWorkflow", ((XMLWorkflow) workflowList[0]).Name);
			// ProcessId 0 is unset: no filter
			workflow.ProcessId = 0;
			// With no filter, the dynamic list must be as long as the full list.
			Assert.AreEqual(Helpers.WorkflowHelper().SelectAllWorkflow().Count, Helpers.WorkflowHelper().DynamicGetWorkflowList(workflow).Count);
		}

		[Test]
		public void UnknownStatementThrows()
		{
			// An unknown statement name surfaces as the mapper's DataMapperException.
			Assert.Throws<DataMapperException>(() => Helpers.ActivityHelper().Select("NoSuchStatement", new Activity()));
		}

		[Test]
		public void ChangedConfigRebuildsMapper()
		{
			ISqlMapper mapper = Helpers.KPIHelper().Mapper();
			string sFileName = Path.Combine(Environment.GetEnvironmentVariable("WF_HOME"), "bin", "sqlmap.config");
			// Touching the config's write time is the trigger. The helper is then polled for up to
			// five seconds until it returns a different mapper instance.
			File.SetLastWriteTime(sFileName, DateTime.Now);
			for (int iCount = 0; iCount < 50 && Helpers.KPIHelper().Mapper() == mapper; iCount++) Thread.Sleep(100);
			Assert.AreNotSame(mapper, Helpers.KPIHelper().Mapper());
		}
	}
}
