using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace Scenario.TEST
{
	/// <summary>
	/// Test helper: reads a screen's private controls and calls its private handlers. The modal
	/// dialogs a handler opens are handed, in order, to the given actions by a timer that ticks
	/// inside the dialog's own loop; an unexpected dialog is closed and fails the test.
	/// </summary>
	public class UI
	{
		private const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static T Get<T>(object oTarget, string sField)
		{
			return (T) oTarget.GetType().GetField(sField, ANY).GetValue(oTarget);
		}

		public static void Click(object oTarget, string sHandler, params Action<Form>[] vDialogs)
		{
			Queue<Action<Form>> vPending = new Queue<Action<Form>>(vDialogs);
			List<Form> vSeen = new List<Form>();
			int iUnexpected = 0;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach(Form form in Application.OpenForms)
				{
					if(!form.Modal || !form.Visible || vSeen.Contains(form)) continue;
					vSeen.Add(form);
					if(vPending.Count > 0) vPending.Dequeue()(form);
					else { iUnexpected++; form.Close(); }
					return;
				}
			};
			timer.Start();
			try { oTarget.GetType().GetMethod(sHandler, ANY).Invoke(oTarget, new object[] {null, EventArgs.Empty}); }
			finally { timer.Dispose(); }
			Assert.AreEqual(0, vPending.Count + iUnexpected, sHandler + ": dialogs not as expected");
		}
	}
}
