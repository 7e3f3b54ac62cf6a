/*
 * NUnit fixture that builds one JobManager shared by every test. It schedules the configured
 * listener job and a DummyJob on it, then shuts the scheduler down in teardown.
 */
using System;
using NUnit.Framework;
using ElraVan.WorkflowEngine.Scheduler.Jobs;
using System.Threading;
using Quartz;

namespace ElraVan.WorkflowEngine.Scheduler.TEST
{
    [TestFixture]
    public class TestScheduler
    {
        private JobManager jobMan = null;

        public TestScheduler()
        {
        }

        [TestFixtureSetUp]
        public void  init()
        {
            jobMan = new JobManager();
        }

        [TestFixtureTearDown]
        public void End()
        {
            // Blocks the teardown thread for 1,000,000,000 ms, about 11.6 days, before Stop runs.
            Thread.Sleep(1000000000);
            jobMan.Stop();
        }
        
        [Test]
        public void StartListener()
        {
            jobMan.StartListener();
        }

        [Test]
        public void AddDummyJob()
        {
            // The trigger repeats every second, and AddJob converts DateTime.Now to UTC.
            jobMan.AddJob("ActivityJobExample", typeof(DummyJob), "ActivityJob_everySecond",
                TriggerUtils.MakeSecondlyTrigger(), DateTime.Now);
        }
    }
}
