/*
 * Quartz job whose only action is writing the current local time and "Dummy Job" to standard
 * error.
 */
using System;
using Quartz;

namespace ElraVan.WorkflowEngine.Scheduler.Jobs
{
    public class DummyJob : IJob
    {
        #region IJob Members

        void IJob.Execute(JobExecutionContext context)
        {
            Console.Error.WriteLine("{0} Dummy Job", DateTime.Now.ToLongTimeString());
        }

        #endregion
    }
}
