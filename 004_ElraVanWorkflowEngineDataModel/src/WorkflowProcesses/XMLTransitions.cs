/*
 * Holds the list of transitions as a Transitions XML element, converting it both ways. Parse
 * clears the set, then turns each Transition child into an XMLTransition, which applies its own
 * defaults. GetXMLNode writes the entries back in list order.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowProcesses
{
	public class XMLTransitions : XMLObjectSet
	{
		#region constant(s)
		public const string MAIN_NODE = "Transitions";

		#endregion
		
		#region constructor(s)
		public XMLTransitions ()
		{
			Init();
		}
		
		public XMLTransitions (XmlNode nodeList)
		{
			Parse (nodeList);
		}
		#endregion	
		
		#region public method(s)
		public override void Init ()
		{			
			RemoveAll();
		}
		
		public override void Parse (XmlNode nodeList)
		{		
			Init();

			XmlNode currNode = null;			

			for (int i = 0; i < nodeList.ChildNodes.Count; i++)
			{
				currNode = nodeList.ChildNodes [i];
				switch (currNode.Name)
				{
					// Only children named Transition are read, and any other child is skipped.
					case XMLTransition.MAIN_NODE:
						this.Add ( new XMLTransition (currNode) );
						break;
				}
			}
		}

		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			for (int i = 0; i < this.Count; i++)
				currNode.AddNode ( this[i].GetXMLNode () );
			
			return currNode;
		}

		#endregion


	}
}
