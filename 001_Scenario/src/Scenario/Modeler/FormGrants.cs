/*
 * Lets the user view and edit a set of workflow grants, each of which has a type such as EXECUTION
 * or VISIBLE and a list of roles. The constructor copies the passed grants through their XML and
 * keeps the roles. It then fills a two-column list of grant type and role key, filtered by the
 * combo box. Add/Remove opens a Participants dialog for the selected type, writes the chosen roles
 * into the matching grant or appends a new one, and refills the list. After the form closes, the
 * caller reads the XMLGrants property, which is null after Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData;
using ElraVan.WorkflowEngine.DataModel.Common;
namespace Scenario.Modeler
{
	/// <summary>
	/// Summary description for FormGrants.
	/// </summary>
	public class FormGrants : System.Windows.Forms.Form
	{
		/// <summary>
		/// Role catalogue handed to the Participants dialog; it is replaced whenever that dialog
		/// returns a non-null set.
		/// </summary>
		private XMLRoles xmlRoles;
		private XMLGrants xmlGrants;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbGrantType;
		private System.Windows.Forms.ListView listGrants;
		private System.Windows.Forms.Button btnAddRemove;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;

		private System.ComponentModel.Container components = null;

		public FormGrants(XMLGrants vGrants,ref XMLRoles vRoles)
		{
			InitializeComponent();

			cmbGrantType.Items.Add("EXECUTION");
			cmbGrantType.Items.Add("VISIBLE");
			// Add returns the new item's index, so ALL becomes the first selection and every grant
			// is listed. Setting SelectedIndex fires the handler wired in InitializeComponent,
			// which disables Add/Remove for ALL.
			cmbGrantType.SelectedIndex=cmbGrantType.Items.Add("ALL");

			// Edits go to a copy, so Cancel leaves the caller's grants as they were.
			xmlGrants=new XMLGrants();
			xmlGrants.Parse(vGrants.GetXML());
			xmlRoles=vRoles;

			FillListGrants();
		}

		public XMLGrants XMLGrants
		{
			get{return xmlGrants;}
		}

		private void FillListGrants()
		{
			// Clear removes columns as well as items, so both columns are re-added on each refill.
			// With the list 704 pixels wide, the Grant column gets 604 and Role gets 100.
			listGrants.Clear();
			listGrants.Columns.Add("Grant" ,listGrants.Width-100,HorizontalAlignment.Left);
			listGrants.Columns.Add("Role",100,HorizontalAlignment.Left);

			for(int i=0;i<xmlGrants.Count;i++)
			{
				XMLGrant oGrant=(XMLGrant)xmlGrants[i];
				// A grant with no roles adds no rows, so it stays out of the list even when its
				// type matches.
				if(cmbGrantType.Text=="ALL"||oGrant.Type==cmbGrantType.Text)
				{
					XMLRole oRole=null;
					for(int j=0;j<oGrant.XMLRoles.Count;j++)
					{
						oRole=(XMLRole)oGrant.XMLRoles[j];

						ListViewItem item=new ListViewItem(new string[]{ oGrant.Type ,oRole.Key});
					
						listGrants.Items.Add(item);
					}
				}
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.label1 = new System.Windows.Forms.Label();
			this.cmbGrantType = new System.Windows.Forms.ComboBox();
			this.listGrants = new System.Windows.Forms.ListView();
			this.btnAddRemove = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(480, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "Grant Type";
			// 
			// cmbGrantType
			// 
			this.cmbGrantType.Location = new System.Drawing.Point(8, 32);
			this.cmbGrantType.Name = "cmbGrantType";
			this.cmbGrantType.Size = new System.Drawing.Size(488, 24);
			this.cmbGrantType.TabIndex = 1;
			this.cmbGrantType.Text = "comboBox1";
			this.cmbGrantType.SelectedIndexChanged += new System.EventHandler(this.cmbGrantType_SelectedIndexChanged);
			// 
			// listGrants
			// 
			this.listGrants.Location = new System.Drawing.Point(8, 72);
			this.listGrants.Name = "listGrants";
			this.listGrants.Size = new System.Drawing.Size(704, 512);
			this.listGrants.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listGrants.TabIndex = 7;
			this.listGrants.View = System.Windows.Forms.View.Details;
			// 
			// btnAddRemove
			// 
			this.btnAddRemove.Location = new System.Drawing.Point(504, 24);
			this.btnAddRemove.Name = "btnAddRemove";
			this.btnAddRemove.Size = new System.Drawing.Size(208, 32);
			this.btnAddRemove.TabIndex = 8;
			this.btnAddRemove.Text = "Add/Remove";
			this.btnAddRemove.Click += new System.EventHandler(this.btnAddRemove_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnSave);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 603);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(720, 48);
			this.panel2.TabIndex = 15;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(328, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 40);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(216, 8);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 40);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// FormGrants
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(720, 651);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.btnAddRemove);
			this.Controls.Add(this.listGrants);
			this.Controls.Add(this.cmbGrantType);
			this.Controls.Add(this.label1);
			this.Name = "FormGrants";
			this.Text = "Grants";
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnAddRemove_Click(object sender, System.EventArgs e)
		{
			XMLGrant oGrant=null;
			try
			{
				// GetGrant reports a missing type by throwing GrantNotFound. The catch then builds
				// a new enabled grant of the selected type, which joins the set only if the dialog
				// returns selected roles.
				oGrant=xmlGrants.GetGrant(cmbGrantType.Text);
			}
			catch(ElraVan.WorkflowEngine.DataModel.Exception.GrantNotFound)
			{
				oGrant=new XMLGrant();
				oGrant.Type=cmbGrantType.Text;
				oGrant.Enabled="YES";
			}

			Participants frmParticipants=new Participants(xmlRoles,oGrant.XMLRoles);
			frmParticipants.ShowDialog(this);

			if(frmParticipants.XMLRoles!=null)
			{
				xmlRoles=frmParticipants.XMLRoles;
			}
			if(frmParticipants.XMLRolesSelected!=null)
			{
				XMLGrant xmlGrant=null;

				oGrant.XMLRoles=frmParticipants.XMLRolesSelected;

				bool bNotFound=true;
				// The loop does not stop at the first match, so every grant with this type is
				// replaced by the edited one.
				for(int i=0;i<xmlGrants.Count;i++)
				{
					xmlGrant=(XMLGrant)xmlGrants[i];
					if(xmlGrant.Type==oGrant.Type)
					{
						xmlGrants[i]=oGrant;
						bNotFound=false;
					}   
				}
		
				if(bNotFound)
				{
					xmlGrants.Add(oGrant);
				}

				this.FillListGrants();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Nulling the copy makes the XMLGrants property return null, so the caller can tell
			// Cancel from Save.
			this.xmlGrants=null;
			this.Close();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Save only closes the form; the edited copy stays in xmlGrants for the caller to
			// read.
			this.Close();
		}

		private void cmbGrantType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Add/Remove is disabled for ALL because btnAddRemove_Click looks up and creates
			// grants by the combo text.
			if(cmbGrantType.Text=="ALL")
			{
				btnAddRemove.Enabled=false;
			}
			else 
				btnAddRemove.Enabled=true;
		}
	}
}
