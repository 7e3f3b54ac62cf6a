using System;
using System.Collections.Generic;
using Quartz;
using System.Collections;
using ElraVan.WorkflowEngine.Database;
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

            try
            {
                IList vItems = Helpers.ExchangeItem().SelectItemToWork();

                IEnumerator iterator = vItems.GetEnumerator();

                iterator.Reset();

                while (iterator.MoveNext())
                {
                    ExchangeItem item = (ExchangeItem)iterator.Current;

                    try
                    {
                        EventBase eventObj = EventsFactory.MakeEvent(item.Object);
                        Trigger triggerObj = eventObj.GetTrigger(item.ProcessXML);
                        // Names built from the item id keep each item's job and trigger unique in the
                        // scheduler.
                        triggerObj.Name = string.Format("Trigger_{0}", item.Id);

                        JobDetail jobObj = eventObj.GetJobDetail(item.ProcessXML);
                        jobObj.Name = string.Format("Activity_{0}", item.Id);

                        context.Scheduler.ScheduleJob(jobObj, triggerObj);

                        // An item is marked as worked only after its job has been scheduled; if
                        // making or scheduling its job throws (e.g. an unknown Object), it stays
                        // pending, is retried on a later poll, and the items after it go on.
                        Helpers.ExchangeItem().MarkAsWorked(item.Id);
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(ex.Message);
                    }
                }
            }
            finally
            {
                // Releases the name so the next poll can run, also when this run throws.
                JobController.Instance().RemoveJob(context.JobDetail.Name);
            }
        }

        #endregion
    }
}
