using System;
using Quartz;
using Quartz.Impl;
using ElraVan.WorkflowEngine.Scheduler.Jobs;
using System.Configuration;
using ElraVan.WorkflowEngine.Scheduler.Settings;

namespace ElraVan.WorkflowEngine.Scheduler
{
    /// <summary>
    /// Scheduler Job Manager.
    /// </summary>
    public class JobManager
    {
        private IScheduler sched;
        private ISchedulerFactory schedFact = new StdSchedulerFactory();

        /// <summary>
        /// Initializes a new instance of the <see cref="JobManager"/> class.
        /// </summary>
        public JobManager()
        {
            sched = schedFact.GetScheduler();
        }

        /// <summary>
        /// Starts the scheduler.
        /// </summary>
        public void Start()
        {
            sched.Start();
        }

        /// <summary>
        /// Stops the scheduler.
        /// </summary>
        public void Stop()
        {
            sched.Shutdown();
        }

        /// <summary>
        /// Starts the listener job.
        /// </summary>
        public void StartListener()
        {
            JobDetail job = new JobDetail("Listener", null, typeof(ElraVan.WorkflowEngine.Scheduler.Jobs.ListenerJob));
            // Returns null if the "jobManager/listener" section is absent, and the next line then
            // throws.
            ListenerSection config = (ListenerSection) ConfigurationManager.GetSection("jobManager/listener");
            
            Console.Out.WriteLine(string.Format("Start Listener polling time {0}",config.PollingSeconds));
            // Fires every PollingSeconds seconds and repeats indefinitely; a value of 30 polls the
            // database twice a minute.
            Trigger trigger = TriggerUtils.MakeSecondlyTrigger(config.PollingSeconds);
            trigger.StartTimeUtc = DateTime.UtcNow;
            trigger.Name = "Listener";
            
            try
            {
                sched.ScheduleJob(job, trigger);
            }
            catch (JobPersistenceException ex)
            {
                Console.Out.Write(ex.Message);
            }
        }

        /// <summary>
        /// Adds the job.
        /// </summary>
        /// <param name="jobName">Name of the job.</param>
        /// <param name="jobType">Type of the job.</param>
        /// <param name="triggerName">Name of the trigger.</param>
        /// <param name="trigger">The trigger.</param>
        /// <param name="startDateTime">The start date time.</param>
        public void AddJob(string jobName, Type jobType, string triggerName, Trigger trigger, DateTime startDateTime)
        {
            //create a detail job
            JobDetail job = new JobDetail(jobName, null, jobType);
            
            // Quartz works in UTC, so the local start time is converted before it is assigned.
            trigger.StartTimeUtc = startDateTime.ToUniversalTime();
            trigger.Name = triggerName;
            
            // The supplied trigger object is changed in place, so the caller should not reuse it
            // for another job.
            sched.ScheduleJob(job, trigger);
        }
    }
}
