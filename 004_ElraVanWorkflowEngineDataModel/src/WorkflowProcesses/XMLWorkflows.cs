/*
 * Holds a list of Workflow elements under a Workflows element. Parse empties the set through
 * RemoveAll and adds one XMLWorkflow for each direct child named Workflow, skipping any other
 * child. GetXMLNode writes the items back in index order.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowProcesses
{
	public class XMLWorkflows : XMLObjectSet
	{
		#region constant(s)
		public const string MAIN_NODE = "Workflows";

		#endregion
		
		#region constructor(s)
		public XMLWorkflows ()
		{
			Init();
		}
		
		public XMLWorkflows (XmlNode nodeList)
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
					case XMLWorkflow.MAIN_NODE:
						// Each XMLWorkflow parses its own node, including nested collections.
						this.Add ( new XMLWorkflow (currNode) );
						break;
				}
			}
		}

		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			// Index order from 0 to Count-1; an empty set yields a bare Workflows element.
			for (int i = 0; i < this.Count; i++)
				currNode.AddNode ( this[i].GetXMLNode () );
			
			return currNode;
		}

		#endregion
	}
}
