namespace ElraVan.WorkflowEngine.DataModel.Exception
{
	/// <summary>
	/// Thrown by a lookup when no application has the given Name.
	/// </summary>
	public class ApplicationNotFound : System.Exception
	{
		#region constructor(s)
		public ApplicationNotFound (string sName) : base ("No application " + sName)
		{
		}
		#endregion
	}
}
