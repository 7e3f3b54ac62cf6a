/*
 * Maps a Result element to an object holding one formal-parameter set, and back. Parse resets the
 * set and then fills it from any child whose name matches XMLFormalParameters.MAIN_NODE.
 * GetXMLNode nests that set's node under a new Result node.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;
using ElraVan.WorkflowEngine.DataModel.Common;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData
{
	public class XMLApplicationFunctionResult : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Result";
		#endregion

		#region private variable(s)
		private XMLFormalParameters vParameters = null;
		#endregion

		#region constructor(s)
		public XMLApplicationFunctionResult ()
		{
			Init();
		}
		
		public XMLApplicationFunctionResult (XmlNode node)
		{
			Parse (node);
		}
		#endregion

		#region public property/ies
		public XMLFormalParameters XMLFormalParameters
		{
			set {vParameters = value;}
			get {return vParameters;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			vParameters = new XMLFormalParameters ();
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// Resetting first means an element with no matching child ends up with a fresh, empty
			// parameter set.
			Init();
			
			XmlNode currNode = null;

			// Children with any other name, including text and comments, are skipped.
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					case XMLFormalParameters.MAIN_NODE:
						vParameters.Parse (currNode);
						break;
				}
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			

			// The parameter node is always written, so an empty set still produces its element.
			currNode.AddNode ( vParameters.GetXMLNode () );
						
			return currNode;
		}
		#endregion
	}
}
