/*
 * Drives the modeler's screens end to end. Each test builds or looks up engine data and shows a
 * form. It sets the form's private controls through UI.Get and fires its private handlers through
 * UI.Click, which answers each modal dialog a handler opens with the next queued lambda.
 * NewInstance and Instance go through the engine's Process calls, so a test that creates an
 * instance and reads it back sees what the engine stored, not the form's copy. Host gives user
 * controls a shown parent form before their handlers run.
 */
using System.Windows.Forms;
using NUnit.Framework;
using ElraVan.WAPI;
using ElraVan.Tools.UI.Controls.Workflow;
using ElraVan.WorkflowEngine.DataModel.Common;
using ElraVan.WorkflowEngine.DataModel.WorkflowProcesses;
using ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData;
using ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData;
using ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData;
using Scenario.Forms.Workflow;
using Scenario.Modeler;

namespace Scenario.TEST
{
	/// <summary>
	/// The modeler's screens (under Xvfb) against the engine stand-in and its sample scenario
	/// (WF_SCENARIODB), driven through their own handlers.
	/// </summary>
	[TestFixture]
	public class TestForms
	{
		/// <summary>
		/// Creates one instance of the StartEnd template. lProcessId starts at 0 and is the only
		/// result read; the response is not inspected.
		/// </summary>
		private static long NewInstance()
		{
			Response response = new Response();
			long lProcessId = 0;
			Process.CreateProcessInstance("StartEnd", ref lProcessId, ref response);
			return lProcessId;
		}

		/// <summary>
		/// Reads the instance back from the engine and parses its XML, so assertions see the stored
		/// status and attributes rather than anything held by a form.
		/// </summary>
		private static XMLWorkflow Instance(long lProcessId)
		{
			Response response = new Response();
			XMLWorkflow xmlWorkflow = new XMLWorkflow();
			xmlWorkflow.Parse(Process.GetProcessInstance(ref response, lProcessId));
			return xmlWorkflow;
		}

		/// <summary>
		/// Docks the control in a new form and shows it, so the control and its children exist on
		/// screen before handlers run. Callers keep the returned form open for the rest of the
		/// test.
		/// </summary>
		private static Form Host(Control control)
		{
			Form form = new Form();
			control.Dock = DockStyle.Fill;
			form.Controls.Add(control);
			form.Show();
			return form;
		}

		/// <summary>
		/// Creating a StartEnd instance fills txtProcessID. The first attribute row is then edited
		/// through its double-click dialog, and Ok's dialog is just closed. The engine must then
		/// report the instance RUNNING with the edited Customer value.
		/// </summary>
		[Test]
		public void StartProcess()
		{
			FormStartProcess frm = new FormStartProcess();
			frm.Show();
			UI.Get<ComboBox>(frm, "ddlProcessTemplate").SelectedItem = "StartEnd";
			// No lambda is queued here, so UI.Click fails the test if creating the process opens
			// any dialog.
			UI.Click(frm, "btnCreateProcess_Click");
			long lProcessId = long.Parse(UI.Get<TextBox>(frm, "txtProcessID").Text);

			UI.Get<ListView>(frm, "listAttributes").Items[0].Selected = true;
			// The lambda runs inside the edit dialog's modal loop. It types the value there and
			// calls that dialog's own save handler.
			UI.Click(frm, "listAttributes_DoubleClick", f => {
				UI.Get<TextBox>(f, "txtValue").Text = "Initech";
				UI.Click(f, "btnSave_Click");
			});
			// Ok opens exactly one dialog, which is only closed. Without this action UI.Click
			// would close it itself and fail the call as unexpected.
			UI.Click(frm, "btnOk_Click", f => f.Close());

			XMLWorkflow xmlWorkflow = Instance(lProcessId);
			Assert.AreEqual("RUNNING", xmlWorkflow.Status);
			Assert.AreEqual("Initech", xmlWorkflow.XMLAttributes.Get("Customer").Value);
		}

