/*
 * Sets the value that one function parameter receives, either as typed text or as an attribute
 * name in brackets. The caller fills the public labels and sAttribute and calls ShowAttributes
 * before showing the form. Load copies sAttribute into the box, and Save copies the box back.
 */
using System;
using System.Windows.Forms;
using ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData;

namespace Scenario.Modeler
{
	/// <summary>
	/// Edits what a function parameter gets: a plain value, or "[attribute]" to bind it to an
	/// attribute (double-click one in the list). The caller fills the labels and sAttribute
	/// before showing it; isCancel stays true unless Save was pressed.
	/// </summary>
	public class AssignParameter : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label lblFunction;
		public System.Windows.Forms.Label lblParameter;
		public System.Windows.Forms.Label lblType;
		public System.Windows.Forms.Label lblMandatory;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.ListBox listAttributes;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;

		public string sAttribute = string.Empty;
		public bool isCancel = true;

		public AssignParameter()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lists the attribute names the parameter can be bound to; null lists none.
		/// </summary>
		public void ShowAttributes(XMLAttributes vAttributes)
		{
			listAttributes.Items.Clear();
			// With null the list is left empty rather than keeping names from an earlier call.
			if(vAttributes == null) return;
			foreach(XMLAttribute xmlAttribute in vAttributes)
				listAttributes.Items.Add(xmlAttribute.Name);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblFunction = new System.Windows.Forms.Label();
			this.lblParameter = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.lblMandatory = new System.Windows.Forms.Label();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.listAttributes = new System.Windows.Forms.ListBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblFunction);
			this.groupBox1.Controls.Add(this.lblParameter);
			this.groupBox1.Controls.Add(this.lblType);
			this.groupBox1.Controls.Add(this.lblMandatory);
			this.groupBox1.Location = new System.Drawing.Point(7, 7);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(400, 90);
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Function, parameter, type, mandatory";
			// 
			// lblFunction
			// 
			this.lblFunction.Location = new System.Drawing.Point(7, 16);
			this.lblFunction.Name = "lblFunction";
			this.lblFunction.Size = new System.Drawing.Size(380, 16);
			// 
			// lblParameter
			// 
			this.lblParameter.Location = new System.Drawing.Point(7, 34);
			this.lblParameter.Name = "lblParameter";
			this.lblParameter.Size = new System.Drawing.Size(380, 16);
			// 
			// lblType
			// 
			this.lblType.Location = new System.Drawing.Point(7, 52);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(380, 16);
			// 
			// lblMandatory
			// 
			this.lblMandatory.Location = new System.Drawing.Point(7, 70);
			this.lblMandatory.Name = "lblMandatory";
			this.lblMandatory.Size = new System.Drawing.Size(380, 16);
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(7, 104);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(400, 20);
			this.txtValue.TabIndex = 0;
			// 
			// listAttributes
			// 
			this.listAttributes.Location = new System.Drawing.Point(7, 131);
			this.listAttributes.Name = "listAttributes";
			this.listAttributes.Size = new System.Drawing.Size(400, 160);
			this.listAttributes.Sorted = true;
			this.listAttributes.TabIndex = 1;
			this.listAttributes.DoubleClick += new System.EventHandler(this.listAttributes_DoubleClick);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(7, 298);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 30);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(347, 298);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(60, 30);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// AssignParameter
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(414, 335);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txtValue);
			this.Controls.Add(this.listAttributes);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Name = "AssignParameter";
			this.Text = "Parameter";
			this.Load += new System.EventHandler(this.AssignParameter_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void AssignParameter_Load(object sender, System.EventArgs e)
		{
			// This runs on Load rather than in the constructor, so a sAttribute set after
			// construction still reaches the box.
			txtValue.Text = sAttribute;
		}

		private void listAttributes_DoubleClick(object sender, System.EventArgs e)
		{
			if(listAttributes.SelectedItem != null)
				txtValue.Text = "[" + listAttributes.SelectedItem + "]";
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The text is taken as typed; nothing checks that a bracketed name is in the list.
			sAttribute = txtValue.Text;
			isCancel = false;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// sAttribute and isCancel keep the values the caller left, so isCancel stays true.
			this.Close();
		}
	}
}
