// Replacement of Quartz.NET 1.x's API surface (NuGet serves Quartz only from 3.x on, whose API is
// async and names other types): the members that part 005 and its Events call, and no others.
// Jobs really fire, each on its own System.Threading.Timer.
using System;
using System.Collections;
using System.Threading;

namespace Quartz
{
	public interface IJob
	{
		void Execute (JobExecutionContext context);
	}

	public interface IScheduler
	{
		void Start ();
		void Shutdown ();
		void ScheduleJob (JobDetail jobDetail, Trigger trigger);
	}

	public interface ISchedulerFactory
	{
		IScheduler GetScheduler ();
	}

	/// <summary>
	/// Values handed to the job, read back from context.JobDetail.JobDataMap.
	/// </summary>
	public class JobDataMap : Hashtable
	{
	}

	/// <summary>
	/// A job's name (unique within a scheduler) and type; the group is not used.
	/// </summary>
	public class JobDetail
	{
		public JobDetail (string sName, string sGroup, Type jobType)
		{
			Name = sName;
			JobType = jobType;
			JobDataMap = new JobDataMap ();
		}

		public string Name { get; set; }
		public Type JobType { get; private set; }
		public JobDataMap JobDataMap { get; private set; }
	}

	/// <summary>
	/// Fires at StartTimeUtc, once when RepeatInterval is zero, otherwise again every RepeatInterval.
	/// </summary>
	public class Trigger
	{
		public string Name { get; set; }
		public DateTime StartTimeUtc { get; set; }
		public TimeSpan RepeatInterval { get; set; }
	}

	public class TriggerUtils
	{
		public static Trigger MakeSecondlyTrigger ()
		{
			return MakeSecondlyTrigger (1);
		}

		/// <summary>
		/// Repeats every iSeconds seconds, for good, from now.
		/// </summary>
		public static Trigger MakeSecondlyTrigger (int iSeconds)
		{
			Trigger trigger = new Trigger ();
			trigger.StartTimeUtc = DateTime.UtcNow;
			trigger.RepeatInterval = TimeSpan.FromSeconds (iSeconds);
			return trigger;
		}
	}

	public class JobExecutionContext
	{
		public JobExecutionContext (IScheduler scheduler, JobDetail jobDetail)
		{
			Scheduler = scheduler;
			JobDetail = jobDetail;
		}

		public IScheduler Scheduler { get; private set; }
		public JobDetail JobDetail { get; private set; }
	}

	/// <summary>
	/// Thrown by ScheduleJob for a job name that the scheduler already holds.
	/// </summary>
	public class JobPersistenceException : Exception
	{
		public JobPersistenceException (string sMessage) : base (sMessage)
		{
		}
	}
}

namespace Quartz.Impl
{
	public class StdSchedulerFactory : ISchedulerFactory
	{
		public IScheduler GetScheduler ()
		{
			return new StdScheduler ();
		}
	}

	/// <summary>
	/// Holds each scheduled job with its trigger and timer; timers run only between Start and
	/// Shutdown. A job that fires once is dropped when it fires, so its name is free again.
	/// </summary>
	public class StdScheduler : IScheduler
	{
		private class ScheduledJob
		{
			public JobDetail JobDetail;
			public Trigger Trigger;
			public Timer Timer;
		}

		private Hashtable vJobs = new Hashtable ();
		private bool bStarted = false;

		public void Start ()
		{
			lock (vJobs)
			{
				bStarted = true;
				foreach (ScheduledJob scheduledJob in vJobs.Values)
					Arm (scheduledJob);
			}
		}

		public void Shutdown ()
		{
			lock (vJobs)
			{
				bStarted = false;
				foreach (ScheduledJob scheduledJob in vJobs.Values)
					scheduledJob.Timer.Dispose ();
				vJobs.Clear ();
			}
		}

		public void ScheduleJob (JobDetail jobDetail, Trigger trigger)
		{
			lock (vJobs)
			{
				if (vJobs.ContainsKey (jobDetail.Name))
					throw new JobPersistenceException (string.Format ("Job {0} is already scheduled", jobDetail.Name));
				ScheduledJob scheduledJob = new ScheduledJob ();
				scheduledJob.JobDetail = jobDetail;
				scheduledJob.Trigger = trigger;
				scheduledJob.Timer = new Timer (Fire, scheduledJob, Timeout.Infinite, Timeout.Infinite);
				vJobs.Add (jobDetail.Name, scheduledJob);
				if (bStarted)
					Arm (scheduledJob);
			}
		}

		private void Arm (ScheduledJob scheduledJob)
		{
			TimeSpan tsDue = scheduledJob.Trigger.StartTimeUtc - DateTime.UtcNow;
			TimeSpan tsPeriod = scheduledJob.Trigger.RepeatInterval;
			scheduledJob.Timer.Change (tsDue < TimeSpan.Zero ? TimeSpan.Zero : tsDue, tsPeriod == TimeSpan.Zero ? Timeout.InfiniteTimeSpan : tsPeriod);
		}

		/// <summary>
		/// Runs a new instance of the job on a timer thread; what it throws is written to standard
		/// error and the scheduler goes on.
		/// </summary>
		private void Fire (object state)
		{
			ScheduledJob scheduledJob = (ScheduledJob) state;
			if (scheduledJob.Trigger.RepeatInterval == TimeSpan.Zero)
				lock (vJobs)
				{
					vJobs.Remove (scheduledJob.JobDetail.Name);
					scheduledJob.Timer.Dispose ();
				}
			try
			{
				IJob job = (IJob) Activator.CreateInstance (scheduledJob.JobDetail.JobType);
				job.Execute (new JobExecutionContext (this, scheduledJob.JobDetail));
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine ("Job {0} failed: {1}", scheduledJob.JobDetail.Name, ex);
			}
		}
	}
}