		/// <summary>
		/// The roles come from the engine. Checking the second role in the add/remove dialog must
		/// add an EXECUTION grant holding Managers, and Cancel must leave the grants the form was
		/// handed untouched.
		/// </summary>
		[Test]
		public void Grants()
		{
			Response response = new Response();
			XMLRoles xmlRoles = new XMLRoles();
			xmlRoles.Parse(Role.GetRoles(ref response));
			XMLGrants xmlGrants = new XMLGrants();
			FormGrants frm = new FormGrants(xmlGrants, ref xmlRoles);
			frm.Show();
			UI.Get<ComboBox>(frm, "cmbGrantType").SelectedItem = "EXECUTION";
			UI.Click(frm, "btnAddRemove_Click", f => {
				UI.Get<CheckedListBox>(f, "listRoles").SetItemChecked(1, true);
				UI.Click(f, "btnSave_Click");
			});

			XMLGrant xmlGrant = frm.XMLGrants.GetGrant("EXECUTION");
			Assert.AreEqual("Managers", ((XMLRole) xmlGrant.XMLRoles[0]).Key);
			Assert.AreEqual(1, UI.Get<ListView>(frm, "listGrants").Items.Count);
			UI.Click(frm, "btnCancel_Click");
			// The grant added while editing never reaches the caller's xmlGrants, which still
			// counts 0 after Cancel.
			Assert.IsNull(frm.XMLGrants);
			Assert.AreEqual(0, xmlGrants.Count);
		}

		/// <summary>
		/// Kept is in the protected set, so removing every selected row must drop only Free. The
		/// removal handler opens one dialog, which is just closed.
		/// </summary>
		[Test]
		public void Attributes()
		{
			XMLAttributes xmlAttributes = new XMLAttributes();
			xmlAttributes.Parse("<Attributes><Attribute Name=\"Kept\"/><Attribute Name=\"Free\"/></Attributes>");
			XMLAttributes xmlProtected = new XMLAttributes();
			xmlProtected.Parse("<Attributes><Attribute Name=\"Kept\"/></Attributes>");
			FormAttributes frm = new FormAttributes(ref xmlAttributes, xmlProtected);
			frm.Show();
			ListView list = UI.Get<ListView>(frm, "listAttributes");
			foreach(ListViewItem item in list.Items) item.Selected = true;
			UI.Click(frm, "removeToolStripMenuItem_Click", f => f.Close());
			UI.Click(frm, "btnSave_Click");

			// xmlAttributes is passed by ref, so this reads whatever the form left in that
			// variable after Save.
			Assert.AreEqual(1, xmlAttributes.Count);
			Assert.AreEqual("Kept", ((XMLAttribute) xmlAttributes[0]).Name);
		}

