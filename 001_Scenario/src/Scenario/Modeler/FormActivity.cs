/*
 * Edits one workflow activity in a dialog. BindObject fills the type lists through LoadControl,
 * then FillForm copies the activity's name, type and start, execution and finish behaviour into
 * the controls, and Save copies them back. Choosing a type rebuilds the script-type list and adds
 * that type's embedded attributes to the activity. The script, attributes, grants and XML buttons
 * open child dialogs that write their results straight into the same activity object, so those
 * changes remain even if the form is then cancelled. The activity must be set through XMLActivity
 * before BindObject runs, since BindObject reads from it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using bOSdotNET.XML.Data;
using ElraVan.WorkflowEngine.DataModel.WorkflowProcesses;
using ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData;
using ElraVan.WorkflowEngine.DataModel.WorkflowDataTypes;
using ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData;
using ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData;

using WAPI = ElraVan.WAPI;

namespace Scenario.Modeler
{
	/// <summary>
	/// Summary description for FormActivity.
	/// </summary>
	public class FormActivity : System.Windows.Forms.Form
	{
		private const string Attribute_MASTER = "Data Object";
		/// <summary>
		/// LoadControl searches for this text anywhere in its argument, so any string containing it
		/// selects the gateway type lists.
		/// </summary>
		private const string Gateway_MASTER                    = "Gateway";
		private const string COLLAPSED_SUBPROCESS_MASTER       = "Collapsed Sub-Process";

		/// <summary>
		/// Role list handed by reference to FormGrants when grants are edited.
		/// </summary>
		private XMLRoles xmlRoles;
		/// <summary>
		/// Data types parsed from the WAPI response in LoadControl; their keys fill cmbDataTypes.
		/// </summary>
		private XMLDataTypes m_DataTypes;
		/// <summary>
		/// The activity being edited; the default constructor creates an empty one, and the
		/// XMLActivity property can replace it.
		/// </summary>
		private XMLActivity xmlActivity;
		/// <summary>
		/// Attributes handed to FormApplications when an application script is edited; stays null
		/// unless the XMLAttributes property is set.
		/// </summary>
		private XMLAttributes vAttributes = null;

		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.TabControl tabBehaviour;
		private System.Windows.Forms.TabPage tabStart;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtReportStart;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdAutomaticStart;
		private System.Windows.Forms.RadioButton rdManualStart;
		private System.Windows.Forms.TabPage tabExecution;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cmbScriptType;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TabPage tabFinish;
		private System.Windows.Forms.ComboBox cmbExecutionType;
		private System.Windows.Forms.ComboBox cmbDataTypes;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox chkOnlyOne;
		private System.Windows.Forms.Button btnAction;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.RadioButton rdAutomaticExecution;
		private System.Windows.Forms.RadioButton rdManualExecution;
		private System.Windows.Forms.RadioButton rdAutomaticFinish;
		private System.Windows.Forms.RadioButton rdManualFinish;
		private System.Windows.Forms.TextBox txtReportFinish;
		private System.Windows.Forms.TextBox txtReportExecution;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cmbCatchType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnAttributes;
		private System.Windows.Forms.Button btnGrants;
		private System.Windows.Forms.Button btnXML;
		private System.Windows.Forms.CheckBox chkViewName;
		private System.ComponentModel.Container components = null;

		public FormActivity()
		{
			InitializeComponent();

			// Gives the form an activity to work on, so FillForm and the handlers have an object
			// even when the caller supplies none.
			this.xmlActivity = new XMLActivity();

		}

		public FormActivity(ref XMLRoles _xmlRoles) 
		:
			this()
		{
			// Only btnGrants_Click uses the stored roles.
			this.xmlRoles = _xmlRoles;
		}



		public XMLAttributes XMLAttributes
		{
			// Write-only; read only by btnAction_Click.
			set	{vAttributes = value;}
		}

		public XMLActivity XMLActivity
		{
			get {return xmlActivity;}
			set {xmlActivity = value;}
		}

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

		/// <summary>
		/// Builds the layout: a name, description, type and catch row above three tabs for start,
		/// execution and finish, with Cancel, XML and Save docked at the bottom. Automatic is
		/// checked by default on each tab, and the catch combo starts disabled until CATCHER is
		/// chosen.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormActivity));
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnXML = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.tabBehaviour = new System.Windows.Forms.TabControl();
			this.tabStart = new System.Windows.Forms.TabPage();
			this.chkOnlyOne = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtReportStart = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdAutomaticStart = new System.Windows.Forms.RadioButton();
			this.rdManualStart = new System.Windows.Forms.RadioButton();
			this.tabExecution = new System.Windows.Forms.TabPage();
			this.btnGrants = new System.Windows.Forms.Button();
			this.btnAttributes = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.txtReportExecution = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rdAutomaticExecution = new System.Windows.Forms.RadioButton();
			this.rdManualExecution = new System.Windows.Forms.RadioButton();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.btnAction = new System.Windows.Forms.Button();
			this.cmbDataTypes = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.cmbScriptType = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.cmbExecutionType = new System.Windows.Forms.ComboBox();
			this.tabFinish = new System.Windows.Forms.TabPage();
			this.label10 = new System.Windows.Forms.Label();
			this.txtReportFinish = new System.Windows.Forms.TextBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.rdAutomaticFinish = new System.Windows.Forms.RadioButton();
			this.rdManualFinish = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbCatchType = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbType = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.chkViewName = new System.Windows.Forms.CheckBox();
			this.panel2.SuspendLayout();
			this.tabBehaviour.SuspendLayout();
			this.tabStart.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabExecution.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabFinish.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnXML);
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnSave);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 481);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(702, 49);
			this.panel2.TabIndex = 14;
			// 
			// btnXML
			// 
			this.btnXML.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnXML.Location = new System.Drawing.Point(536, 0);
			this.btnXML.Name = "btnXML";
			this.btnXML.Size = new System.Drawing.Size(100, 49);
			this.btnXML.TabIndex = 11;
			this.btnXML.Text = "XML";
			this.btnXML.Click += new System.EventHandler(this.btnXML_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnCancel.Location = new System.Drawing.Point(0, 0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 49);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSave.Location = new System.Drawing.Point(636, 0);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(66, 49);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// tabBehaviour
			// 
			this.tabBehaviour.Controls.Add(this.tabStart);
			this.tabBehaviour.Controls.Add(this.tabExecution);
			this.tabBehaviour.Controls.Add(this.tabFinish);
			this.tabBehaviour.Location = new System.Drawing.Point(0, 149);
			this.tabBehaviour.Name = "tabBehaviour";
			this.tabBehaviour.SelectedIndex = 0;
			this.tabBehaviour.Size = new System.Drawing.Size(687, 324);
			this.tabBehaviour.TabIndex = 15;
			// 
			// tabStart
			// 
			this.tabStart.Controls.Add(this.chkOnlyOne);
			this.tabStart.Controls.Add(this.label5);
			this.tabStart.Controls.Add(this.txtReportStart);
			this.tabStart.Controls.Add(this.groupBox1);
			this.tabStart.Location = new System.Drawing.Point(4, 22);
			this.tabStart.Name = "tabStart";
			this.tabStart.Size = new System.Drawing.Size(679, 298);
			this.tabStart.TabIndex = 0;
			this.tabStart.Text = "Start";
			// 
			// chkOnlyOne
			// 
			this.chkOnlyOne.Location = new System.Drawing.Point(187, 28);
			this.chkOnlyOne.Name = "chkOnlyOne";
			this.chkOnlyOne.Size = new System.Drawing.Size(206, 27);
			this.chkOnlyOne.TabIndex = 10;
			this.chkOnlyOne.Text = "Only One";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(7, 69);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(73, 14);
			this.label5.TabIndex = 9;
			this.label5.Text = "Report";
			// 
			// txtReportStart
			// 
			this.txtReportStart.Location = new System.Drawing.Point(7, 83);
			this.txtReportStart.Multiline = true;
			this.txtReportStart.Name = "txtReportStart";
			this.txtReportStart.Size = new System.Drawing.Size(669, 125);
			this.txtReportStart.TabIndex = 8;
			this.txtReportStart.Text = "textBox1";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rdAutomaticStart);
			this.groupBox1.Controls.Add(this.rdManualStart);
			this.groupBox1.Location = new System.Drawing.Point(7, 14);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(166, 48);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Mode";
			// 
			// rdAutomaticStart
			// 
			this.rdAutomaticStart.Checked = true;
			this.rdAutomaticStart.Location = new System.Drawing.Point(87, 21);
			this.rdAutomaticStart.Name = "rdAutomaticStart";
			this.rdAutomaticStart.Size = new System.Drawing.Size(73, 20);
			this.rdAutomaticStart.TabIndex = 1;
			this.rdAutomaticStart.TabStop = true;
			this.rdAutomaticStart.Text = "Automatic";
			// 
			// rdManualStart
			// 
			this.rdManualStart.Location = new System.Drawing.Point(20, 21);
			this.rdManualStart.Name = "rdManualStart";
			this.rdManualStart.Size = new System.Drawing.Size(80, 21);
			this.rdManualStart.TabIndex = 0;
			this.rdManualStart.Text = "Manual";
			// 
			// tabExecution
			// 
			this.tabExecution.Controls.Add(this.btnGrants);
			this.tabExecution.Controls.Add(this.btnAttributes);
			this.tabExecution.Controls.Add(this.label11);
			this.tabExecution.Controls.Add(this.txtReportExecution);
			this.tabExecution.Controls.Add(this.groupBox3);
			this.tabExecution.Controls.Add(this.groupBox4);
			this.tabExecution.Controls.Add(this.label9);
			this.tabExecution.Controls.Add(this.cmbExecutionType);
			this.tabExecution.Location = new System.Drawing.Point(4, 22);
			this.tabExecution.Name = "tabExecution";
			this.tabExecution.Size = new System.Drawing.Size(679, 298);
			this.tabExecution.TabIndex = 1;
			this.tabExecution.Text = "Execution";
			this.tabExecution.Visible = false;
			// 
			// btnGrants
			// 
			this.btnGrants.Location = new System.Drawing.Point(473, 69);
			this.btnGrants.Name = "btnGrants";
			this.btnGrants.Size = new System.Drawing.Size(134, 21);
			this.btnGrants.TabIndex = 17;
			this.btnGrants.Text = "Grants";
			this.btnGrants.Click += new System.EventHandler(this.btnGrants_Click);
			// 
			// btnAttributes
			// 
			this.btnAttributes.Location = new System.Drawing.Point(473, 35);
			this.btnAttributes.Name = "btnAttributes";
			this.btnAttributes.Size = new System.Drawing.Size(134, 20);
			this.btnAttributes.TabIndex = 16;
			this.btnAttributes.Text = "Attributes";
			this.btnAttributes.Click += new System.EventHandler(this.btnAttributes_Click);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(13, 153);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(74, 13);
			this.label11.TabIndex = 14;
			this.label11.Text = "Report";
			// 
			// txtReportExecution
			// 
			this.txtReportExecution.Location = new System.Drawing.Point(13, 166);
			this.txtReportExecution.Multiline = true;
			this.txtReportExecution.Name = "txtReportExecution";
			this.txtReportExecution.Size = new System.Drawing.Size(654, 125);
			this.txtReportExecution.TabIndex = 13;
			this.txtReportExecution.Text = "textBox1";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.rdAutomaticExecution);
			this.groupBox3.Controls.Add(this.rdManualExecution);
			this.groupBox3.Location = new System.Drawing.Point(7, 14);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(166, 48);
			this.groupBox3.TabIndex = 12;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Mode";
			// 
			// rdAutomaticExecution
			// 
			this.rdAutomaticExecution.Checked = true;
			this.rdAutomaticExecution.Location = new System.Drawing.Point(87, 21);
			this.rdAutomaticExecution.Name = "rdAutomaticExecution";
			this.rdAutomaticExecution.Size = new System.Drawing.Size(73, 21);
			this.rdAutomaticExecution.TabIndex = 1;
			this.rdAutomaticExecution.TabStop = true;
			this.rdAutomaticExecution.Text = "Automatic";
			// 
			// rdManualExecution
			// 
			this.rdManualExecution.Location = new System.Drawing.Point(20, 21);
			this.rdManualExecution.Name = "rdManualExecution";
			this.rdManualExecution.Size = new System.Drawing.Size(80, 21);
			this.rdManualExecution.TabIndex = 0;
			this.rdManualExecution.Text = "Manual";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.btnAction);
			this.groupBox4.Controls.Add(this.cmbDataTypes);
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Controls.Add(this.cmbScriptType);
			this.groupBox4.Controls.Add(this.label8);
			this.groupBox4.Location = new System.Drawing.Point(7, 69);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(406, 70);
			this.groupBox4.TabIndex = 6;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Script";
			// 
			// btnAction
			// 
			this.btnAction.Location = new System.Drawing.Point(367, 35);
			this.btnAction.Name = "btnAction";
			this.btnAction.Size = new System.Drawing.Size(33, 20);
			this.btnAction.TabIndex = 12;
			this.btnAction.Text = "...";
			this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
			// 
			// cmbDataTypes
			// 
			this.cmbDataTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDataTypes.Location = new System.Drawing.Point(160, 35);
			this.cmbDataTypes.Name = "cmbDataTypes";
			this.cmbDataTypes.Size = new System.Drawing.Size(193, 21);
			this.cmbDataTypes.Sorted = true;
			this.cmbDataTypes.TabIndex = 11;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(13, 21);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(67, 14);
			this.label7.TabIndex = 10;
			this.label7.Text = "Script Type";
			// 
			// cmbScriptType
			// 
			this.cmbScriptType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbScriptType.Location = new System.Drawing.Point(13, 35);
			this.cmbScriptType.Name = "cmbScriptType";
			this.cmbScriptType.Size = new System.Drawing.Size(134, 21);
			this.cmbScriptType.TabIndex = 9;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(160, 21);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(87, 14);
			this.label8.TabIndex = 7;
			this.label8.Text = "Name DataType";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(193, 14);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(34, 14);
			this.label9.TabIndex = 4;
			this.label9.Text = "Type";
			// 
			// cmbExecutionType
			// 
			this.cmbExecutionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbExecutionType.Location = new System.Drawing.Point(193, 35);
			this.cmbExecutionType.Name = "cmbExecutionType";
			this.cmbExecutionType.Size = new System.Drawing.Size(200, 21);
			this.cmbExecutionType.TabIndex = 1;
			// 
			// tabFinish
			// 
			this.tabFinish.Controls.Add(this.label10);
			this.tabFinish.Controls.Add(this.txtReportFinish);
			this.tabFinish.Controls.Add(this.groupBox5);
			this.tabFinish.Location = new System.Drawing.Point(4, 22);
			this.tabFinish.Name = "tabFinish";
			this.tabFinish.Size = new System.Drawing.Size(679, 298);
			this.tabFinish.TabIndex = 2;
			this.tabFinish.Text = "Finish";
			this.tabFinish.Visible = false;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(7, 69);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(73, 14);
			this.label10.TabIndex = 14;
			this.label10.Text = "Report";
			// 
			// txtReportFinish
			// 
			this.txtReportFinish.Location = new System.Drawing.Point(7, 83);
			this.txtReportFinish.Multiline = true;
			this.txtReportFinish.Name = "txtReportFinish";
			this.txtReportFinish.Size = new System.Drawing.Size(686, 125);
			this.txtReportFinish.TabIndex = 13;
			this.txtReportFinish.Text = "textBox1";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.rdAutomaticFinish);
			this.groupBox5.Controls.Add(this.rdManualFinish);
			this.groupBox5.Location = new System.Drawing.Point(7, 14);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(166, 48);
			this.groupBox5.TabIndex = 12;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Mode";
			// 
			// rdAutomaticFinish
			// 
			this.rdAutomaticFinish.Checked = true;
			this.rdAutomaticFinish.Location = new System.Drawing.Point(87, 21);
			this.rdAutomaticFinish.Name = "rdAutomaticFinish";
			this.rdAutomaticFinish.Size = new System.Drawing.Size(73, 21);
			this.rdAutomaticFinish.TabIndex = 1;
			this.rdAutomaticFinish.TabStop = true;
			this.rdAutomaticFinish.Text = "Automatic";
			// 
			// rdManualFinish
			// 
			this.rdManualFinish.Location = new System.Drawing.Point(20, 21);
			this.rdManualFinish.Name = "rdManualFinish";
			this.rdManualFinish.Size = new System.Drawing.Size(80, 21);
			this.rdManualFinish.TabIndex = 0;
			this.rdManualFinish.Text = "Manual";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(533, 14);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 14);
			this.label4.TabIndex = 23;
			this.label4.Text = "Catch";
			// 
			// cmbCatchType
			// 
			this.cmbCatchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCatchType.Enabled = false;
			this.cmbCatchType.ItemHeight = 13;
			this.cmbCatchType.Location = new System.Drawing.Point(533, 28);
			this.cmbCatchType.Name = "cmbCatchType";
			this.cmbCatchType.Size = new System.Drawing.Size(167, 21);
			this.cmbCatchType.TabIndex = 22;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(360, 14);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 14);
			this.label3.TabIndex = 21;
			this.label3.Text = "Type";
			// 
			// cmbType
			// 
			this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbType.ItemHeight = 13;
			this.cmbType.Location = new System.Drawing.Point(360, 28);
			this.cmbType.Name = "cmbType";
			this.cmbType.Size = new System.Drawing.Size(167, 21);
			this.cmbType.TabIndex = 20;
			this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 14);
			this.label2.TabIndex = 19;
			this.label2.Text = "Description";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(7, 81);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(686, 62);
			this.txtDescription.TabIndex = 18;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 14);
			this.label1.TabIndex = 17;
			this.label1.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(7, 28);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(333, 20);
			this.txtName.TabIndex = 16;
			// 
			// chkViewName
			// 
			this.chkViewName.Checked = true;
			this.chkViewName.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkViewName.Location = new System.Drawing.Point(183, 7);
			this.chkViewName.Name = "chkViewName";
			this.chkViewName.Size = new System.Drawing.Size(157, 21);
			this.chkViewName.TabIndex = 24;
			this.chkViewName.Text = "View in Canvas";
			this.chkViewName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// FormActivity
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(702, 530);
			this.ControlBox = false;
			this.Controls.Add(this.chkViewName);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cmbCatchType);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmbType);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tabBehaviour);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormActivity";
			this.Text = "Activity";
			this.panel2.ResumeLayout(false);
			this.tabBehaviour.ResumeLayout(false);
			this.tabStart.ResumeLayout(false);
			this.tabStart.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.tabExecution.ResumeLayout(false);
			this.tabExecution.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.tabFinish.ResumeLayout(false);
			this.tabFinish.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Must run after the activity is set and before the form is shown. LoadControl appends
		/// items without clearing them, so a second call lists every item twice.
		/// </summary>
		public void BindObject()
		{
			bool enabled = true;
			string sActivity = "";
			if(sActivity == COLLAPSED_SUBPROCESS_MASTER)
			{
				xmlActivity.Type		= "SUBFLOW";
				enabled = false;
			}

			// A catcher or thrower gets the gateway types, the only list that holds its type.
			LoadControl(xmlActivity.Type == "CATCHER" || xmlActivity.Type == "THROWER" ? Gateway_MASTER : sActivity);
			// Fill form
			FillForm();
			cmbType.Enabled = enabled;
		}

		private void FillForm()
		{
			txtName.Text			= xmlActivity.Name;
			txtDescription.Text		= xmlActivity.Description;
			// Setting the text selects a matching item and raises cmbType_SelectedIndexChanged,
			// which fills cmbScriptType. That has to happen before cmbScriptType.Text is set
			// below, or the script type would find no item to show.
			cmbType.Text			= xmlActivity.Type;
			cmbCatchType.Text		= xmlActivity.CatchType;

			XMLBehaviour xmlBehaviour = xmlActivity.XMLBehaviour;

			// BEHAVIOUR:START
			txtReportStart.Text		= xmlBehaviour.XMLBehaviourStart.Report;
			// An unknown or empty mode shows as Automatic, so saving turns it into AUTOMATIC.
			switch (xmlBehaviour.XMLBehaviourStart.Mode)
			{
				case "AUTOMATIC" :
					rdAutomaticStart.Checked = true;
					break;
				case "MANUAL" :
					rdManualStart.Checked = true;
					break;
				default:
					rdAutomaticStart.Checked = true;
					break;
			}
			
			// Any value other than NO checks the box. For example, an empty OnlyOne shows as
			// checked, and btnSave_Click then stores YES.
			switch (xmlBehaviour.XMLBehaviourStart.OnlyOne)
			{
				case "NO" :
					chkOnlyOne.Checked = false;
					break;
				case "YES" :
					chkOnlyOne.Checked = true;
					break;
				default:
					chkOnlyOne.Checked = true;
					break;
			}
			
			// BEHAVIOUR:EXECUTION
			txtReportExecution.Text	= xmlBehaviour.XMLBehaviourExecution.Report;
			cmbDataTypes.Text		= xmlBehaviour.XMLBehaviourExecution.XMLScript.DataType;
			cmbScriptType.Text		= xmlBehaviour.XMLBehaviourExecution.XMLScript.Type;
			// A DropDownList combo can only show a value that is among the items loaded by
			// LoadControl.
			cmbExecutionType.Text	= xmlBehaviour.XMLBehaviourExecution.Type;
			
			switch (xmlBehaviour.XMLBehaviourExecution.Mode)
			{
				case "AUTOMATIC" :
					rdAutomaticExecution.Checked = true;
					break;
				case "MANUAL" :
					rdManualExecution.Checked = true;
					break;
				default:
					rdAutomaticExecution.Checked = true;
					break;
			}
			
			// BEHAVIOUR:FINISH
			txtReportFinish.Text	= xmlBehaviour.XMLBehaviourFinish.Report;
			switch (xmlBehaviour.XMLBehaviourFinish.Mode)
			{
				case "AUTOMATIC" :
					rdAutomaticFinish.Checked = true;
					break;
				case "MANUAL" :
					rdManualFinish.Checked = true;
					break;
				default:
					rdAutomaticFinish.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Copies every control back into the activity without validation, so an empty name or an
		/// unchosen type is stored as empty text.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			xmlActivity.Name			= txtName.Text;
			xmlActivity.Description		= txtDescription.Text;
			xmlActivity.Type			= cmbType.Text;
			xmlActivity.CatchType		= cmbCatchType.Text;
			
			if(xmlActivity.Type			== "THROWER")
			{
				// A thrower is linked to its catcher by name; for example, a thrower named Stop
				// gets the reference Catcher_Stop.
				xmlActivity.ReferenceActivity	= "Catcher_" + xmlActivity.Name;
			}
			
			XMLBehaviour xmlBehaviour = xmlActivity.XMLBehaviour;

			// BEHAVIOUR:START
			xmlBehaviour.XMLBehaviourStart.Report		= txtReportStart.Text;
			// Each pair of radio buttons shares a group box, and FillForm or the designer always
			// checks one of them, so exactly one of the two assignments runs.
			if (rdManualStart.Checked)
				xmlBehaviour.XMLBehaviourStart.Mode		= "MANUAL";
			if (rdAutomaticStart.Checked)
				xmlBehaviour.XMLBehaviourStart.Mode		= "AUTOMATIC";
			if (chkOnlyOne.Checked)
				xmlBehaviour.XMLBehaviourStart.OnlyOne	= "YES";
			else
				xmlBehaviour.XMLBehaviourStart.OnlyOne	= "NO";
			
			// BEHAVIOUR:EXECUTION
			xmlBehaviour.XMLBehaviourExecution.Type		= cmbExecutionType.Text;
			xmlBehaviour.XMLBehaviourExecution.Report	= txtReportExecution.Text;
			xmlBehaviour.XMLBehaviourExecution.XMLScript.DataType	= cmbDataTypes.Text;
			xmlBehaviour.XMLBehaviourExecution.XMLScript.Type		= cmbScriptType.Text;

			if (rdManualExecution.Checked)
				xmlBehaviour.XMLBehaviourExecution.Mode		= "MANUAL";
			if (rdAutomaticExecution.Checked)
				xmlBehaviour.XMLBehaviourExecution.Mode		= "AUTOMATIC";

			// BEHAVIOUR:FINISH
			xmlBehaviour.XMLBehaviourFinish.Report		= txtReportFinish.Text;
			if (rdManualFinish.Checked)
				xmlBehaviour.XMLBehaviourFinish.Mode	= "MANUAL";
			if (rdAutomaticFinish.Checked)
				xmlBehaviour.XMLBehaviourFinish.Mode	= "AUTOMATIC";

			// The edits are already in the activity object when the form closes.
			this.Close();		
		}

		/// <summary>
		/// Fills the type, execution-type and data-type lists. Any exception is written to the
		/// console and swallowed, so the form still opens with whatever was added before it.
		/// </summary>
		private void LoadControl(string sActivity)
		{
			try 
			{
				// Build-in activities
				if(sActivity.IndexOf(Gateway_MASTER) >= 0)	// -> Gateway
				{
					cmbType.Items.Add("CONDITION");
					cmbType.Items.Add("CATCHER");
					cmbType.Items.Add("THROWER");

					cmbCatchType.Items.Add("EVER");
					cmbCatchType.Items.Add("NEVER");
					cmbCatchType.Items.Add("ONLYONE");
				}
				else
				{
					cmbType.Items.Add("API");
					cmbType.Items.Add("SUBFLOW");
					cmbType.Items.Add("APPLICATION");
					cmbType.Items.Add("EMAIL");
					cmbType.Items.Add("XML");
					cmbType.Items.Add("EVENT");
					cmbType.Items.Add("END");
					cmbType.Items.Add("EXIT");
					cmbType.Items.Add("CONDITION");
				}

				cmbExecutionType.Items.Add("IMPLEMENTATION");
				// IMPLEMENTATION is the only execution type and is preselected.
				cmbExecutionType.SelectedIndex = 0;

				// Data Types
				WAPI.Response xResponse = new WAPI.Response();
				string sXMLDataTypes = WAPI.DataTypes.GetDataTypes(ref xResponse);
				// Data types are listed only when the call reports EXECUTED. Otherwise
				// cmbDataTypes stays empty and FillForm cannot show the saved data type.
				if(xResponse.iCode == (int) WAPI.Response.CODE.EXECUTED)
				{
					m_DataTypes = new XMLDataTypes();
					m_DataTypes.Parse(sXMLDataTypes);

					foreach(XMLDataType xmlDataType in m_DataTypes)
					{
						cmbDataTypes.Items.Add(xmlDataType.Key);
					}
				}	
			}
			catch(Exception ex)
			{
				Console.WriteLine("The file could not be read:");
				Console.WriteLine(ex.Message);
			}
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}
		/// <summary>
		/// Rebuilds the script-type list for the chosen type. CATCHER gets no script types but
		/// enables the catch combo, and types not listed here leave the list empty.
		/// </summary>
		private void cmbType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cmbCatchType.Enabled = false;
			cmbScriptType.Items.Clear();

			switch(cmbType.Text)
			{
				case "API":
					cmbScriptType.Items.Add("API_ASYNC");
					cmbScriptType.Items.Add("API_SYNCH");
					break;
				case "SUBFLOW":
					cmbScriptType.Items.Add("SUBFLOW_ASYNC");
					cmbScriptType.Items.Add("SUBFLOW_SYNCH");
					cmbScriptType.Items.Add("SUBFLOW_SPECIAL");
					break;
				case "CONDITION":
					cmbScriptType.Items.Add("EVAL_EXPRESSION");
					cmbScriptType.Items.Add("LOOP_COUNTER");
					cmbScriptType.Items.Add("LOOP_EXPRESSION");
					break;
				case "EVENT":
					cmbScriptType.Items.Add("EVENT_CONSUMER");
					cmbScriptType.Items.Add("EVENT_MAKER");
					break;
				case "END":
				case "EXIT":
					cmbScriptType.Items.Add("NONE");
					break;
				case "THROWER":
					cmbScriptType.Items.Add("EVAL_EXPRESSION");
					break;
				case "CATCHER":
					cmbCatchType.Enabled = true;
					break;
				case "APPLICATION":
					cmbScriptType.Items.Add("APPLICATION");
					break;
				case "EMAIL":
					cmbScriptType.Items.Add("EMAIL");
					break;
				case "XML":
					cmbScriptType.Items.Add("XSLT");
					break;
				default:
					break;
			}

			// Create variables associated to Control Activity
			XMLAttributes attrControl	= XMLActivity.GetEmbeddedAttributes(cmbType.Text);
			XMLAttribute attr			= null;
			// Attributes already on the activity, matched by name, are left alone and only missing
			// ones are added. Attributes added for a previously chosen type are not removed.
			for(int i = 0;  i<attrControl.Count; i++)
			{
				// Exists previously, Skip!
				try
				{
					// Get reports absence by throwing AttributeNotFound, which the catch turns
					// into an add.
					attr = xmlActivity.XMLAttributes.Get(((XMLAttribute) attrControl[i]).Name);
				}
					// Not Exist!
				catch(ElraVan.WorkflowEngine.DataModel.Exception.AttributeNotFound)
				{
					xmlActivity.XMLAttributes.Add(attrControl[i]);
				}
			}
		}
		/// <summary>
		/// Reads the script from the activity rather than from the form, and stores the child
		/// dialog's result there at once.
		/// </summary>
		private void btnAction_Click(object sender, System.EventArgs e)
		{
			string sScript = xmlActivity.XMLBehaviour.XMLBehaviourExecution.XMLScript.Value;

			switch(cmbScriptType.Text)
			{
				case "APPLICATION" :
				{
					FormApplications frmApplications;
					if(sScript.Length > 0)
					{
						XMLApplicationFunction xmlApplicationFunction = new XMLApplicationFunction();
						try
						{
							// A script that fails to parse is ignored, and the dialog opens with
							// whatever the function object holds.
							xmlApplicationFunction.Parse(sScript);

						}
						catch
						{
						}

						frmApplications = new FormApplications(xmlApplicationFunction);
					}
					else
					{
						frmApplications = new FormApplications();
					}
					frmApplications.XMLAttributes = vAttributes;
					frmApplications.ShowDialog(this);
				
					// A null result leaves the stored script unchanged.
					if(frmApplications.xmlApplicationFunction != null)
					{
						xmlActivity.XMLBehaviour.XMLBehaviourExecution.XMLScript.Value	= frmApplications.xmlApplicationFunction.GetXML();
					}				
					break;
				}
				default:
				{
					// Editor Script
					FormScriptAction frmScriptAction = new FormScriptAction(sScript);
					frmScriptAction.ShowDialog(this);

					if(frmScriptAction.xmlScript != null)
					{
						xmlActivity.XMLBehaviour.XMLBehaviourExecution.XMLScript.Value	= frmScriptAction.xmlScript.Value;
					}
					break;
				}
			}
		}

		private void btnAttributes_Click(object sender, System.EventArgs e)
		{
			XMLAttributes xmlAttributes = xmlActivity.XMLAttributes;
			// The list is passed by reference and read back, so a collection the dialog replaces
			// is kept.
			FormAttributes frmAttributes = new FormAttributes(ref xmlAttributes, XMLActivity.GetEmbeddedAttributes(cmbType.Text));
			frmAttributes.ShowDialog(this);
			xmlActivity.XMLAttributes = xmlAttributes;
		}

		private void btnGrants_Click(object sender, System.EventArgs e)
		{
			FormGrants frmGrants = new FormGrants(xmlActivity.XMLGrants, ref xmlRoles);
			frmGrants.ShowDialog(this);
			// A null grant set from the dialog leaves the existing grants in place.
			if(frmGrants.XMLGrants != null)	xmlActivity.XMLGrants = frmGrants.XMLGrants;
		}

		private void btnXML_Click(object sender, System.EventArgs e)
		{
			FormXML frmXML = new FormXML();
			
			if (xmlActivity != null)
				frmXML.XML = xmlActivity.GetXML(true, 0);
			
			frmXML.ShowDialog(this);
			
			// Only a confirmed XML edit is parsed into the activity. The form closes in both
			// cases, so the controls are never refreshed from the parsed XML.
			if (frmXML.OK)
				xmlActivity.Parse(frmXML.XML);
			
			this.Close();
	
		}
	}
}
