/*
 * Checks the data model classes on small XML samples. A full workflow must parse and print back to
 * exactly the same text, and transitions fill in defaults. The log keeps a status history, reports
 * sort both ways on two fields, and a formal parameter's value depends on its Type. Named lookups
 * throw their own NotFound exceptions. Texts joins the report texts in current list order, so each
 * sort is checked as one string.
 */
using NUnit.Framework;
using ElraVan.WorkflowEngine.DataModel.Common;
using ElraVan.WorkflowEngine.DataModel.Exception;
using ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData;
using ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData;
using ElraVan.WorkflowEngine.DataModel.WorkflowProcesses;
using ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData;

namespace ElraVan.WorkflowEngine.DataModel.TEST
{
	[TestFixture]
	public class TestDataModel
	{
		#region constant(s)
		/// <summary>
		/// Written as GetXML writes it, so reading and writing back must give the same text.
		/// </summary>
		private const string PROCESS =
			"<Workflow Name=\"Order\" ProcessId=\"7\" Status=\"RUNNING\"><Description>Orders</Description>" +
			"<Attributes><Attribute Name=\"Customer\" Type=\"STRING\" Direction=\"IN\"><Value>ACME &amp; Co</Value></Attribute>" +
			"<Attribute Name=\"Doc\" Type=\"XML\" Direction=\"INOUT\"><Value><Order Id=\"1\" /></Value></Attribute></Attributes>" +
			"<Activities><Activity ProcessId=\"7\" Name=\"Check\" Type=\"CONDITION\" CatchType=\"\" ReferenceActivity=\"\">" +
			"<Description>Check it</Description>" +
			"<Log Owner=\"anna\" Result=\"OK\" Status=\"COMPLETED\" Date=\"2024-01-02\"><Status Date=\"2024-01-01\" Status=\"RUNNING\" /></Log>" +
			"<Behaviour><Start Mode=\"AUTOMATIC\" OnlyOne=\"YES\"><Report>s</Report></Start>" +
			"<Execution Type=\"IMPLEMENTATION\" Mode=\"MANUAL\"><Report>e</Report><Script Type=\"LOOP_EXPRESSION\" DataType=\"Number\">LoopCounter &lt; 3</Script></Execution>" +
			"<Finish Mode=\"AUTOMATIC\"><Report>f</Report></Finish></Behaviour>" +
			"<Attributes><Attribute Name=\"LoopCounter\" Type=\"Number\" Direction=\"INOUT\"><Value>0</Value></Attribute></Attributes>" +
			"<Grants><Grant Type=\"EXECUTE\" Enabled=\"YES\"><Users><User Key=\"anna\" /></Users><Roles><Role Key=\"clerks\"><Users /></Role></Roles></Grant></Grants>" +
			"</Activity></Activities>" +
			"<Transitions><Transition From=\"Check\" To=\"End\"><Result>OK</Result><ReExec>NO</ReExec><Operator>Equal</Operator></Transition></Transitions>" +
			"</Workflow>";
		#endregion

		[Test]
		public void ProcessRoundTrip ()
		{
			XMLWorkflow xmlWorkflow = new XMLWorkflow ();
			xmlWorkflow.Parse (PROCESS);

			XMLActivity xmlActivity = (XMLActivity) xmlWorkflow.XMLActivities[0];
			Assert.AreEqual (7, xmlWorkflow.ProcessId);
			// An XML-typed attribute keeps its Value child as markup, not as plain text.
			Assert.AreEqual ("<Order Id=\"1\" />", xmlWorkflow.XMLAttributes.Get ("Doc").Value);
			// The escaped &lt; comes back unescaped in the script's value; GetXML must escape it
			// again for the round trip to hold.
			Assert.AreEqual ("LoopCounter < 3", xmlActivity.XMLBehaviour.XMLBehaviourExecution.XMLScript.Value);
			// The log's entries are its nested Status elements; the Log element's own Status
			// attribute stays on the log itself.
			Assert.AreEqual ("RUNNING", ((XMLStatus) xmlActivity.XMLLog[0]).Status);
			Assert.AreEqual ("clerks", ((XMLRole) xmlActivity.XMLGrants.GetGrant ("EXECUTE").XMLRoles[0]).Key);
			// Any change to attribute order, spacing or empty defaults in GetXML breaks this exact
			// match.
			Assert.AreEqual (PROCESS, xmlWorkflow.GetXML ());
		}

