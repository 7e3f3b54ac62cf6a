/*
 * NUnit tests that run each data-access helper against the database reached through Helper's
 * shared mapper. Every test gets its helper from Helpers, runs one mapped statement, and then
 * either prints selected fields of each row or inserts a row. No test asserts anything, so a test
 * fails only when loading the configuration, running the query or casting a row throws. The insert
 * tests leave their rows behind, and what the select tests print depends on the data already
 * stored.
 */
using System;
using System.Collections;
using NUnit.Framework;
using ElraVan.WorkflowEngine.Scheduler.Data;
using ElraVan.WorkflowEngine.DataModel.WorkflowProcesses;
using ElraVan.WorkflowEngine.Database.WorkflowProcesses;

namespace ElraVan.WorkflowEngine.Scheduler.Data.TEST
{
	/// <summary>
	/// Summary description for TestDataBase.
	/// </summary>
	[TestFixture]
	public class TestDataBase
	{

		[Test]
		public void SelectItemToWork() 
		{
			// The first helper call in a run triggers loading of the mapper configuration, so that
			// is where a configuration failure surfaces.
			IList exchangeItemList = ElraVan.WorkflowEngine.Database.Helpers.ExchangeItem().SelectItemToWork();
			
            IEnumerator iterator = exchangeItemList.GetEnumerator();
            // Reset on a freshly obtained enumerator leaves it before the first element, so the
            // loop still visits every row. The same pattern repeats in each test below.
            iterator.Reset();
            while(iterator.MoveNext()) 
			{
                // The cast expects the statement's result map to build ExchangeItem objects, and
                // any other element type throws InvalidCastException.
                ExchangeItem exchangeItem = (ExchangeItem) iterator.Current;
				Console.Out.WriteLine(exchangeItem.Id);
			}
		}

		[Test]
		public void DynamicGetActivityList() 
		{
			Activity activity = new Activity();
			// Only ProcessName is set and every other property keeps its default, so the dynamic
			// statement receives just this value to filter on.
			activity.ProcessName = "TestNotePad";
			IList activityList = ElraVan.WorkflowEngine.Database.Helpers.ActivityHelper().DynamicGetActivityList(activity);
			
            IEnumerator iterator = activityList.GetEnumerator();
            iterator.Reset();
            while(iterator.MoveNext()) 
			{
                Activity activityItem = (Activity) iterator.Current;
                Console.Out.WriteLine("{0} {1} {2}", activityItem.ProcessId, activityItem.ActivityId, activityItem.Name);
			}
		}

		[Test]
		public void GetActivityNotCompleted() 
		{
			Activity activity = new Activity();
			// Runs the same dynamic statement as above, this time with only Status set.
			activity.Status = "NotCompleted";
			IList activityList = ElraVan.WorkflowEngine.Database.Helpers.ActivityHelper().DynamicGetActivityList(activity);
			
            IEnumerator iterator = activityList.GetEnumerator();
			iterator.Reset();
			while(iterator.MoveNext()) 
			{
				Activity activityItem = (Activity) iterator.Current;
				Console.Out.WriteLine("{0} {1} {2}", activityItem.ProcessId, activityItem.ActivityId, activityItem.Name);
			}
		}

		[Test]
		public void SelectActivity() 
		{
			// Prints only ProcessId, and an empty table passes silently.
			IList activityList = ElraVan.WorkflowEngine.Database.Helpers.ActivityHelper().SelectAllActivities();
			
            IEnumerator iterator = activityList.GetEnumerator();
            iterator.Reset();
            while(iterator.MoveNext()) 
			{
                Activity activityItem = (Activity) iterator.Current;
				Console.Out.WriteLine(activityItem.ProcessId);
			}
		}
		[Test]
		public void SelectWorkflow()
		{
			IList workflowList = ElraVan.WorkflowEngine.Database.Helpers.WorkflowHelper().SelectAllWorkflow();
			
            IEnumerator iterator = workflowList.GetEnumerator();
            iterator.Reset();
            while(iterator.MoveNext()) 
			{
                // Each row is cast to XMLWorkflow, which is the same type DynamicGetWorkflowList
                // takes as its parameter.
                XMLWorkflow workflowItem = (XMLWorkflow) iterator.Current;
				Console.Out.WriteLine(workflowItem.ProcessId);
			}
		}