		/// <summary>
		/// Save with no function picked must show the "Select a function" message. The test then
		/// picks Mailer's second function, Send, and binds its first output parameter to Outcome
		/// through the binding dialog. Save must store Send with that bind.
		/// </summary>
		[Test]
		public void ApplicationFunction()
		{
			FormApplications frm = new FormApplications();
			XMLAttributes xmlAttributes = new XMLAttributes();
			xmlAttributes.Parse("<Attributes><Attribute Name=\"Outcome\"/></Attributes>");
			frm.XMLAttributes = xmlAttributes;
			frm.Show();
			string sMessage = null;
			UI.Click(frm, "btnSave_Click", f => { sMessage = UI.Get<string>(f, "msgbox_text"); f.Close(); });
			Assert.AreEqual("Select a function", sMessage);

			// Another application drops the parameters shown; a single click shows the clicked
			// function's own (Mailer's functions, sorted: Notify, Send).
			ComboBox cmbApplications = UI.Get<ComboBox>(frm, "cmbApplications");
			ListView listFunctions = UI.Get<ListView>(frm, "listFunctions");
			ListView listParametersIn = UI.Get<ListView>(frm, "listParametersIn");
			cmbApplications.SelectedItem = "Mailer";
			listFunctions.Items[0].Selected = true;
			UI.Click(frm, "listFunctions_ItemActivate");
			cmbApplications.SelectedItem = "Editor";
			Assert.AreEqual(0, listParametersIn.Items.Count);
			cmbApplications.SelectedItem = "Mailer";
			listFunctions.Items[0].Selected = true;
			UI.Click(frm, "listFunctions_ItemActivate");
			// Selecting the second row without firing ItemActivate must already show Send's
			// inputs, the first of which is To.
			listFunctions.Items[1].Selected = true;
			Assert.AreEqual("To", listParametersIn.Items[0].Text);
			UI.Get<ListView>(frm, "listParametersOut").Items[0].Selected = true;
			// The binding dialog lists the form's attributes. Outcome is the only one, so index 0
			// picks it, and the dialog's Save hands it back.
			UI.Click(frm, "listParametersOut_ItemActivate", f => {
				UI.Get<ListBox>(f, "listAttributes").SelectedIndex = 0;
				UI.Click(f, "listAttributes_DoubleClick");
				UI.Click(f, "btnSave_Click");
			});
			UI.Click(frm, "btnSave_Click");

			Assert.AreEqual("Send", frm.xmlApplicationFunction.Name);
			XMLFormalParameter xmlParameter = (XMLFormalParameter) frm.xmlApplicationFunction.XMLApplicationFunctionResult.XMLFormalParameters[0];
			Assert.AreEqual("Outcome", xmlParameter.Bind);

			// Opened on a stored Send, shown as ShowDialog shows it (handle created, pending events
			// run): the rows keep the stored value and bind, and Save gives them back.
			XMLApplicationFunction xmlStored = new XMLApplicationFunction();
			xmlStored.Parse("<Function Name=\"Send\"><Application>Mailer</Application><Parameters><Parameter Name=\"To\"><Value>orders@example.com</Value></Parameter></Parameters>"
				+ "<Result><Parameters><Parameter Name=\"Sent\"><Bind>Reviewer</Bind></Parameter></Parameters></Result></Function>");
			frm = new FormApplications(xmlStored);
			frm.Show();
			System.Windows.Forms.Application.DoEvents();
			// SubItems[3] is the fourth column. It holds the stored input value, and for an output
			// the bind wrapped in brackets.
			Assert.AreEqual("orders@example.com", UI.Get<ListView>(frm, "listParametersIn").Items[0].SubItems[3].Text);
			Assert.AreEqual("[Reviewer]", UI.Get<ListView>(frm, "listParametersOut").Items[0].SubItems[3].Text);
			UI.Click(frm, "btnSave_Click");
			Assert.AreEqual("orders@example.com", ((XMLFormalParameter) frm.xmlApplicationFunction.XMLFormalParameters[0]).Value);
			xmlParameter = (XMLFormalParameter) frm.xmlApplicationFunction.XMLApplicationFunctionResult.XMLFormalParameters[0];
			// The brackets exist only in the list; the bind is written back as plain Reviewer.
			Assert.AreEqual("Reviewer", xmlParameter.Bind);
		}

		/// <summary>
		/// A THROWER named Order must be saved with ReferenceActivity Catcher_Order, so the form
		/// derives the reference from the name. The start mode comes from the Manual radio button
		/// and the finish report from the text box. Execution, which the test never touches, must
		/// still be saved as AUTOMATIC and IMPLEMENTATION.
		/// </summary>
		[Test]
		public void ActivitySave()
		{
			XMLActivity xmlActivity = new XMLActivity();
			xmlActivity.Name = "Order";
			xmlActivity.Type = "THROWER";
			FormActivity frm = new FormActivity();
			frm.XMLActivity = xmlActivity;
			// BindObject is called after XMLActivity is set, so the controls start from this
			// activity before the test changes two of them.
			frm.BindObject();
			frm.Show();
			UI.Get<RadioButton>(frm, "rdManualStart").Checked = true;
			UI.Get<TextBox>(frm, "txtReportFinish").Text = "Done";
			UI.Click(frm, "btnSave_Click");

			Assert.AreEqual("THROWER", xmlActivity.Type);
			Assert.AreEqual("Catcher_Order", xmlActivity.ReferenceActivity);
			Assert.AreEqual("MANUAL", xmlActivity.XMLBehaviour.XMLBehaviourStart.Mode);
			Assert.AreEqual("AUTOMATIC", xmlActivity.XMLBehaviour.XMLBehaviourExecution.Mode);
			Assert.AreEqual("IMPLEMENTATION", xmlActivity.XMLBehaviour.XMLBehaviourExecution.Type);
			Assert.AreEqual("Done", xmlActivity.XMLBehaviour.XMLBehaviourFinish.Report);
		}

