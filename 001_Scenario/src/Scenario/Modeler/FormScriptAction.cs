/*
 * Edits script text in one scrolling multiline box, filled from the constructor argument. Save
 * wraps the current text in a new XMLScript in the public field. Cancel leaves that field null,
 * which is how the caller tells the two apart.
 */
using System;
using System.Windows.Forms;
using ElraVan.WorkflowEngine.DataModel.WorkflowProcesses;

namespace Scenario.Modeler
{
	/// <summary>
	/// Edits a script's text. xmlScript holds a script with that text as Value after Save and
	/// stays null after Cancel.
	/// </summary>
	public class FormScriptAction : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtScript;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;

		public XMLScript xmlScript = null;

		public FormScriptAction(string sScript)
		{
			InitializeComponent();
			txtScript.Text = sScript;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txtScript = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtScript
			// 
			this.txtScript.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtScript.Multiline = true;
			this.txtScript.Name = "txtScript";
			this.txtScript.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtScript.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnSave);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(600, 42);
			this.panel2.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(7, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 30);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(533, 3);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(60, 30);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// FormScriptAction
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.Controls.Add(this.txtScript);
			this.Controls.Add(this.panel2);
			this.Name = "FormScriptAction";
			this.Text = "Script";
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			xmlScript = new XMLScript();
			// Only Value is set, so the script's other members keep whatever a new XMLScript
			// starts with.
			xmlScript.Value = txtScript.Text;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
