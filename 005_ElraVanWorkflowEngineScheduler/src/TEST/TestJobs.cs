/*
 * NUnit tests covering JobController's name registry, JobManager firing a once-a-second job, and
 * ListenerJob turning queued exchange items into jobs. Items are written as real rows through
 * Helpers.ExchangeItem(), tagged with a fresh GUID Source, so the listener test collects and
 * deletes only its own rows.
 */
using System;
using System.Collections;
using System.Threading;
using System.Xml;
using NUnit.Framework;
using Quartz;
using Quartz.Impl;
using ElraVan.WAPI;
using ElraVan.WorkflowEngine.Database;
using ElraVan.WorkflowEngine.Scheduler.Data;
using ElraVan.WorkflowEngine.Scheduler.Jobs;

namespace ElraVan.WorkflowEngine.Scheduler.TEST
{
	/// <summary>
	/// The job controller, the scheduler and one listener run over the database (WF_HOME) and the
	/// engine stand-in (WF_SCENARIODB).
	/// </summary>
	[TestFixture]
	public class TestJobs
	{
		#region private variable(s)
		/// <summary>
		/// Static because the scheduler builds the job instance itself, so the count must live
		/// outside it. Interlocked guards it because firings run on scheduler threads. The counter
		/// is never reset.
		/// </summary>
		private static int iFired = 0;
		#endregion

		public class CountJob : IJob
		{
			void IJob.Execute(JobExecutionContext context)
			{
				Interlocked.Increment(ref iFired);
			}
		}

		#region public method(s)
		[Test]
		public void JobControllerHoldsName()
		{
			// AddJob returns true when the name is new and false while it is still held. RemoveJob
			// frees the name, and the final RemoveJob leaves it free again.
			Assert.IsTrue(JobController.Instance().AddJob("TestJobs"));
			Assert.IsFalse(JobController.Instance().AddJob("TestJobs"));
			JobController.Instance().RemoveJob("TestJobs");
			Assert.IsTrue(JobController.Instance().AddJob("TestJobs"));
			JobController.Instance().RemoveJob("TestJobs");
		}

		[Test]
		public void AddJobFires()
		{
			JobManager jobMan = new JobManager();
			jobMan.Start();
			// A secondly trigger over the 2.5 s sleep gives about three firings (near 0, 1 and 2
			// s). Asking for at least two leaves room for start-up delay.
			jobMan.AddJob("CountJob", typeof(CountJob), "CountJob_everySecond", TriggerUtils.MakeSecondlyTrigger(), DateTime.Now);
			Thread.Sleep(2500);
			jobMan.Stop();
			Assert.GreaterOrEqual(iFired, 2);
		}

		/// <summary>
		/// Items that the listener can't make a job of stay pending and block neither the next
		/// run nor the Segnale item behind them, whose job starts a StartEnd instance.
		/// </summary>
		[Test]
		public void ListenerRunsSignal()
		{
			string sSource = Guid.NewGuid().ToString();
			// This is a baseline, because the database may already hold running StartEnd
			// instances.
			int iRunning = CountRunningStartEnd();
			IScheduler sched = new StdSchedulerFactory().GetScheduler();
			sched.Start();
			// The context is built by hand so ListenerJob can be run directly twice, carrying the
			// started scheduler.
			JobExecutionContext context = new JobExecutionContext(sched, new JobDetail("TestListener", null, typeof(ListenerJob)));

			string sLater = "<Signal><Execution ProcessName=\"StartEnd\" Running=\"Later\"/></Signal>";
			// "Unknown" is expected to match no event, so EventsFactory.MakeEvent throws. The
			// Later signal makes SignalEvent.GetTrigger throw, and both items should stay pending.
			Insert(sSource, "Unknown", "<ok></ok>");
			Insert(sSource, "Segnale", sLater);
			((IJob) new ListenerJob()).Execute(context);
			// "Later" occurs only in the Running attribute, so this item has Running="Immediate"
			// with the same ProcessName.
			Insert(sSource, "Segnale", sLater.Replace("Later", "Immediate"));
			((IJob) new ListenerJob()).Execute(context);

			ArrayList vPending = new ArrayList();
			foreach (ExchangeItem item in Helpers.ExchangeItem().SelectItemToWork())
				if (item.Source == sSource)
				{
					vPending.Add(item.ProcessXML);
					Helpers.ExchangeItem().Delete(item.Id);
				}
			// AreEquivalent ignores order. Exactly these two pending items means the Immediate
			// item was taken, and the rows are deleted above either way.
			CollectionAssert.AreEquivalent(new string[] { "<ok></ok>", sLater }, vPending);

			// Polls up to 50 × 100 ms = 5 s, because SignalJob creates and starts the instance on
			// a scheduler thread.
			for (int i = 0; i < 50 && CountRunningStartEnd() == iRunning; i++)
				Thread.Sleep(100);
			// Shut down before asserting, so a failed assert does not leave the scheduler running.
			sched.Shutdown();
			Assert.Greater(CountRunningStartEnd(), iRunning);
		}
		#endregion

		private static void Insert(string sSource, string sObject, string sXML)
		{
			ExchangeItem item = new ExchangeItem();
			item.Source = sSource;
			item.Object = sObject;
			item.ProcessXML = sXML;
			item.Target = "NA";
			Helpers.ExchangeItem().Insert(item);
		}

		private static int CountRunningStartEnd()
		{
			Response response = new Response();
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(Process.GetProcesses(ref response));
			// The path follows the Workflows/Workflow layout with Name and Status attributes.
			return xmlDoc.SelectNodes("/Workflows/Workflow[@Name='StartEnd' and @Status='RUNNING']").Count;
		}
	}
}
