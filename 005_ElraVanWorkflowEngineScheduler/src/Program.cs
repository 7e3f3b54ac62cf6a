using System;
using System.Threading;
using log4net.Config;

namespace ElraVan.WorkflowEngine.Scheduler
{
	/// <summary>
	/// Starts the scheduler with its listener and runs until Enter or Ctrl+C. With no input to read
	/// (standard input at its end) only Ctrl+C or a kill ends it.
	/// </summary>
	public class Program
	{
		#region public method(s)
		public static void Main(string[] args)
		{
			XmlConfigurator.Configure();

			JobManager jobManager = new JobManager();
			jobManager.Start();
			jobManager.StartListener();

			ManualResetEvent stopEvent = new ManualResetEvent(false);
			Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e) { e.Cancel = true; stopEvent.Set(); };
			Thread readThread = new Thread(delegate() { if (Console.ReadLine() != null) stopEvent.Set(); });
			readThread.IsBackground = true;
			readThread.Start();

			stopEvent.WaitOne();
			jobManager.Stop();
		}
		#endregion
	}
}
