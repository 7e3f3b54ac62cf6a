/*
 * Hosts the modeler's menu and two tabs of list controls, and opens the other screens from the
 * menu as modal dialogs owned by this window. Most handlers create a fresh dialog and show it. The
 * Activity handler first asks the engine for roles. It then gives the activity form those roles,
 * the kept activity and its attributes, binds, shows, and keeps what comes back. The XSLT check
 * runs two file dialogs in order and stops if either is cancelled.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ElraVan.WorkflowEngine.DataModel.WorkflowProcesses;
using ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData;

using WAPI = ElraVan.WAPI;

namespace Scenario.Modeler
{
	/// <summary>
	/// Main window of the modeler: its menu opens each screen, its two tabs hold the process and
	/// activity lists.
	/// </summary>
	public class FormMain : System.Windows.Forms.Form
	{
		#region private variable(s)
		/// <summary>
		/// The activity edited through the Activity menu, kept between openings.
		/// </summary>
		private XMLActivity xmlActivity = new XMLActivity();

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnuStartProcess;
		private System.Windows.Forms.ToolStripMenuItem mnuApplications;
		private System.Windows.Forms.ToolStripMenuItem mnuActivity;
		private System.Windows.Forms.ToolStripMenuItem mnuXSDInference;
		private System.Windows.Forms.ToolStripMenuItem mnuXSLTCheck;
		private System.Windows.Forms.TabControl tabLists;
		private System.Windows.Forms.TabPage tabProcesses;
		private System.Windows.Forms.TabPage tabActivities;
		private ElraVan.Tools.UI.Controls.Workflow.WorkflowList workflowList1;
		private ElraVan.Tools.UI.Controls.Workflow.ActivityList activityList1;
		private System.ComponentModel.Container components = null;
		#endregion

		#region constructor(s)
		public FormMain()
		{
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// The container is disposed only on an explicit dispose, while the base call always runs
		/// so the form's own controls are released.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// This check matters because InitializeComponent never creates the container, so
				// it stays null.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuStartProcess = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApplications = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuActivity = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuXSDInference = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuXSLTCheck = new System.Windows.Forms.ToolStripMenuItem();
			this.tabLists = new System.Windows.Forms.TabControl();
			this.tabProcesses = new System.Windows.Forms.TabPage();
			this.tabActivities = new System.Windows.Forms.TabPage();
			this.workflowList1 = new ElraVan.Tools.UI.Controls.Workflow.WorkflowList();
			this.activityList1 = new ElraVan.Tools.UI.Controls.Workflow.ActivityList();
			this.menuStrip1.SuspendLayout();
			this.tabLists.SuspendLayout();
			this.tabProcesses.SuspendLayout();
			this.tabActivities.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuStartProcess,
				this.mnuApplications,
				this.mnuActivity,
				this.mnuXSDInference,
				this.mnuXSLTCheck});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(816, 24);
			this.menuStrip1.TabIndex = 0;
			// 
			// mnuStartProcess
			// 
			this.mnuStartProcess.Name = "mnuStartProcess";
			this.mnuStartProcess.Text = "Start Process";
			this.mnuStartProcess.Click += new System.EventHandler(this.mnuStartProcess_Click);
			// 
			// mnuApplications
			// 
			this.mnuApplications.Name = "mnuApplications";
			this.mnuApplications.Text = "Applications";
			this.mnuApplications.Click += new System.EventHandler(this.mnuApplications_Click);
			// 
			// mnuActivity
			// 
			this.mnuActivity.Name = "mnuActivity";
			this.mnuActivity.Text = "Activity";
			this.mnuActivity.Click += new System.EventHandler(this.mnuActivity_Click);
			// 
			// mnuXSDInference
			// 
			this.mnuXSDInference.Name = "mnuXSDInference";
			this.mnuXSDInference.Text = "XSD Inference";
			this.mnuXSDInference.Click += new System.EventHandler(this.mnuXSDInference_Click);
			// 
			// mnuXSLTCheck
			// 
			this.mnuXSLTCheck.Name = "mnuXSLTCheck";
			this.mnuXSLTCheck.Text = "XSLT Check";
			this.mnuXSLTCheck.Click += new System.EventHandler(this.mnuXSLTCheck_Click);
			// 
			// tabLists
			// 
			this.tabLists.Controls.Add(this.tabProcesses);
			this.tabLists.Controls.Add(this.tabActivities);
			this.tabLists.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabLists.Location = new System.Drawing.Point(0, 24);
			this.tabLists.Name = "tabLists";
			this.tabLists.SelectedIndex = 0;
			this.tabLists.Size = new System.Drawing.Size(816, 779);
			this.tabLists.TabIndex = 1;
			// 
			// tabProcesses
			// 
			this.tabProcesses.Controls.Add(this.workflowList1);
			this.tabProcesses.Name = "tabProcesses";
			this.tabProcesses.Text = "Processes";
			// 
			// tabActivities
			// 
			this.tabActivities.Controls.Add(this.activityList1);
			this.tabActivities.Name = "tabActivities";
			this.tabActivities.Text = "Activities";
			// 
			// workflowList1
			// 
			this.workflowList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.workflowList1.Name = "workflowList1";
			// 
			// activityList1
			// 
			this.activityList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.activityList1.Name = "activityList1";
			// 
			// FormMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(816, 803);
			this.Controls.Add(this.tabLists);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FormMain";
			this.Text = "Scenario Modeler";
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.tabLists.ResumeLayout(false);
			this.tabProcesses.ResumeLayout(false);
			this.tabActivities.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void mnuStartProcess_Click(object sender, System.EventArgs e)
		{
			// Each click builds a new dialog, so nothing carries between openings, unlike the
			// Activity menu.
			new FormStartProcess().ShowDialog(this);
		}

		private void mnuApplications_Click(object sender, System.EventArgs e)
		{
			new Applications().ShowDialog(this);
		}

		/// <summary>
		/// Opens the kept activity with the engine's roles (for its grants) and its own attributes
		/// (for the applications dialog), then keeps what the form hands back.
		/// </summary>
		private void mnuActivity_Click(object sender, System.EventArgs e)
		{
			WAPI.Response xResponse = new WAPI.Response();
			string sRoles = WAPI.Role.GetRoles(ref xResponse);
			XMLRoles xmlRoles = new XMLRoles();
			// The answer is parsed only for an EXECUTED code. On any other code the message is
			// shown and an empty XMLRoles goes to the form, so the activity still opens, just with
			// no roles to offer.
			if(xResponse.iCode == (int) WAPI.Response.CODE.EXECUTED)
				xmlRoles.Parse(sRoles);
			else
				MessageBox.Show(xResponse.sMsg);

			FormActivity frmActivity = new FormActivity(ref xmlRoles);
			frmActivity.XMLActivity = xmlActivity;
			frmActivity.XMLAttributes = xmlActivity.XMLAttributes;
			// Both properties are set before this call, and the call comes before ShowDialog.
			frmActivity.BindObject();
			frmActivity.ShowDialog(this);
			// Whatever the form holds after closing replaces the kept activity, with no check of
			// how it closed. The next Activity click starts from this value.
			xmlActivity = frmActivity.XMLActivity;
		}

		private void mnuXSDInference_Click(object sender, System.EventArgs e)
		{
			new Scenario.Modeler.XSD.XSDInference().ShowDialog(this);
		}

		/// <summary>
		/// Asks for an XML file, then an XSLT file; XSLTCheck takes the XML as text and the XSLT
		/// as its path.
		/// </summary>
		private void mnuXSLTCheck_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog fdlgXML = new OpenFileDialog();
			fdlgXML.Filter = "xml files (*.xml)|*.xml";
			// Cancelling here returns before the XSLT dialog opens.
			if(fdlgXML.ShowDialog(this) != DialogResult.OK)
				return;

			OpenFileDialog fdlgXSLT = new OpenFileDialog();
			fdlgXSLT.Filter = "xslt files (*.xsl;*.xslt)|*.xsl;*.xslt";
			if(fdlgXSLT.ShowDialog(this) != DialogResult.OK)
				return;

			Scenario.Modeler.Forms.XSLTCheck frmXSLTCheck = new Scenario.Modeler.Forms.XSLTCheck();
			// Only the XML file is read here, whole, as text. The XSLT file is passed by path
			// only. A read failure is not caught in this handler.
			frmXSLTCheck.XML = File.ReadAllText(fdlgXML.FileName);
			frmXSLTCheck.XSLT = fdlgXSLT.FileName;
			frmXSLTCheck.ShowDialog(this);
		}
	}
}
