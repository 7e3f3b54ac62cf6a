/*
 * Holds the Roles list as a set of XMLRole entries. Parse builds one per Role child in document
 * order, and GetXMLNode writes them back in index order.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData
{
	public class XMLRoles : XMLObjectSet
	{
		#region constant(s)
		public const string MAIN_NODE = "Roles";

		#endregion
		
		#region constructor(s)
		public XMLRoles ()
		{
			Init();
		}
		
		public XMLRoles (XmlNode nodeList)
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
					case XMLRole.MAIN_NODE:
						// Each Role child, including its nested Users, is parsed by the XMLRole
						// constructor before it is added.
						this.Add ( new XMLRole (currNode) );
						break;
				}
			}
		}

		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			// A role with an empty user set still writes its empty Users element.
			for (int i = 0; i < this.Count; i++)
				currNode.AddNode ( this[i].GetXMLNode () );
			
			return currNode;
		}

		#endregion
	}
}
