namespace ElraVan.WorkflowEngine.DataModel.Exception
{
	/// <summary>
	/// Thrown by a lookup when no attribute has the given Name.
	/// </summary>
	public class AttributeNotFound : System.Exception
	{
		#region constructor(s)
		public AttributeNotFound (string sName) : base ("No attribute " + sName)
		{
		}
		#endregion
	}
}
