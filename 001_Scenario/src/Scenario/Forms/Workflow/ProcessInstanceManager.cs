/*
 * Shows one workflow process instance with its activities and lets the user restart it from a
 * chosen activity. LoadProcess(long) fetches and parses the instance from the engine, then hands
 * it to LoadProcess(ref XMLWorkflow). That overload stores it, fills the header and rebuilds the
 * list from the engine's activities for that process. The restart handler sends the selected
 * activity's name with the stored process id, shows the answer, then reloads by id. One of the
 * LoadProcess overloads must run before the button is pressed, because the handler reads the
 * stored workflow.
 */
using System;
using System.Windows.Forms;
using ElraVan.WAPI;
using ElraVan.WorkflowEngine.DataModel.WorkflowProcesses;

namespace Scenario.Forms.Workflow
{
	/// <summary>
	/// Shows a process instance and its activities, and restarts it from the chosen activity;
	/// the engine's answer is shown under the list.
	/// </summary>
	public class ProcessInstanceManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProcess;
		private System.Windows.Forms.ListView lstActivities;
		private System.Windows.Forms.Button btnRestart;
		private System.Windows.Forms.Label lblAnswer;

		/// <summary>
		/// Set only by LoadProcess(ref XMLWorkflow); the restart handler takes its ProcessId from
		/// here.
		/// </summary>
		private XMLWorkflow xmlWorkflow = null;

		public ProcessInstanceManager()
		{
			InitializeComponent();
			// The column order matches the three strings each row gets in LoadProcess: name, type,
			// then log status.
			lstActivities.Columns.Add("Activity", 200, HorizontalAlignment.Left);
			lstActivities.Columns.Add("Type", 100, HorizontalAlignment.Left);
			lstActivities.Columns.Add("Status", 100, HorizontalAlignment.Left);
		}

		public void LoadProcess(ref XMLWorkflow _xmlWorkflow)
		{
			xmlWorkflow = _xmlWorkflow;
			lblProcess.Text = "[" + xmlWorkflow.ProcessId + "] " + xmlWorkflow.Name + " " + xmlWorkflow.Status;

			Response response = new Response();
			XMLActivities xmlActivities = new XMLActivities();
			xmlActivities.Parse(Activity.GetActivitiesByProcess(ref response, xmlWorkflow.ProcessId));
			// Cleared first so that the reload after a restart replaces the rows instead of adding
			// to them.
			lstActivities.Items.Clear();
			foreach(XMLActivity xmlActivity in xmlActivities)
				lstActivities.Items.Add(new ListViewItem(new string[] {xmlActivity.Name, xmlActivity.Type, xmlActivity.XMLLog.Status}));
		}

		public void LoadProcess(long lProcessId)
		{
			Response response = new Response();
			XMLWorkflow xmlLoaded = new XMLWorkflow();
			xmlLoaded.Parse(Process.GetProcessInstance(ref response, lProcessId));
			LoadProcess(ref xmlLoaded);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblProcess = new System.Windows.Forms.Label();
			this.lstActivities = new System.Windows.Forms.ListView();
			this.btnRestart = new System.Windows.Forms.Button();
			this.lblAnswer = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblProcess
			// 
			this.lblProcess.Location = new System.Drawing.Point(7, 7);
			this.lblProcess.Name = "lblProcess";
			this.lblProcess.Size = new System.Drawing.Size(400, 20);
			// 
			// lstActivities
			// 
			this.lstActivities.FullRowSelect = true;
			this.lstActivities.Location = new System.Drawing.Point(7, 30);
			this.lstActivities.MultiSelect = false;
			this.lstActivities.Name = "lstActivities";
			this.lstActivities.Size = new System.Drawing.Size(406, 250);
			this.lstActivities.TabIndex = 0;
			this.lstActivities.View = System.Windows.Forms.View.Details;
			// 
			// btnRestart
			// 
			this.btnRestart.Location = new System.Drawing.Point(7, 287);
			this.btnRestart.Name = "btnRestart";
			this.btnRestart.Size = new System.Drawing.Size(160, 30);
			this.btnRestart.TabIndex = 1;
			this.btnRestart.Text = "Restart from activity";
			this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
			// 
			// lblAnswer
			// 
			this.lblAnswer.Location = new System.Drawing.Point(173, 287);
			this.lblAnswer.Name = "lblAnswer";
			this.lblAnswer.Size = new System.Drawing.Size(240, 30);
			// 
			// ProcessInstanceManager
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(420, 324);
			this.Controls.Add(this.lblProcess);
			this.Controls.Add(this.lstActivities);
			this.Controls.Add(this.btnRestart);
			this.Controls.Add(this.lblAnswer);
			this.Name = "ProcessInstanceManager";
			this.Text = "Process Instance";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnRestart_Click(object sender, System.EventArgs e)
		{
			if(lstActivities.SelectedItems.Count == 0)
			{
				MessageBox.Show("Select an activity");
				return;
			}
			Response response = new Response();
			// The first column is the activity name, and that name is what the engine is given.
			// MultiSelect is off, so index 0 is the only selection.
			Process.RestartProcessInstance(lstActivities.SelectedItems[0].Text, xmlWorkflow.ProcessId, ref response);
			lblAnswer.Text = "[" + response.iCode + "] " + response.sMsg;
			// Reloads by id, which fetches a fresh instance, so the header and the statuses show
			// the state after the restart.
			LoadProcess(xmlWorkflow.ProcessId);
		}
	}
}
