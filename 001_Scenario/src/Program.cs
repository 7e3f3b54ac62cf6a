using System;
using System.Windows.Forms;

namespace Scenario.Modeler
{
	/// <summary>
	/// Starts the modeler on its main window.
	/// </summary>
	public class Program
	{
		#region public method(s)
		[STAThread]
		public static void Main()
		{
			Application.Run(new FormMain());
		}
		#endregion
	}
}
