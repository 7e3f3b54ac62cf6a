/*
 * Holds the DataTypes list as a set of XMLDataType entries. Parse builds one per matching child in
 * document order, and GetXMLNode writes them back in index order.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowDataTypes
{
	public class XMLDataTypes : XMLObjectSet
	{
		#region constant(s)
		public const string MAIN_NODE = "DataTypes";

		#endregion
		
		#region constructor(s)
		public XMLDataTypes ()
		{
			Init();
		}
		
		public XMLDataTypes (XmlNode nodeList)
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
					// The XMLDataType constructor parses the child. Children with other names,
					// including text nodes, are dropped.
					case XMLDataType.MAIN_NODE:
						this.Add ( new XMLDataType (currNode) );
						break;
				}
			}
		}

		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			// Output order follows the set's indices, which match parse order unless the set was
			// changed afterwards.
			for (int i = 0; i < this.Count; i++)
				currNode.AddNode ( this[i].GetXMLNode () );
			
			return currNode;
		}

		#endregion
	}
}
