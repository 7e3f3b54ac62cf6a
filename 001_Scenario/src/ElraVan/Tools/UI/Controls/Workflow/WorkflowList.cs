/*
 * Shows workflow process instances in a details ListView inside a WinForms user control and lets
 * the user inspect or restart one of them. The Load button fetches every process from the service
 * or, with the Process option, one instance by numeric id or every process whose name matches.
 * Each result list goes through the XMLWorkflows setter, which turns it into rows. The XMLWorkflow
 * field is shared state: LoadProcess overwrites it, and the double-click, restart and details
 * handlers read it straight after the call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Scenario.Forms.Workflow;
using ElraVan.WAPI;
using ElraVan.WorkflowEngine.DataModel.WorkflowProcesses;
using log4net;
using System.ComponentModel;
using bOSdotNET.XML.Data;

namespace ElraVan.Tools.UI.Controls.Workflow
{
	public class WorkflowList : System.Windows.Forms.UserControl
	{
		#region Properties & Fields

		/// <summary>
		/// Backing field of the XMLWorkflows property; assigning it directly stores the list but
		/// adds no rows.
		/// </summary>
		public ElraVan.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflows xmlWorkflows = null;
		/// <summary>
		/// Holds the instance most recently fetched by LoadProcess, or null after a failed fetch.
		/// </summary>
		public ElraVan.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflow XMLWorkflow = null;

		private System.Windows.Forms.TextBox txtID;
		private System.Windows.Forms.Button btnLoad;
		private System.Windows.Forms.RadioButton optOneProcess;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtProcessName;
		private System.Windows.Forms.RadioButton OptProcessList;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolStripMenuItem mnuRestart;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnuDetails;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ListView lwProcesses;


		#endregion Properties & Fields

		#region Ctor

		public WorkflowList()
		{
			InitializeComponent();
			// Must run after InitializeComponent, because lwProcesses is created there.
			MakeGrid();
		}

		/// <summary>
		/// Adds four columns in the order ProcessId, Name, Description, Status. The setter fills
		/// sub-items in the same order, so column 0 holds the id text that the menu handlers parse
		/// back.
		/// </summary>
		private void MakeGrid()
		{
			//colonna lProcessId
			ColumnHeader columnHeader2 = new System.Windows.Forms.ColumnHeader();
			columnHeader2.Text = "ProcessId";
			columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			columnHeader2.Width = 100;
			lwProcesses.Columns.Add(columnHeader2);

			//colonna sProcessName
			columnHeader2 = new System.Windows.Forms.ColumnHeader();
			columnHeader2.Text = "Name";
			columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			columnHeader2.Width = 100;
			lwProcesses.Columns.Add(columnHeader2);

			//colonna sProcessDescr
			columnHeader2 = new System.Windows.Forms.ColumnHeader();
			columnHeader2.Text = "Description";
			columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			columnHeader2.Width = 100;
			lwProcesses.Columns.Add(columnHeader2);

			//colonna sStatus
			columnHeader2 = new System.Windows.Forms.ColumnHeader();
			columnHeader2.Text = "Status";
			columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			columnHeader2.Width = 100;
			lwProcesses.Columns.Add(columnHeader2);
		}

		#endregion Ctor

		#region Methods

		public ElraVan.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflows XMLWorkflows
		{
			get
			{
				return xmlWorkflows;
			}

			// Appends rows without clearing the view, so btnLoad_Click clears lwProcesses before
			// assigning. A null value is stored and adds nothing.
			set
			{
				//load list
				xmlWorkflows = value;
				if (xmlWorkflows == null) return;

				//get
				XMLWorkflow work = null;

				//foreach
				for (int i = 0; i < xmlWorkflows.Count; i++)
				{
					//next node
					work = (XMLWorkflow)xmlWorkflows[i];

					//new item
					ListViewItem item1 = new ListViewItem();
					// The handlers read this text back with Int32.Parse to fetch the instance
					// again.
					item1.Text = work.ProcessId.ToString();
					item1.SubItems.Add(work.Name);
					item1.SubItems.Add(work.Description);
					item1.SubItems.Add(work.Status);

					//add element
					lwProcesses.Items.Add(item1);
				}
			}
		}

		#endregion Methods

		#region Events

		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			lwProcesses.Items.Clear();

			if (optOneProcess.Checked)
			{
				int iProcessId;
				// An id that is not a number, such as the <Id> placeholder, counts as not given.
				if (Int32.TryParse(txtID.Text, out iProcessId))
				{
					// For example, "42" in txtID fetches instance 42 and shows one row. If the
					// fetch fails, the list stays empty and so does the view.
					LoadProcess(iProcessId);
					XMLWorkflows list = new XMLWorkflows();
					if (XMLWorkflow != null) list.Add(XMLWorkflow);
					this.XMLWorkflows = list;
				}
				else if (txtProcessName.Text != string.Empty)
				{
					// The name search fetches the full process list and does not check the
					// response code before parsing it.
					Response response = new Response();
					XMLWorkflows all = new XMLWorkflows();
					all.Parse(Process.GetProcesses(ref response));
					XMLWorkflows list = new XMLWorkflows();
					// Keeps only exact, case-sensitive name matches, so several rows can result.
					foreach (XMLWorkflow work in all)
						if (work.Name == txtProcessName.Text) list.Add(work);
					this.XMLWorkflows = list;
				}
				else
				{
					MessageBox.Show("It's mandatory select process Id or name");
				}
			}
			else
			{
				//get all
				Response response = new Response();
				string xmlAnswer = Process.GetProcesses(ref response);
				// The answer is parsed only when the service reports EXECUTED; otherwise the
				// service message is shown and the view stays cleared.
				if (response.iCode == (int) Response.CODE.EXECUTED)
				{
					XMLWorkflows list = new XMLWorkflows();
					list.Parse(xmlAnswer);
					this.XMLWorkflows = list;
				}
				else
				{
					MessageBox.Show("Impossible to retrieve Processes List. " + response.sMsg);
				}
			}
		}

		/// <summary>
		/// OptProcessList has no handler of its own. Both options sit in groupBox1, so choosing it
		/// unchecks optOneProcess, fires this handler and disables the two text boxes.
		/// </summary>
		private void optOneProcess_CheckedChanged(object sender, System.EventArgs e)
		{
			if (optOneProcess.Checked)
			{
				txtID.Enabled = true;
				txtProcessName.Enabled = true;
			}
			else
			{
				txtID.Enabled = false;
				txtProcessName.Enabled = false;
			}
		}

		#region Menu

		/// <summary>
		/// Replaces the XMLWorkflow field with a fresh parse of the service answer on every call;
		/// a nonzero code shows sMsg and leaves the field null.
		/// </summary>
		private void LoadProcess(long lProcessId)
		{
			//load
			Response response = new Response();
			string xmlAnswer = Process.GetProcessInstance(ref response, lProcessId);
			if (response.iCode != (int) Response.CODE.EXECUTED)
			{
				MessageBox.Show("Impossible to retrieve Process. " + response.sMsg);
				XMLWorkflow = null;
				return;
			}

			//parse
			XMLWorkflow = new XMLWorkflow();
			XMLWorkflow.Parse(xmlAnswer);
		}

		#endregion Menu

		#region Menu items event

		/// <summary>
		/// Re-fetches the selected row's instance into XMLWorkflow and opens no window.
		/// </summary>
		private void lwProcesses_DoubleClick(object sender, System.EventArgs e)
		{
			LoadProcess(Int32.Parse(lwProcesses.SelectedItems[0].SubItems[0].Text));
		}

		/// <summary>
		/// Works only when exactly one row is selected. The instance is fetched fresh from the
		/// service rather than taken from the list contents.
		/// </summary>
		private void mnuRestart_Click(object sender, System.EventArgs e)
		{
			//checks
			if (lwProcesses.SelectedItems.Count == 0)
			{
				MessageBox.Show("Select a process");
				return;
			}
			else if (lwProcesses.SelectedItems.Count > 1)
			{
				MessageBox.Show("Select only one process");
				return;
			}
			else
			{
				//load selected process
				LoadProcess(Int32.Parse(lwProcesses.SelectedItems[0].SubItems[0].Text));

				//ok
				if (XMLWorkflow != null)
				{
					ProcessInstanceManager prIstMan = new ProcessInstanceManager();
					// Passed by ref, so the manager may replace the field itself.
					prIstMan.LoadProcess(ref XMLWorkflow);
					prIstMan.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Needs exactly one selected row, re-fetches that instance and shows its XML in a modal
		/// FormXML. It stops quietly when the fetch fails, after LoadProcess has already shown its
		/// message.
		/// </summary>
		private void mnuDetails_Click(object sender, System.EventArgs e)
		{
			//checks
			if (lwProcesses.SelectedItems.Count == 0)
			{
				MessageBox.Show("Select a process");
				return;
			}
			else if (lwProcesses.SelectedItems.Count > 1)
			{
				MessageBox.Show("Select only one process");
				return;
			}
			else
			{
				LoadProcess(Int32.Parse(lwProcesses.SelectedItems[0].SubItems[0].Text));
				if (XMLWorkflow == null) return;
				Scenario.Modeler.FormXML frmXML = new Scenario.Modeler.FormXML();
				frmXML.XML = XMLWorkflow.GetXML(true, 0);
				frmXML.ShowDialog();
			}
		}

		#endregion Menu items event

		#endregion Events

		#region Dispose

		/// <summary>
		/// components owns contextMenuStrip1, which was created with this.components, so disposing
		/// it frees the menu.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;

		#endregion Dispose

		#region Windows Form Designer generated code

		/// <summary>
		/// Both text boxes start disabled with placeholder text and All Processes starts checked,
		/// which matches the state optOneProcess_CheckedChanged keeps.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtID = new System.Windows.Forms.TextBox();
			this.btnLoad = new System.Windows.Forms.Button();
			this.optOneProcess = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtProcessName = new System.Windows.Forms.TextBox();
			this.OptProcessList = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.mnuRestart = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuDetails = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lwProcesses = new System.Windows.Forms.ListView();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtID
			// 
			this.txtID.Enabled = false;
			this.txtID.Location = new System.Drawing.Point(322, 68);
			this.txtID.Name = "txtID";
			this.txtID.Size = new System.Drawing.Size(40, 20);
			this.txtID.TabIndex = 4;
			this.txtID.Text = "<Id>";
			// 
			// btnLoad
			// 
			this.btnLoad.Location = new System.Drawing.Point(368, 68);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Size = new System.Drawing.Size(139, 20);
			this.btnLoad.TabIndex = 3;
			this.btnLoad.Text = "Load Process Instances";
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// optOneProcess
			// 
			this.optOneProcess.Location = new System.Drawing.Point(13, 41);
			this.optOneProcess.Name = "optOneProcess";
			this.optOneProcess.Size = new System.Drawing.Size(87, 21);
			this.optOneProcess.TabIndex = 1;
			this.optOneProcess.Text = "Process";
			this.optOneProcess.CheckedChanged += new System.EventHandler(this.optOneProcess_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtID);
			this.groupBox1.Controls.Add(this.btnLoad);
			this.groupBox1.Controls.Add(this.txtProcessName);
			this.groupBox1.Controls.Add(this.optOneProcess);
			this.groupBox1.Controls.Add(this.OptProcessList);
			this.groupBox1.Location = new System.Drawing.Point(7, 14);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(693, 97);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Load";
			// 
			// txtProcessName
			// 
			this.txtProcessName.Enabled = false;
			this.txtProcessName.Location = new System.Drawing.Point(13, 68);
			this.txtProcessName.Name = "txtProcessName";
			this.txtProcessName.Size = new System.Drawing.Size(303, 20);
			this.txtProcessName.TabIndex = 2;
			this.txtProcessName.Text = "<ProcessName>";
			// 
			// OptProcessList
			// 
			this.OptProcessList.Checked = true;
			this.OptProcessList.Location = new System.Drawing.Point(13, 19);
			this.OptProcessList.Name = "OptProcessList";
			this.OptProcessList.Size = new System.Drawing.Size(100, 28);
			this.OptProcessList.TabIndex = 0;
			this.OptProcessList.TabStop = true;
			this.OptProcessList.Text = "All Processes";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(702, 127);
			this.panel1.TabIndex = 3;
			// 
			// mnuRestart
			// 
			this.mnuRestart.Name = "mnuRestart";
			this.mnuRestart.Size = new System.Drawing.Size(161, 22);
			this.mnuRestart.Text = "Restart Process";
			this.mnuRestart.Click += new System.EventHandler(this.mnuRestart_Click);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDetails,
            this.toolStripSeparator1,
            this.mnuRestart});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(162, 54);
			// 
			// mnuDetails
			// 
			this.mnuDetails.Name = "mnuDetails";
			this.mnuDetails.Size = new System.Drawing.Size(161, 22);
			this.mnuDetails.Text = "Process Details";
			this.mnuDetails.Click += new System.EventHandler(this.mnuDetails_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(158, 6);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lwProcesses);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 127);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(702, 646);
			this.panel2.TabIndex = 4;
			// 
			// lwProcesses
			// 
			this.lwProcesses.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lwProcesses.ContextMenuStrip = this.contextMenuStrip1;
			this.lwProcesses.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lwProcesses.FullRowSelect = true;
			this.lwProcesses.GridLines = true;
			this.lwProcesses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lwProcesses.Location = new System.Drawing.Point(0, 0);
			this.lwProcesses.Name = "lwProcesses";
			this.lwProcesses.Size = new System.Drawing.Size(702, 646);
			this.lwProcesses.TabIndex = 3;
			this.lwProcesses.UseCompatibleStateImageBehavior = false;
			this.lwProcesses.View = System.Windows.Forms.View.Details;
			this.lwProcesses.DoubleClick += new System.EventHandler(this.lwProcesses_DoubleClick);
			// 
			// WorkflowList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "WorkflowList";
			this.Size = new System.Drawing.Size(702, 773);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
