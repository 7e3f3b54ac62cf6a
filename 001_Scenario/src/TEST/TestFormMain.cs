using System.Windows.Forms;
using NUnit.Framework;
using ElraVan.Tools.UI.Controls.Workflow;
using Scenario.Modeler;

namespace Scenario.TEST
{
	[TestFixture]
	public class TestFormMain
	{
		/// <summary>
		/// The main window opens (under Xvfb) with a menu item per screen and both lists in its
		/// tabs.
		/// </summary>
		[Test]
		public void Opens()
		{
			FormMain frmMain = new FormMain();
			frmMain.Show();

			string sItems = "";
			foreach (ToolStripItem item in frmMain.MainMenuStrip.Items)
				sItems += item.Text + "|";
			Assert.AreEqual("Start Process|Applications|Activity|XSD Inference|XSLT Check|", sItems);

			TabControl tabLists = (TabControl) frmMain.Controls["tabLists"];
			Assert.IsInstanceOf<WorkflowList>(tabLists.TabPages[0].Controls[0]);
			Assert.IsInstanceOf<ActivityList>(tabLists.TabPages[1].Controls[0]);
			frmMain.Close();
		}
	}
}
