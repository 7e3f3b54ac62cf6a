using System;
using System.Collections.Generic;
using Quartz;
using System.Collections;
using ElraVan.WorkflowEngine.DataBase;
using ElraVan.WorkflowEngine.Scheduler.Data;
using log4net;
using ElraVan.WorkflowEngine.Events;

namespace ElraVan.WorkflowEngine.Scheduler.Jobs
{
    public class ListenerJob : IJob
    {
        private static ILog _log = LogManager.GetLogger(typeof(ListenerJob));
        #region IJob Members

        public ListenerJob()
        {
        }
        
        void IJob.Execute(JobExecutionContext context)
        {
            // Registers this run under the job name; false means an earlier run is still working,
            // so this run ends at once and items are not picked up twice.
            bool shouldContinue = JobController.Instance().AddJob(context.JobDetail.Name);
            
            if (!shouldContinue) return;

            IList l = Helpers.ExchangeItem().SelectItemToWork();

            IEnumerator ie = l.GetEnumerator();

            ie.Reset();

            while (ie.MoveNext())
            {
                ExchangeItem item = (ExchangeItem)ie.Current;

                EventBase eventObj = EventsFactory.MakeEvent(item.Object);
                Trigger triggerObj = eventObj.GetTrigger(item.ProcessXML);
                // Names built from the item id keep each item's job and trigger unique in the
                // scheduler.
                triggerObj.Name = string.Format("Trigger_{0}", item.Id);

                JobDetail jobObj = eventObj.GetJobDetail(item.ProcessXML);
                jobObj.Name = string.Format("Activity_{0}", item.Id);

                try
                {
                    context.Scheduler.ScheduleJob(jobObj, triggerObj);

                    // An item is marked as worked only after its job has been scheduled; if
                    // scheduling throws, it stays pending and is retried on a later poll.
                    Helpers.ExchangeItem().MarkAsWorked(item.Id);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex.Message);
                }
            }
            // Releases the name so the next poll can run; an exception earlier in this method
            // leaves the name registered and blocks every later run.
            JobController.Instance().RemoveJob(context.JobDetail.Name);
        }

        #endregion
    }
}
