/*
 * Shows XML text in one unwrapped, scrolling box. The XML property reads and writes the box
 * directly, so the caller sets it before showing, reads it afterwards, and checks OK.
 */
using System;
using System.Windows.Forms;

namespace Scenario.Modeler
{
	/// <summary>
	/// Shows XML text for editing. OK is true only when the text was confirmed.
	/// </summary>
	public class FormXML : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtXML;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;

		public bool OK = false;

		public FormXML()
		{
			InitializeComponent();
		}

		public string XML
		{
			get {return txtXML.Text;}
			set {txtXML.Text = value;}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txtXML = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtXML
			// 
			this.txtXML.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtXML.Multiline = true;
			this.txtXML.Name = "txtXML";
			this.txtXML.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtXML.TabIndex = 0;
			this.txtXML.WordWrap = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnOk);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(702, 42);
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
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(633, 3);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(60, 30);
			this.btnOk.TabIndex = 9;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// FormXML
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(702, 530);
			this.Controls.Add(this.txtXML);
			this.Controls.Add(this.panel2);
			this.Name = "FormXML";
			this.Text = "XML";
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			OK = true;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closing here leaves OK false, though any edits are still readable through XML.
			this.Close();
		}
	}
}
