/*
 * Lets the user pick a workflow template, create a process instance from it, adjust its attribute
 * values and start it through the WAPI calls. The load handler lists template names. Create
 * Process ID asks the engine for a new instance and fills xmlWorkflow and the attribute list.
 * Double-click edits a value through FormAttribute, and Start sends the attributes before starting
 * the instance. Start stays disabled until a creation succeeds, and a change of template clears
 * the ID and disables Start again, so a start needs a create for the template now shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Scenario.Modeler
{
	/// <summary>
	/// Summary description for FormStartProcess.
	/// </summary>
	public class FormStartProcess : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblProcess;
		private System.Windows.Forms.ComboBox ddlProcessTemplate;
		private System.Windows.Forms.ListView listAttributes;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtProcessID;
		private System.Windows.Forms.Button btnCreateProcess;
		/// <summary>
		/// Parsed from the XML returned at creation; it holds the attributes that Start sends and
		/// stays null until Create Process ID succeeds.
		/// </summary>
		private ElraVan.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflow xmlWorkflow = null;

		public FormStartProcess()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.lblProcess = new System.Windows.Forms.Label();
			this.ddlProcessTemplate = new System.Windows.Forms.ComboBox();
			this.listAttributes = new System.Windows.Forms.ListView();
			this.label1 = new System.Windows.Forms.Label();
			this.txtProcessID = new System.Windows.Forms.TextBox();
			this.btnCreateProcess = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnOk);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 451);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(538, 41);
			this.panel2.TabIndex = 16;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(227, 7);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 35);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Enabled = false;
			this.btnOk.Location = new System.Drawing.Point(120, 7);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(67, 35);
			this.btnOk.TabIndex = 9;
			this.btnOk.Text = "Start";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// lblProcess
			// 
			this.lblProcess.Location = new System.Drawing.Point(7, 14);
			this.lblProcess.Name = "lblProcess";
			this.lblProcess.Size = new System.Drawing.Size(386, 14);
			this.lblProcess.TabIndex = 17;
			this.lblProcess.Text = "Process to Start";
			// 
			// ddlProcessTemplate
			// 
			this.ddlProcessTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlProcessTemplate.Location = new System.Drawing.Point(7, 28);
			this.ddlProcessTemplate.MaxDropDownItems = 20;
			this.ddlProcessTemplate.Name = "ddlProcessTemplate";
			this.ddlProcessTemplate.Size = new System.Drawing.Size(433, 21);
			this.ddlProcessTemplate.TabIndex = 18;
			this.ddlProcessTemplate.SelectedIndexChanged += new System.EventHandler(this.ddlProcessTemplate_SelectedIndexChanged);
			// 
			// listAttributes
			// 
			this.listAttributes.Enabled = false;
			this.listAttributes.FullRowSelect = true;
			this.listAttributes.Location = new System.Drawing.Point(13, 104);
			this.listAttributes.Name = "listAttributes";
			this.listAttributes.Size = new System.Drawing.Size(427, 270);
			this.listAttributes.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listAttributes.TabIndex = 19;
			this.listAttributes.UseCompatibleStateImageBehavior = false;
			this.listAttributes.View = System.Windows.Forms.View.Details;
			this.listAttributes.DoubleClick += new System.EventHandler(this.listAttributes_DoubleClick);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(133, 14);
			this.label1.TabIndex = 20;
			this.label1.Text = "Process ID";
			// 
			// txtProcessID
			// 
			this.txtProcessID.Enabled = false;
			this.txtProcessID.Location = new System.Drawing.Point(7, 76);
			this.txtProcessID.Name = "txtProcessID";
			this.txtProcessID.Size = new System.Drawing.Size(60, 20);
			this.txtProcessID.TabIndex = 21;
			// 
			// btnCreateProcess
			// 
			this.btnCreateProcess.Location = new System.Drawing.Point(73, 76);
			this.btnCreateProcess.Name = "btnCreateProcess";
			this.btnCreateProcess.Size = new System.Drawing.Size(194, 21);
			this.btnCreateProcess.TabIndex = 22;
			this.btnCreateProcess.Text = "Create Process ID";
			this.btnCreateProcess.Click += new System.EventHandler(this.btnCreateProcess_Click);
			// 
			// FormStartProcess
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(538, 492);
			this.Controls.Add(this.btnCreateProcess);
			this.Controls.Add(this.txtProcessID);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listAttributes);
			this.Controls.Add(this.ddlProcessTemplate);
			this.Controls.Add(this.lblProcess);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormStartProcess";
			this.Text = "Start Process";
			this.Load += new System.EventHandler(this.FormStartProcess_Load);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			ElraVan.WAPI.Response xResponse = new ElraVan.WAPI.Response();
			// The ID comes from the text box filled by btnCreateProcess_Click; the box is
			// disabled, so the user cannot type into it.
			long lProcessInstanceID = int.Parse(txtProcessID.Text);
			try{
				// Attributes are sent only when there are any. A failure to set them returns
				// before the start call and leaves the created instance unstarted.
				if(this.xmlWorkflow.XMLAttributes.Count > 0)
				{
					ElraVan.WAPI.Process.SetProcessInstanceAttributes(this.xmlWorkflow.XMLAttributes.GetXML(), lProcessInstanceID,
								ref xResponse); 
					if(xResponse.iCode != (int) ElraVan.WAPI.Response.CODE.EXECUTED)
					{
						MessageBox.Show("Impossible to set the attributes of Process[" + lProcessInstanceID + "] " + xResponse.sMsg);
						return;
					}
				}
				ElraVan.WAPI.Process.StartProcessInstance(lProcessInstanceID, ref xResponse); 
				if(xResponse.iCode != (int) ElraVan.WAPI.Response.CODE.EXECUTED)
				{
					MessageBox.Show("Impossible to start Process[" + lProcessInstanceID + "] " + xResponse.sMsg);
					return;
				}
			}
			catch{
				// Any exception from the engine calls in the try ends here with a generic message,
				// and the form stays open.
				MessageBox.Show("Impossible to start Process["+ lProcessInstanceID + "]. Unknow Error. Probably ProcessTemplate is not well done!");
				return;
			}
			MessageBox.Show("Process Started correctly. ID[" + lProcessInstanceID + "]");
			this.Close();
		}

		private void FormStartProcess_Load(object sender, System.EventArgs e)
		{
			BuildGridHeader();
			ElraVan.WAPI.Response xResponse = new ElraVan.WAPI.Response();
			// The template list arrives as XML; when the code is not EXECUTED the engine's message
			// is shown and the combo stays empty.
			string xml = ElraVan.WAPI.Workflow.GetWorkflowList(ref xResponse);
			if(xResponse.iCode == (int) ElraVan.WAPI.Response.CODE.EXECUTED)
			{
				ElraVan.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflows xmlWorkflows = new ElraVan.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflows();
				xmlWorkflows.Parse(xml);
				ElraVan.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflow process = null;
				int i = -1;
				for(int j = 0 ; j < xmlWorkflows.Count ; j++)
				{
					process = (ElraVan.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflow) xmlWorkflows[j];
					// Only the text before the first dot is listed, so "a.b.c" appears as "a";
					// creation later passes that shortened text as the template name.
					i = process.Name.IndexOf(".");
					if (i >= 0)
						this.ddlProcessTemplate.Items.Add(process.Name.Substring(0, i));
					else
						this.ddlProcessTemplate.Items.Add(process.Name);
				}
			}
			else
			{
				MessageBox.Show(xResponse.sMsg);
			}

		}
		private void BuildGridHeader()
		{
			this.listAttributes.Clear();
			this.listAttributes.Columns.Add("Name", 100, HorizontalAlignment.Left);
			// At the designer width of 427 the Value column gets 177 pixels.
			this.listAttributes.Columns.Add("Value", this.listAttributes.Width - 250, HorizontalAlignment.Left);
		}

		private void ddlProcessTemplate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The earlier ID is dropped so that Start cannot run an instance created for another
			// template.
			this.txtProcessID.Text = string.Empty;
			this.btnOk.Enabled = false;
			this.listAttributes.Enabled = false;
		}

		private void btnCreateProcess_Click(object sender, System.EventArgs e)
		{
			if(this.ddlProcessTemplate.SelectedIndex < 0)
			{
				MessageBox.Show("A Process selection is mandatory");
				return;
			}
			this.listAttributes.Items.Clear();
			ElraVan.WAPI.Response xResponse = new ElraVan.WAPI.Response();
			long lProcessInstanceID = 0;
			// The ID goes in as 0 and is filled by reference; an EXECUTED response that still
			// leaves it at 0 is treated as a failure below.
			string sXML = ElraVan.WAPI.Process.CreateProcessInstance(this.ddlProcessTemplate.Text, ref lProcessInstanceID, ref xResponse);
			if(xResponse.iCode != (int) ElraVan.WAPI.Response.CODE.EXECUTED)
			{
				MessageBox.Show(xResponse.sMsg);
				return;
			}
			if(lProcessInstanceID == 0)
			{
				MessageBox.Show("Impossible to create Process");
				return;
			}
			this.xmlWorkflow = new ElraVan.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflow();
			this.xmlWorkflow.Parse(sXML);
			this.txtProcessID.Text = lProcessInstanceID.ToString();

			// The list shows the engine's attributes for the instance. Start sends
			// xmlWorkflow.XMLAttributes, where the double-click handler looks up and updates
			// attributes by name.
			string sAttributes = ElraVan.WAPI.Process.GetProcessInstanceAttributes(ref xResponse, lProcessInstanceID);

			if(xResponse.iCode == (int) ElraVan.WAPI.Response.CODE.EXECUTED && sAttributes != string.Empty)
			{
				ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttributes xmlAttributes = new ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttributes();
				xmlAttributes.Parse(sAttributes);
				for(int i = 0 ; i < xmlAttributes.Count ; i++)
				{
					ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute xmlAttribute = 
						(ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute) xmlAttributes[i];
					ListViewItem item = new ListViewItem(new string[] {xmlAttribute.Name,
								xmlAttribute.Value});
					this.listAttributes.Items.Add(item);
				}

				// The list becomes editable only when attributes came back; Start is enabled
				// either way.
				this.listAttributes.Enabled = true;
			}
			this.btnOk.Enabled = true;
		}

		private void listAttributes_DoubleClick(object sender, System.EventArgs e)
		{
			if(this.listAttributes.SelectedItems.Count == 0)
				return;

			// The row's name is the lookup key into xmlWorkflow, and the edited value is assigned
			// to the object that Get returned.
			ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute xmlAttribute = this.xmlWorkflow.XMLAttributes.Get(this.listAttributes.SelectedItems[0].SubItems[0].Text);
			Scenario.Modeler.FormAttribute frmAttribute = new FormAttribute(xmlAttribute);
			frmAttribute.ShowDialog(this);
			if(frmAttribute.xmlAttribute != null)
			{
				this.listAttributes.SelectedItems[0].SubItems[0].Text = frmAttribute.xmlAttribute.Name;
				this.listAttributes.SelectedItems[0].SubItems[1].Text = frmAttribute.xmlAttribute.Value;

				xmlAttribute.Value = frmAttribute.xmlAttribute.Value;
			}
		}
	}
}
