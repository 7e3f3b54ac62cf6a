/*
 * Holds a list of Service elements under a Services element. Parse empties the set and adds one
 * XMLService for each direct child named Service, skipping any other child. GetXMLNode writes the
 * items back in index order.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowServices
{
	public class XMLServices : XMLObjectSet
	{
		#region constant(s)
		public const string MAIN_NODE = "Services";

		#endregion
		
		#region constructor(s)
		public XMLServices ()
		{
			Init();
		}
		
		public XMLServices (XmlNode nodeList)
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
					case XMLService.MAIN_NODE:
						// Each XMLService parses its own node, including its ExtendedAttributes.
						this.Add ( new XMLService (currNode) );
						break;
				}
			}
		}

		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			// An empty set yields a bare Services element.
			for (int i = 0; i < this.Count; i++)
				currNode.AddNode ( this[i].GetXMLNode () );
			
			return currNode;
		}

		#endregion
	}
}
