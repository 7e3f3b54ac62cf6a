/*
 * Calls the WAPI's static functions directly against the engine library and its sample scenario,
 * and checks what they return. Grants builds a single EXECUTION grant from raw XML fragments, so
 * each CheckGrant case varies only its enabled flag, users or roles. RunAllApplications and Log
 * reach the file system. The first points WF_HOME at a temporary folder holding a shell script and
 * waits for the file that script writes. The second reads the trace log from the scenario
 * directory.
 */
using System;
using System.IO;
using System.Threading;
using NUnit.Framework;
using ElraVan.WorkflowEngine.DataModel.Common;

namespace ElraVan.WAPI.TEST
{
	/// <summary>
	/// Part 002's public calls against the engine stand-in (libWAPI.so) on the sample scenario that
	/// WF_SCENARIODB names.
	/// </summary>
	[TestFixture]
	public class TestWAPI
	{
		/// <summary>
		/// sUsers and sRoles are pasted in as inner XML, so callers pass User or Role elements, or
		/// an empty string for none.
		/// </summary>
		private static XMLGrants Grants(string sEnabled, string sUsers, string sRoles)
		{
			XMLGrants xmlGrants = new XMLGrants();
			xmlGrants.Parse(string.Format("<Grants><Grant Type=\"EXECUTION\" Enabled=\"{0}\"><Users>{1}</Users><Roles>{2}</Roles></Grant></Grants>", sEnabled, sUsers, sRoles));
			return xmlGrants;
		}

		[Test]
		public void CheckGrant()
		{
			Assert.IsTrue(Role.CheckGrant(Grants("YES", "<User Key=\"alice\"/>", ""), "alice", "EXECUTION"));

			// the Managers role of the scenario holds bob only
			XMLGrants xmlByRole = Grants("YES", "", "<Role Key=\"Managers\"/>");
			Assert.IsTrue(Role.CheckGrant(xmlByRole, "bob", "EXECUTION"));
			Assert.IsFalse(Role.CheckGrant(xmlByRole, "alice", "EXECUTION"));

			// A grant with Enabled NO denies access even to a user it lists.
			Assert.IsFalse(Role.CheckGrant(Grants("NO", "<User Key=\"alice\"/>", ""), "alice", "EXECUTION"));
		}

		[Test]
		public void GetService()
		{
			Response response = new Response();
			Assert.AreEqual("Mail", Service.GetService("alice", "Mail", ref response).Name);
			// Archive exists, but its Context is not General
			Assert.IsNull(Service.GetService("alice", "Archive", ref response));
		}

		[Test]
		public void GetDataTypeValues()
		{
			Response response = new Response();
			StringAssert.Contains("<DataType Key=\"Priority\"", DataTypes.GetDataTypes(ref response));
			// Priority has two values. An unknown value or an unknown type throws
			// DataTypeException instead of returning null.
			Assert.AreEqual(2, DataTypes.GetValues("Priority").Count);
			Assert.AreEqual("High", DataTypes.GetValue("Priority", "H"));
			Assert.Throws<DataTypeException>(delegate { DataTypes.GetValue("Priority", "X"); });
			Assert.Throws<DataTypeException>(delegate { DataTypes.GetValues("Missing"); });
		}

		[Test]
		public void RunAllApplications()
		{
			// Only EDITOR (Type EXECUTABLE) gets a program: starting MAILER.EXE, which is missing, would throw.
			string sHome = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			string sOldHome = Environment.GetEnvironmentVariable("WF_HOME");
			string sRan = Path.Combine(sHome, "bin", "EDITOR.ran");
			Directory.CreateDirectory(Path.Combine(sHome, "bin"));
			File.WriteAllText(Path.Combine(sHome, "bin", "EDITOR.EXE"), "#!/bin/sh\ntouch EDITOR.ran\n");
			// The script must be executable before the engine starts it, so chmod is waited for.
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(sHome, "bin", "EDITOR.EXE")).WaitForExit();

			Response response = new Response();
			Environment.SetEnvironmentVariable("WF_HOME", sHome);
			try {
				Application.RunAllApplications(ref response);
			} finally {
				// WF_HOME is restored even if the run throws, so later tests see the original
				// home.
				Environment.SetEnvironmentVariable("WF_HOME", sOldHome);
			}
			// The started program is not waited for. This polls up to 50 times at 100 ms, five
			// seconds in all, for its marker file.
			for (int i = 0; i < 50 && !File.Exists(sRan); i++)
				Thread.Sleep(100);
			Assert.IsTrue(File.Exists(sRan));
			Directory.Delete(sHome, true);
		}

		[Test]
		public void Log()
		{
			Response response = new Response();
			Logger.Log(Logger.Level.WARNING, "disk nearly full");
			// Expects the level, a space, the message and a newline somewhere in trace.log.
			StringAssert.Contains("WARNING disk nearly full\n", File.ReadAllText(Path.Combine(Session.GetScenarioDBDirectory(ref response), "trace.log")));
		}

		[Test]
		public void Startup()
		{
			Response response = new Response();
			// Startup runs before InitSession; the session response must then carry EXECUTED.
			new Session().Startup();
			Session.InitSession(ref response);
			Assert.AreEqual((int) Response.CODE.EXECUTED, response.iCode);
		}
	}
}
