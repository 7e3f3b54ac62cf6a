/*
 * Lists every role key from a catalogue, checking those whose key also appears in the selected
 * set. Row i stays catalogue entry i, so on Save each checked index maps straight back to its
 * catalogue role.
 */
using System;
using System.Windows.Forms;
using ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData;

namespace Scenario.Modeler
{
	/// <summary>
	/// Picks roles from the catalogue, the selected ones checked. XMLRolesSelected holds the
	/// checked roles after Save and stays null after Cancel.
	/// </summary>
	public class Participants : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckedListBox listRoles;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;

		private XMLRoles xmlRoles;
		private XMLRoles xmlRolesSelected = null;

		public Participants(XMLRoles vRoles, XMLRoles vSelected)
		{
			InitializeComponent();

			xmlRoles = vRoles;
			// Rows keep the catalogue order, so row i is xmlRoles[i].
			for(int i = 0; i < xmlRoles.Count; i++)
			{
				string sKey = ((XMLRole) xmlRoles[i]).Key;
				bool bSelected = false;
				foreach(XMLRole xmlRole in vSelected)
					bSelected = bSelected || xmlRole.Key == sKey;
				listRoles.Items.Add(sKey, bSelected);
			}
		}

		public XMLRoles XMLRoles
		{
			get {return xmlRoles;}
		}

		public XMLRoles XMLRolesSelected
		{
			get {return xmlRolesSelected;}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.listRoles = new System.Windows.Forms.CheckedListBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// listRoles
			// 
			this.listRoles.CheckOnClick = true;
			this.listRoles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listRoles.Name = "listRoles";
			this.listRoles.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnSave);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(300, 42);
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
			this.btnSave.Location = new System.Drawing.Point(233, 3);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(60, 30);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// Participants
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(300, 400);
			this.Controls.Add(this.listRoles);
			this.Controls.Add(this.panel2);
			this.Name = "Participants";
			this.Text = "Roles";
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			xmlRolesSelected = new XMLRoles();
			// CheckedIndices come in ascending order, so the result keeps catalogue order. For
			// example, rows 0 and 2 checked yield xmlRoles[0] then xmlRoles[2].
			foreach(int i in listRoles.CheckedIndices)
				xmlRolesSelected.Add(xmlRoles[i]);
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// XMLRolesSelected stays null, even when the form was opened with roles checked.
			this.Close();
		}
	}
}