		[Test]
		public void DynamicGetWorkflowList() 
		{
            XMLWorkflow workflow = new XMLWorkflow();
			// The filter value is 0, and what that matches is decided by the mapped statement.
			workflow.ProcessId = 0;
            IList workflowList = ElraVan.WorkflowEngine.Database.Helpers.WorkflowHelper().DynamicGetWorkflowList(workflow);
			
            IEnumerator iterator = workflowList.GetEnumerator();
            iterator.Reset();
            while(iterator.MoveNext()) 
			{
                XMLWorkflow workflowItem = (XMLWorkflow) iterator.Current;
                Console.Out.WriteLine(workflowItem.ProcessId);
			}
		}

		[Test]
		public void AddSignal()
		{ 
			// Builds an exchange row whose ProcessXML holds a Signal element naming a process to
			// execute. Id and Worked stay at 0 and false, so the Insert statement decides what is
			// stored for them.
			ExchangeItem item = new ExchangeItem();
			item.Object 
				= "Segnale";
			item.Priority 
				= 0;
			item.ProcessXML 
				= "<Signal><Execution ProcessName=\"StartEnd\" Running=\"Immediate\"/></Signal>";
			item.Source 
				= "ExternalSystem";
			item.Target 
				= "NA" ;
			// The result is not checked because Insert returns 1 whenever it does not throw.
			ElraVan.WorkflowEngine.Database.Helpers.ExchangeItem().Insert(item);
		}

		[Test]
		public void ExchangeItemInsert() 
		{
			// Follows the same insert path as AddSignal, with a different object and placeholder
			// XML.
			ExchangeItem item = new ExchangeItem();
			item.Object 
				= "Message";
			item.Priority 
				= 0;
			item.ProcessXML 
				= "<ok></ok>";
			item.Source 
				= "Provolone";
			item.Target 
				= "Oktarget";
			ElraVan.WorkflowEngine.Database.Helpers.ExchangeItem().Insert(item);
		}
		
		[Test]
		public void DynamicGetKPIList()
		{
			KPI kpi = new KPI();
			// KPI's Id is a string here, unlike ExchangeItem's integer Id.
			kpi.Id = "prova";
			IList KPIList = ElraVan.WorkflowEngine.Database.Helpers.KPIHelper().DynamicGetKPIList(kpi);
			
			IEnumerator iterator = KPIList.GetEnumerator();
			iterator.Reset();
			while(iterator.MoveNext()) 
			{
				KPI kpiItem = (KPI) iterator.Current;
				Console.Out.WriteLine("{0} {1} {2} {3} {4} {5}", kpiItem.Id, kpiItem.Name, kpiItem.Value, kpiItem.Start, kpiItem.Stop, kpiItem.Elapsed);
			}
		}

		[Test]
		public void SelectKPI()
		{
			// Prints six fields of every KPI row the SelectAllKPI statement returns.
			IList KPIList = ElraVan.WorkflowEngine.Database.Helpers.KPIHelper().SelectAllKPIs();
			
			IEnumerator iterator = KPIList.GetEnumerator();
			iterator.Reset();
			while(iterator.MoveNext()) 
			{
				KPI kpiItem = (KPI) iterator.Current;
				Console.Out.WriteLine("{0} {1} {2} {3} {4} {5}", kpiItem.Id, kpiItem.Name, kpiItem.Value, kpiItem.Start, kpiItem.Stop, kpiItem.Elapsed);
			}
		}
	}
}
