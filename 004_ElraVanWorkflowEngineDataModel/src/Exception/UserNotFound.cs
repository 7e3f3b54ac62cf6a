namespace ElraVan.WorkflowEngine.DataModel.Exception
{
	/// <summary>
	/// Thrown by a lookup when no user has the given Key.
	/// </summary>
	public class UserNotFound : System.Exception
	{
		#region constructor(s)
		public UserNotFound (string sKey) : base ("No user " + sKey)
		{
		}
		#endregion
	}
}
