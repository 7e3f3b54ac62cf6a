/*
 * Process-wide registry of job names that are in progress. AddJob claims a name and returns false
 * if it is already held, which lets ListenerJob skip a poll while an earlier run with the same
 * name is still working. RemoveJob frees the name.
 */
using System.Collections.Generic;

namespace ElraVan.WorkflowEngine.Scheduler.Jobs
{
    public class JobController
    {
        private static JobController _jobController = null;
        
        /// <summary>
        /// Keys are job names. The stored false value is never read; only whether the key is
        /// present counts.
        /// </summary>
        private System.Collections.Hashtable vJobs = new System.Collections.Hashtable();

        public JobController()
        {
        }

        public static JobController Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists.
            if (_jobController == null)
                lock (typeof(JobController))
                {
                    if (_jobController == null)
                    {
                        _jobController = new JobController();
                    }
                }

            return _jobController;
        }

        public bool AddJob(string jobName)
        {
            lock (typeof(JobController))
            {
                if (!vJobs.ContainsKey(jobName))
                {
                    vJobs.Add(jobName, false);
                    return true;
                }

                return false;
            }
        }

        public void RemoveJob(string jobName)
        {
            lock (typeof(JobController))
            {
                vJobs.Remove(jobName);
            }
        }
    }
}
