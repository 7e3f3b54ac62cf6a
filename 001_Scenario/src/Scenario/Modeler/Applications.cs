/*
 * Shows a read-only table of the registered applications. When the form loads, it asks the
 * workflow API for the applications as one string and parses that string into application records.
 * It then adds one row per record, showing name, type and library file. The Close button only
 * closes the form.
 */
namespace Scenario.Modeler
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for Applications.
	/// </summary>
	public class Applications : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ListView listApplications;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnModify;
		private System.Windows.Forms.Button btnDelete;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Default constructor
		/// </summary>
		public Applications()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if (components != null) {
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
			this.listApplications = new System.Windows.Forms.ListView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnModify = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listApplications
			// 
			this.listApplications.Location = new System.Drawing.Point(8, 16);
			this.listApplications.Name = "listApplications";
			this.listApplications.Size = new System.Drawing.Size(1032, 624);
			this.listApplications.TabIndex = 0;
			this.listApplications.View = System.Windows.Forms.View.Details;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Controls.Add(this.btnModify);
			this.panel1.Controls.Add(this.btnAdd);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 651);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1048, 64);
			this.panel1.TabIndex = 1;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(648, 16);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(144, 32);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(0, 0);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.TabIndex = 0;
			// 
			// btnModify
			// 
			this.btnModify.Location = new System.Drawing.Point(400, 16);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(168, 32);
			this.btnModify.TabIndex = 1;
			this.btnModify.Text = "Modify";
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(136, 16);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(152, 32);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "Add";
			// 
			// Applications
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(1048, 715);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.listApplications);
			this.Name = "Applications";
			this.Text = "Applications";
			this.Load += new System.EventHandler(this.Applications_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void Applications_Load(object sender, System.EventArgs e)
		{	
			// ListView.Clear removes the columns as well as the items, so the three columns added
			// below are never doubled when the load code runs again.
			listApplications.Clear();
			// The Name column takes the width left after the two 200-pixel columns: with the
			// designer width of 1032 it is 1032 - 400 = 632 pixels.
			listApplications.Columns.Add("Name", listApplications.Width - 400, HorizontalAlignment.Left);
			listApplications.Columns.Add("Type"   , 200, HorizontalAlignment.Left);
			listApplications.Columns.Add("Library", 200, HorizontalAlignment.Left);

			ElraVan.WAPI.Response vResponse = new ElraVan.WAPI.Response();
			// The response is passed by ref, and its iCode reports whether the call ran; rows are
			// added only when it equals EXECUTED.
			string sApplications = ElraVan.WAPI.Application.GetApplications(ref vResponse);

			ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplications xmlApplications = new ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplications();
			xmlApplications.Parse(sApplications);

			// When the call did not run, no row is added and no message is shown, so the list
			// keeps only its headers.
			if ( vResponse.iCode == (int) ElraVan.WAPI.Response.CODE.EXECUTED ) {
				for ( int i = 0; i < xmlApplications.Count; i++ ) {
					ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplication xmlApplication = (ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplication) xmlApplications[i];
					// The subitems must follow the column order added above: Name, Type, Library.
					ListViewItem item = new ListViewItem(new string[] {xmlApplication.Name, 
						xmlApplication.Type, 
						xmlApplication.LibraryFile});

					listApplications.Items.Add(item);					
				}
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