		[Test]
		public void TransitionDefaults ()
		{
			XMLTransition xmlTransition = new XMLTransition ();
			// Only Result is given, so ReExec and Operator must take their YES and Always
			// defaults.
			xmlTransition.Parse ("<Transition From=\"A\" To=\"B\"><Result>OK</Result></Transition>");
			Assert.AreEqual ("OK", xmlTransition.Result);
			Assert.AreEqual (XMLTransition.YES_REEXEC, xmlTransition.ReExec);
			Assert.AreEqual (XMLTransition.ALWAYS_OPERATOR, xmlTransition.Operator);

			xmlTransition.ReExec = XMLTransition.NO_REEXEC;
			xmlTransition.Operator = XMLTransition.EQUAL_OPERATOR;
			// Set2Default resets Result to [None] and ReExec and Operator to their defaults, but
			// keeps From and To.
			xmlTransition.Set2Default ();
			Assert.AreEqual ("[None]|YES|Always|A|B", string.Join ("|", xmlTransition.Result, xmlTransition.ReExec,
				xmlTransition.Operator, xmlTransition.From, xmlTransition.To));
		}

		[Test]
		public void LogAddStatusKeepsHistory ()
		{
			XMLLog xmlLog = new XMLLog ();
			// Each AddStatus moves the current status into the history. The first call stores the
			// initial empty status, and the second stores CREATED, so the history ends with those
			// two entries in that order while the log holds RUNNING.
			xmlLog.AddStatus ("2024-01-01", XMLLog.CREATED_STATUS);
			xmlLog.AddStatus ("2024-01-02", XMLLog.RUNNING_STATUS);

			Assert.AreEqual ("RUNNING 2024-01-02", xmlLog.Status + " " + xmlLog.Date);
			Assert.AreEqual (2, xmlLog.Count);
			Assert.AreEqual ("", ((XMLStatus) xmlLog[0]).Status);
			Assert.AreEqual ("CREATED 2024-01-01", ((XMLStatus) xmlLog[1]).Status + " " + ((XMLStatus) xmlLog[1]).Date);
		}

		[Test]
		public void ReportsSort ()
		{
			XMLReports xmlReports = new XMLReports ();
			xmlReports.Parse ("<Reports><Report Date=\"2024-03\">b</Report><Report Date=\"2024-01\">c</Report><Report Date=\"2024-02\">a</Report></Reports>");

			// The reports' dates put the texts in the order c, a, b, so ascending gives cab and
			// descending bac; by text the orders are abc and cba.
			xmlReports.Sort (XMLReports.SortFields.Date, true);
			Assert.AreEqual ("cab", Texts (xmlReports));
			xmlReports.Sort (XMLReports.SortFields.Date, false);
			Assert.AreEqual ("bac", Texts (xmlReports));
			xmlReports.Sort (XMLReports.SortFields.Text, true);
			Assert.AreEqual ("abc", Texts (xmlReports));
			xmlReports.Sort (XMLReports.SortFields.Text, false);
			Assert.AreEqual ("cba", Texts (xmlReports));
		}

		[Test]
		public void FormalParameterValue ()
		{
			XMLFormalParameter xmlXML = new XMLFormalParameter ();
			// For Type XML the Value child's markup is kept whole; for STRING only its inner text,
			// x, is kept.
			xmlXML.Parse ("<Parameter Type=\"XML\"><Value><a>x</a></Value></Parameter>");
			Assert.AreEqual ("<a>x</a>", xmlXML.Value);

			XMLFormalParameter xmlString = new XMLFormalParameter ();
			xmlString.Parse ("<Parameter Type=\"STRING\"><Value><a>x</a></Value></Parameter>");
			Assert.AreEqual ("x", xmlString.Value);
		}

		[Test]
		public void LookupsThrowNotFound ()
		{
			XMLGrants xmlGrants = new XMLGrants ();
			xmlGrants.Parse ("<Grants><Grant Type=\"EXECUTE\" /></Grants>");
			XMLUsers xmlUsers = new XMLUsers ();
			xmlUsers.Parse ("<Users><User Key=\"anna\" /></Users>");
			XMLAttributes xmlAttributes = new XMLAttributes ();
			xmlAttributes.Parse ("<Attributes><Attribute Name=\"Doc\" /></Attributes>");
			XMLApplications xmlApplications = new XMLApplications ();
			xmlApplications.Parse ("<Applications><Application Name=\"Mail\" /></Applications>");

			// Each collection throws its own exception type for a missing key.
			// XMLExtendedAttributes.Get, by contrast, returns null.
			Assert.Throws<GrantNotFound> (() => xmlGrants.GetGrant ("VIEW"));
			Assert.Throws<UserNotFound> (() => xmlUsers.GetUser ("bob"));
			Assert.Throws<AttributeNotFound> (() => xmlAttributes.Get ("Customer"));
			Assert.Throws<ApplicationNotFound> (() => xmlApplications.Get ("Editor"));
		}

		/// <summary>
		/// Concatenates the report texts in current list order; each text is a single letter, so
		/// the result reads directly as the order.
		/// </summary>
		private static string Texts (XMLReports xmlReports)
		{
			string sTexts = string.Empty;
			foreach (XMLReport xmlReport in xmlReports)
				sTexts += xmlReport.Text;
			return sTexts;
		}
	}
}
