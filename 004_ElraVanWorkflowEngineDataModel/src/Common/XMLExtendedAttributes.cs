/*
 * A list of ExtendedAttribute entries under an ExtendedAttributes element. Parse clears the list
 * and then adds one item per child with that element name, skipping any other child. GetXMLNode
 * writes the items back in list order, and Get finds an item by Name, returning null on a miss.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.Common
{
	public class XMLExtendedAttributes : XMLObjectSet
	{
		#region constant(s)
		public const string MAIN_NODE = "ExtendedAttributes";

		#endregion
		
		#region constructor(s)
		public XMLExtendedAttributes ()
		{
			Init();
		}
		
		public XMLExtendedAttributes (XmlNode nodeList)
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
					case XMLExtendedAttribute.MAIN_NODE:
						this.Add ( new XMLExtendedAttribute (currNode) );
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

		/// <summary>
		/// The first extended attribute of that name, or null.
		/// </summary>
		public XMLExtendedAttribute Get (string sName)
		{
			// Scans in list order, so among duplicate names the earlier entry wins. The ==
			// comparison is exact and case-sensitive.
			foreach (XMLExtendedAttribute xmlExtendedAttribute in this)
				if (xmlExtendedAttribute.Name == sName)
					return xmlExtendedAttribute;

			return null;
		}

		#endregion
	}
}
