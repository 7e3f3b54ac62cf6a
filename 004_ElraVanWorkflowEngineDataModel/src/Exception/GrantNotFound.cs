namespace ElraVan.WorkflowEngine.DataModel.Exception
{
	/// <summary>
	/// Thrown by a lookup when no grant has the given Type.
	/// </summary>
	public class GrantNotFound : System.Exception
	{
		#region constructor(s)
		public GrantNotFound (string sType) : base ("No grant " + sType)
		{
		}
		#endregion
	}
}
