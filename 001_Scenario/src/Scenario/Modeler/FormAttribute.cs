/*
 * Edits an attribute's name, type, direction and value in four text boxes. The copying constructor
 * fills the boxes from the given attribute. Save builds a fresh attribute from the boxes into the
 * public field, which callers test for null after the dialog.
 */
using System;
using System.Windows.Forms;
using ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData;

namespace Scenario.Modeler
{
	/// <summary>
	/// Edits one attribute. xmlAttribute holds a new attribute after Save and stays null after
	/// Cancel; the attribute handed in is never changed.
	/// </summary>
	public class FormAttribute : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtDirection;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;

		public XMLAttribute xmlAttribute = null;

		public FormAttribute()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Chains to the parameterless constructor so the boxes exist before they are filled.
		/// _xmlAttribute must not be null.
		/// </summary>
		public FormAttribute(XMLAttribute _xmlAttribute) : this()
		{
			txtName.Text		= _xmlAttribute.Name;
			txtType.Text		= _xmlAttribute.Type;
			txtDirection.Text	= _xmlAttribute.Direction;
			txtValue.Text		= _xmlAttribute.Value;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtType = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtDirection = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 14);
			this.label1.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(7, 21);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(200, 20);
			this.txtName.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(213, 7);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 14);
			this.label2.Text = "Type";
			// 
			// txtType
			// 
			this.txtType.Location = new System.Drawing.Point(213, 21);
			this.txtType.Name = "txtType";
			this.txtType.Size = new System.Drawing.Size(100, 20);
			this.txtType.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(319, 7);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(86, 14);
			this.label3.Text = "Direction";
			// 
			// txtDirection
			// 
			this.txtDirection.Location = new System.Drawing.Point(319, 21);
			this.txtDirection.Name = "txtDirection";
			this.txtDirection.Size = new System.Drawing.Size(100, 20);
			this.txtDirection.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(7, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(86, 14);
			this.label4.Text = "Value";
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(7, 62);
			this.txtValue.Multiline = true;
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(412, 125);
			this.txtValue.TabIndex = 3;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(7, 194);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 30);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(359, 194);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(60, 30);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// FormAttribute
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(426, 231);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtType);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtDirection);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtValue);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Name = "FormAttribute";
			this.Text = "Attribute";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			xmlAttribute = new XMLAttribute();
			xmlAttribute.Name		= txtName.Text;
			xmlAttribute.Type		= txtType.Text;
			xmlAttribute.Direction	= txtDirection.Text;
			// Value comes from a multiline box, so it can hold line breaks.
			xmlAttribute.Value		= txtValue.Text;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closing without Save leaves xmlAttribute null, even when the form was opened on an
			// existing attribute.
			this.Close();
		}
	}
}