		/// <summary>
		/// The process list must end with the instance just created, both when listing all
		/// processes and when one process is looked up by name. An id with no process must be
		/// reported and leave the list empty. The activity list, filtered on one user and the
		/// second type, must show the instance's Start activity with each value in its column and
		/// nothing for the other user.
		/// </summary>
		[Test]
		public void Lists()
		{
			long lProcessId = NewInstance();
			WorkflowList workflowList = new WorkflowList();
			Host(workflowList);
			UI.Click(workflowList, "btnLoad_Click");
			ListView lwProcesses = UI.Get<ListView>(workflowList, "lwProcesses");
			// Assumes the newest instance is the last row after loading.
			Assert.AreEqual(lProcessId.ToString(), lwProcesses.Items[lwProcesses.Items.Count - 1].Text);
			// Mono's message box keeps its text in msgbox_text.
			string sMessage = null;
			System.Action<Form> readMessage = f => { sMessage = UI.Get<string>(f, "msgbox_text"); f.Close(); };
			UI.Click(workflowList, "mnuDetails_Click", readMessage);
			Assert.AreEqual("Select a process", sMessage);
			// One process: the <Id> placeholder is no id, so the name is looked up; an unknown id
			// is reported and lists nothing.
			UI.Get<RadioButton>(workflowList, "optOneProcess").Checked = true;
			UI.Get<TextBox>(workflowList, "txtProcessName").Text = "StartEnd";
			UI.Click(workflowList, "btnLoad_Click");
			Assert.AreEqual(lProcessId.ToString(), lwProcesses.Items[lwProcesses.Items.Count - 1].Text);
			// A numeric id replaces the placeholder, so the load goes by id; 999999 is taken as an
			// id that no instance has.
			UI.Get<TextBox>(workflowList, "txtID").Text = "999999";
			// The failed load shows one message, read by readMessage, and must also clear the rows
			// left by the previous load.
			UI.Click(workflowList, "btnLoad_Click", readMessage);
			StringAssert.StartsWith("Impossible to retrieve Process.", sMessage);
			Assert.AreEqual(0, lwProcesses.Items.Count);

			ActivityList activityList = new ActivityList();
			Host(activityList);
			UI.Get<ComboBox>(activityList, "cmbUsers").SelectedItem = "alice";
			// Index 1 is the second type entry; the row expected below carries Type=API.
			UI.Get<ComboBox>(activityList, "cmbType").SelectedIndex = 1;
			UI.Click(activityList, "btnLoad_Click");
			// Each value under its header.
			ListView lstActivities = UI.Get<ListView>(activityList, "lstActivities");
			string sRows = "";
			// Builds one string of all rows. Each row starts with "|" and is written as
			// header=value pairs over the first seven columns, so the Contains check below matches
			// a whole row starting at its first column.
			foreach(ListViewItem item in lstActivities.Items)
				for(int i = 0; i < 7; i++)
					sRows += (i == 0 ? "|" : " ") + lstActivities.Columns[i].Text + "=" + item.SubItems[i].Text;
			StringAssert.Contains("|ProcessId=" + lProcessId + " Name=Start Data= Owner=alice Status=CREATED Result= Type=API", sRows);
			// The other user's activities must be filtered out.
			StringAssert.DoesNotContain("bob", sRows);
			UI.Click(activityList, "mnuDetails_Click", readMessage);
			Assert.AreEqual("Select an activity", sMessage);
		}

		/// <summary>
		/// Restarting the second activity of a fresh instance must put "[0] " in the answer label
		/// and leave the instance RUNNING in the engine.
		/// </summary>
		[Test]
		public void Restart()
		{
			long lProcessId = NewInstance();
			ProcessInstanceManager frm = new ProcessInstanceManager();
			// LoadProcess fills the activity list before Show, so row 1 exists when it is
			// selected.
			frm.LoadProcess(lProcessId);
			frm.Show();
			UI.Get<ListView>(frm, "lstActivities").Items[1].Selected = true;
			UI.Click(frm, "btnRestart_Click");

			Assert.AreEqual("[0] ", UI.Get<Label>(frm, "lblAnswer").Text);
			Assert.AreEqual("RUNNING", Instance(lProcessId).Status);
		}
	}
}
