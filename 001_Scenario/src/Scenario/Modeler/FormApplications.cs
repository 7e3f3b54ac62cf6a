/*
 * Lets the user pick a registered application and one of its functions, and shows that function's
 * input and output formal parameters. The value or bind of each parameter is edited through an
 * AssignParameter dialog. The default constructor opens a session, fetches and parses the
 * applications, and fills the combo with their names. Choosing an application fills the function
 * list, and selecting a function fills the two parameter lists. The second constructor preloads a
 * stored function so that its values and binds are shown. On Save the lists are read back into a
 * new function object that the caller picks up from xmlApplicationFunction.
 */
namespace Scenario.Modeler
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for FormApplications.
	///
	/// Legge la DataModel delle Application e visualizza nella combo le possibili function utilizzabili dall'utente
	/// L'associazione funzione/parametri viene passata con la proprieta' xmlApplication.
	/// </summary>
	public class FormApplications : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbApplications;
		private System.Windows.Forms.ListView listFunctions;
		private System.Windows.Forms.ListView listParametersIn;
		private System.Windows.Forms.ListView listParametersOut;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// vApplications holds every registered application, parsed once in the constructor.
		/// applicationSelected is the application last found by FillFunctionsList. vAttributes is
		/// whatever the caller passes through XMLAttributes. functionStored is the function the
		/// caller passed to the constructor, with its values and binds.
		/// </summary>
		private ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplications vApplications = null;
		private ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplication  applicationSelected = null;
		private ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttributes	   vAttributes = null;
		private ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplicationFunction functionStored = null;
	
		/*[ Variabili pubbliche ]*/
		public ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplicationFunction xmlApplicationFunction = null;

		/// <summary>
		/// Costruttore di default
		/// </summary>
		public FormApplications()
		{
			InitializeComponent();
		
			vApplications = new ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplications();
						
			ElraVan.WAPI.Response vResponse = new ElraVan.WAPI.Response();
			
			// A session is opened before any other WAPI call; if it fails, the message is shown
			// and the constructor still goes on to request the applications.
			ElraVan.WAPI.Session.InitSession(ref vResponse);
			if ( vResponse.iCode != (int) ElraVan.WAPI.Response.CODE.EXECUTED ) {
				MessageBox.Show(vResponse.sMsg);
			}

			// The same response object is reused, so the check below reports only the outcome of
			// GetApplications.
			string sApplications = ElraVan.WAPI.Application.GetApplications(ref vResponse);
			
			if ( vResponse.iCode == (int) ElraVan.WAPI.Response.CODE.EXECUTED ) {
				// If the call fails, vApplications stays empty, so the combo stays empty and any
				// later lookup by name in FillFunctionsList ends in its not-found message.
				vApplications.Parse(sApplications);

				for ( int i = 0; i < vApplications.Count; i++ ) {
					ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplication xmlApplication = (ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplication)vApplications[i];
					// The combo is Sorted, so its item order follows the names rather than
					// vApplications; every later lookup goes by name through vApplications.Get.
					cmbApplications.Items.Add(xmlApplication.Name);
				}
			}
			else {
				MessageBox.Show(vResponse.sMsg);
			}
		}

		/// <summary>
		/// Il costruttore del programma chiamante passa la funzione e la lista dei parametri gia' associati
		/// </summary>
		/// <param name="xmlFunction"></param>
		public FormApplications(ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplicationFunction xmlFunction) : this()
		{
			cmbApplications.Text = xmlFunction.Application;
			// The function list is filled directly from the stored application's name; if that
			// name is not in vApplications, a message is shown and the function list stays empty,
			// yet the parameter lists below are still filled from xmlFunction.
			FillFunctionsList(xmlFunction.Application);
			// functionStored is set here so that listFunctions_ItemActivate can swap in this copy
			// whenever the same application and function are selected.
			functionStored = xmlFunction;

			// Selecting the stored function's item fills the parameter lists from xmlFunction, with
			// the values and binds already stored in it. The selection is raised only once the
			// handle is created (at ShowDialog), so they are also filled below.
			for ( int i = 0; i < listFunctions.Items.Count; i++ ) {
				// The match is on the displayed name, because listFunctions is sorted and an
				// item's index need not equal the function's position in the application.
				if ( listFunctions.Items[i].SubItems[0].Text == xmlFunction.Name ) {
					listFunctions.Items[i].Selected = true;
				}
			}

			// The input list shows each parameter's Value, while the output list (bBind true)
			// shows its Bind in brackets.
			FillListWithParameters(listParametersIn, xmlFunction.XMLFormalParameters, false);
			FillListWithParameters(listParametersOut, xmlFunction.XMLApplicationFunctionResult.XMLFormalParameters, true);
		}

		/// <summary>
		/// The property is write-only; the value reaches each AssignParameter dialog through
		/// ShowAttributes when a parameter is activated, so it has to be set before the user edits
		/// a parameter.
		/// </summary>
		public ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttributes XMLAttributes {
			set { vAttributes = value; }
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
			this.listFunctions = new System.Windows.Forms.ListView();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbApplications = new System.Windows.Forms.ComboBox();
			this.listParametersIn = new System.Windows.Forms.ListView();
			this.listParametersOut = new System.Windows.Forms.ListView();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// listFunctions
			// 
			this.listFunctions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listFunctions.Location = new System.Drawing.Point(10, 185);
			this.listFunctions.MultiSelect = false;
			this.listFunctions.Name = "listFunctions";
			this.listFunctions.Size = new System.Drawing.Size(355, 369);
			this.listFunctions.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listFunctions.TabIndex = 2;
			this.listFunctions.View = System.Windows.Forms.View.Details;
			this.listFunctions.ItemActivate += new System.EventHandler(this.listFunctions_ItemActivate);
			this.listFunctions.SelectedIndexChanged += new System.EventHandler(this.listFunctions_ItemActivate);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.cmbApplications);
			this.groupBox1.Location = new System.Drawing.Point(10, 9);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(558, 157);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Applications";
			// 
			// label1
			// 
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(10, 65);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(537, 83);
			this.label1.TabIndex = 2;
			this.label1.Text = "A brief description. Add in Application DataModel";
			// 
			// cmbApplications
			// 
			this.cmbApplications.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbApplications.Location = new System.Drawing.Point(10, 28);
			this.cmbApplications.Name = "cmbApplications";
			this.cmbApplications.Size = new System.Drawing.Size(537, 24);
			this.cmbApplications.Sorted = true;
			this.cmbApplications.TabIndex = 1;
			this.cmbApplications.SelectedIndexChanged += new System.EventHandler(this.cmbApplications_SelectedIndexChanged);
			// 
			// listParametersIn
			// 
			this.listParametersIn.Location = new System.Drawing.Point(376, 185);
			this.listParametersIn.Name = "listParametersIn";
			this.listParametersIn.Size = new System.Drawing.Size(776, 203);
			this.listParametersIn.TabIndex = 6;
			this.listParametersIn.View = System.Windows.Forms.View.Details;
			this.listParametersIn.ItemActivate += new System.EventHandler(this.listParametersIn_ItemActivate);
			// 
			// listParametersOut
			// 
			this.listParametersOut.Location = new System.Drawing.Point(374, 397);
			this.listParametersOut.Name = "listParametersOut";
			this.listParametersOut.Size = new System.Drawing.Size(778, 157);
			this.listParametersOut.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listParametersOut.TabIndex = 7;
			this.listParametersOut.View = System.Windows.Forms.View.Details;
			this.listParametersOut.ItemActivate += new System.EventHandler(this.listParametersOut_ItemActivate);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnSave);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 563);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1160, 56);
			this.panel2.TabIndex = 15;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(432, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 40);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(344, 8);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 40);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(624, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(352, 128);
			this.label2.TabIndex = 16;
			this.label2.Text = "Non è possibile ordinare la lista dei parametri in quanto sarebbero passati con l\'"
				+ "ordine sbagliato alle application di tipo EXE";
			// 
			// FormApplications
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(1160, 619);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.listParametersOut);
			this.Controls.Add(this.listParametersIn);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.listFunctions);
			this.Name = "FormApplications";
			this.Text = "Application";
			this.groupBox1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmbApplications_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FillFunctionsList((string) cmbApplications.SelectedItem);
		}

		private void FillFunctionsList(string sApplicationName)
		{
			// Clear also drops the column, so the single column is added again on every call; the
			// parameter lists lose only their items, which belonged to the previous function's
			// selection.
			listFunctions.Clear();
			listParametersIn.Items.Clear();
			listParametersOut.Items.Clear();

			System.Windows.Forms.ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
			columnHeader1.Text = "Funzioni";
			// The one column is as wide as the list; its header text is never seen, because the
			// designer sets HeaderStyle to None.
			columnHeader1.Width = listFunctions.Width;
			listFunctions.Columns.Add(columnHeader1);

			ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplication xmlApplication = null;

			try {
				// For an unknown name, Get throws ApplicationNotFound; the catch shows a message
				// and returns with an empty function list, and applicationSelected keeps its
				// previous value because the assignment is skipped.
				xmlApplication = vApplications.Get(sApplicationName);
				applicationSelected = xmlApplication;
			}
			catch ( ElraVan.WorkflowEngine.DataModel.Exception.ApplicationNotFound ) {
				MessageBox.Show("Impossible to retrieve Application fatures.");
				return;
			}
			
			// Each row holds only the function name; its parameters are fetched again by that name
			// when the row is selected.
			for ( int i = 0; i < xmlApplication.XMLApplicationFunctions.Count; i++ ) {
				ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplicationFunction xmlFunction = (ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplicationFunction) xmlApplication.XMLApplicationFunctions[i];

				System.Windows.Forms.ListViewItem item1 = new System.Windows.Forms.ListViewItem(new string[] {xmlFunction.Name});
				listFunctions.Items.Add(item1);
			}
		}
		
		private void FillListWithParameters(ListView list, ElraVan.WorkflowEngine.DataModel.Common.XMLFormalParameters vParameters, bool bBind) 
		{
			// Clear removes the columns too, so the four columns are rebuilt on each call. Name
			// and Bind share what is left after 150 pixels for Type and Mandatory: with
			// listParametersIn at 776 pixels, each gets (776 - 150) / 2 = 313.
			list.Clear();
			list.Columns.Add("Name", (list.Width - 150) / 2, HorizontalAlignment.Left);
			list.Columns.Add("Type", 100, HorizontalAlignment.Left);
			list.Columns.Add("Mandatory", 50, HorizontalAlignment.Left);
			list.Columns.Add("Bind", (list.Width - 150) / 2, HorizontalAlignment.Left);
			
			for ( int i = 0; i < vParameters.Count; i++ ) {
				ElraVan.WorkflowEngine.DataModel.Common.XMLFormalParameter xmlParameter = (ElraVan.WorkflowEngine.DataModel.Common.XMLFormalParameter) vParameters[i];
				ListViewItem listViewItem = null;

				// With bBind, the fourth column shows the bind wrapped in brackets, so bind X
				// appears as [X]; Save recognises the leading bracket and strips the first and
				// last characters to recover X. Without bBind, the value is shown as it is.
				if ( bBind ) {
					listViewItem = new ListViewItem(new string[] {xmlParameter.Name, xmlParameter.Type, ((xmlParameter.Mandatory) ? ("YES") : ("NO")), "[" + xmlParameter.Bind + "]"});
				}
				else {
					listViewItem = new ListViewItem(new string[] {xmlParameter.Name, xmlParameter.Type, ((xmlParameter.Mandatory) ? ("YES") : ("NO")), xmlParameter.Value});
				}

				// Rows are added in vParameters order; listParametersIn has no sorting, so that
				// order reaches Save unchanged, while listParametersOut is sorted ascending by
				// name.
				list.Items.Add(listViewItem);
			}

		}

		/// <summary>
		/// This handler is wired to both ItemActivate and SelectedIndexChanged, so the parameter
		/// lists follow every selection change, including the moment between deselecting one item
		/// and selecting another.
		/// </summary>
		private void listFunctions_ItemActivate(object sender, System.EventArgs e)
		{						
			// The parameter lists always belong to the selected function, so they are emptied when
			// none is selected.
			if ( listFunctions.SelectedItems.Count == 0 ) {
				listParametersIn.Items.Clear();
				listParametersOut.Items.Clear();
				return;
			}

			// applicationSelected was set when the function list was filled, and the function is
			// found by its displayed name. The stored function keeps its own values and binds.
			string sFunctionName = listFunctions.SelectedItems[0].SubItems[0].Text;
			ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplicationFunction xmlFunction = applicationSelected.XMLApplicationFunctions.Get(sFunctionName);
			if ( functionStored != null && functionStored.Application == applicationSelected.Name && functionStored.Name == sFunctionName ) {
				// The stored copy replaces the registry entry only when both the application and
				// the function name match it; any reselection refills the lists, replacing text
				// edited in them with the stored or registry values.
				xmlFunction = functionStored;
			}

			FillListWithParameters(listParametersIn, xmlFunction.XMLFormalParameters, false);
			FillListWithParameters(listParametersOut, xmlFunction.XMLApplicationFunctionResult.XMLFormalParameters, true);
		}

		private void listParametersIn_ItemActivate(object sender, System.EventArgs e)
		{
			// The dialog is preloaded from the first selected function and the first selected
			// parameter: the qualified name is application.function, followed by the parameter's
			// name, type and mandatory flag.
			AssignParameter formAssignParameter = new AssignParameter();

			formAssignParameter.lblFunction.Text  = (string)cmbApplications.SelectedItem + "." + listFunctions.SelectedItems[0].SubItems[0].Text;
			formAssignParameter.lblParameter.Text = listParametersIn.SelectedItems[0].SubItems[0].Text;
			formAssignParameter.lblType.Text	  = listParametersIn.SelectedItems[0].SubItems[1].Text;
			formAssignParameter.lblMandatory.Text = listParametersIn.SelectedItems[0].SubItems[2].Text;
			// sAttribute carries the fourth-column text into the dialog and brings the chosen text
			// back out.
			formAssignParameter.sAttribute		  = listParametersIn.SelectedItems[0].SubItems[3].Text;
		
			formAssignParameter.ShowAttributes(vAttributes);

			formAssignParameter.ShowDialog(this);

			// The fourth column is replaced only when the dialog was not cancelled; Save later
			// copies that text into the parameter's Value.
			if ( formAssignParameter.isCancel == false ) {
				listParametersIn.SelectedItems[0].SubItems[3].Text = formAssignParameter.sAttribute;
			}
		}

		private void listParametersOut_ItemActivate(object sender, System.EventArgs e)
		{
			AssignParameter formAssignParameter = new AssignParameter();

			formAssignParameter.lblFunction.Text  = (string)cmbApplications.SelectedItem + "." + listFunctions.SelectedItems[0].SubItems[0].Text;
			formAssignParameter.lblParameter.Text = listParametersOut.SelectedItems[0].SubItems[0].Text;
			formAssignParameter.lblType.Text	  = listParametersOut.SelectedItems[0].SubItems[1].Text;
			formAssignParameter.lblMandatory.Text = listParametersOut.SelectedItems[0].SubItems[2].Text;
			// For outputs, the fourth column holds the bracketed bind, so sAttribute starts with
			// the brackets included.
			formAssignParameter.sAttribute		  = listParametersOut.SelectedItems[0].SubItems[3].Text;
			formAssignParameter.ShowAttributes(vAttributes);

			formAssignParameter.lblFunction.Text  = (string)cmbApplications.SelectedItem + "." + listFunctions.SelectedItems[0].SubItems[0].Text;
			formAssignParameter.lblParameter.Text = listParametersOut.SelectedItems[0].SubItems[0].Text;
			formAssignParameter.lblType.Text	  = listParametersOut.SelectedItems[0].SubItems[1].Text;
			formAssignParameter.lblMandatory.Text = listParametersOut.SelectedItems[0].SubItems[2].Text;

			formAssignParameter.ShowDialog(this);

			if ( formAssignParameter.isCancel == false ) {
				// The returned text is stored as it is; Save treats it as a bind only if it begins
				// with "[".
				listParametersOut.SelectedItems[0].SubItems[3].Text = formAssignParameter.sAttribute;
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Closing here leaves xmlApplicationFunction unchanged.
			Close();	
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			// This builds the result the same way btnSave_Click does, except that the parameter
			// Type is not copied.
			xmlApplicationFunction = new ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplicationFunction();
			xmlApplicationFunction.Name		  = listFunctions.SelectedItems[0].SubItems[0].Text;
			xmlApplicationFunction.Application = cmbApplications.Text;
			//
			// Aggiungo nel descrittore le rispettive liste
			//
			for ( int i = 0; i < listParametersIn.Items.Count; i++ ) {
				ElraVan.WorkflowEngine.DataModel.Common.XMLFormalParameter xmlParameter = new ElraVan.WorkflowEngine.DataModel.Common.XMLFormalParameter();
				xmlParameter.Name	 = listParametersIn.Items[i].SubItems[0].Text;
				xmlParameter.Value	 = listParametersIn.Items[i].SubItems[3].Text;
				
				xmlApplicationFunction.XMLFormalParameters.Add(xmlParameter);
			}
			
			for ( int i = 0; i < listParametersOut.Items.Count; i++ ) {
				ElraVan.WorkflowEngine.DataModel.Common.XMLFormalParameter xmlParameter = new ElraVan.WorkflowEngine.DataModel.Common.XMLFormalParameter();
				xmlParameter.Name	 = listParametersOut.Items[i].SubItems[0].Text;

				string sValue = listParametersOut.Items[i].SubItems[3].Text;
				// Just as in btnSave_Click, a bracketed value also sets Bind to the text between
				// the first and last characters.
				if ( sValue.Substring(0, 1) == "[" ) {
					xmlParameter.Bind = sValue.Substring(1, sValue.Length-2);
				}
				
				xmlParameter.Value = sValue;
				
				xmlApplicationFunction.XMLApplicationFunctionResult.XMLFormalParameters.Add(xmlParameter);
			}
						
			Close();
		}

		/// <summary>
		/// This needs a function selected in listFunctions; without one it asks for one and the
		/// form stays open. The result is left in xmlApplicationFunction for the caller to read
		/// after the form closes. It stays null when the form is closed with Cancel.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if ( listFunctions.SelectedItems.Count == 0 ) {
				MessageBox.Show("Select a function");
				return;
			}
			xmlApplicationFunction = new ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplicationFunction();
			xmlApplicationFunction.Name			= listFunctions.SelectedItems[0].SubItems[0].Text;
			// The application name comes from the combo's text, which is the selected name because
			// the combo is a drop-down list.
			xmlApplicationFunction.Application  = cmbApplications.Text;
			//
			// Aggiungo nel descrittore le rispettive liste
			//
			for ( int i = 0; i < listParametersIn.Items.Count; i++ ) {
				ElraVan.WorkflowEngine.DataModel.Common.XMLFormalParameter xmlParameter = new ElraVan.WorkflowEngine.DataModel.Common.XMLFormalParameter();
				xmlParameter.Name	 = listParametersIn.Items[i].SubItems[0].Text;
				// The input parameter gets the fourth-column text as its Value, including any text
				// set through AssignParameter.
				xmlParameter.Value	 = listParametersIn.Items[i].SubItems[3].Text;
				xmlParameter.Type	 = listParametersIn.Items[i].SubItems[1].Text;
				
				xmlApplicationFunction.XMLFormalParameters.Add(xmlParameter);
			}
			
			for ( int i = 0; i < listParametersOut.Items.Count; i++ ) {
				ElraVan.WorkflowEngine.DataModel.Common.XMLFormalParameter xmlParameter = new ElraVan.WorkflowEngine.DataModel.Common.XMLFormalParameter();
				xmlParameter.Name = listParametersOut.Items[i].SubItems[0].Text;
				xmlParameter.Type = listParametersOut.Items[i].SubItems[1].Text;

				string sValue = listParametersOut.Items[i].SubItems[3].Text;
				if ( sValue.Substring(0, 1) == "[" ) {
					// Text such as [X] gives Bind X; Value below keeps the full text, brackets
					// included, whether or not it was bracketed.
					xmlParameter.Bind = sValue.Substring(1, sValue.Length-2);
				}
				
				xmlParameter.Value = sValue;

				// Output parameters are stored under the function result, the same place
				// FillListWithParameters reads them from.
				xmlApplicationFunction.XMLApplicationFunctionResult.XMLFormalParameters.Add(xmlParameter);
			}
						
			// Closing ends ShowDialog, after which the caller reads xmlApplicationFunction.
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
