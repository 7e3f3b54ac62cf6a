/*
 * A list of Grant entries read from and written to a Grants element, child by child in order.
 * GetGrant finds a grant by Type and throws GrantNotFound on a miss instead of returning null.
 * Callers must therefore either know a grant of that type exists or catch the exception.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;
using ElraVan.WorkflowEngine.DataModel.Exception;

namespace ElraVan.WorkflowEngine.DataModel.Common
{
	public class XMLGrants : XMLObjectSet
	{
		#region constant(s)
		public const string MAIN_NODE = "Grants";

		#endregion
		
		#region constructor(s)
		public XMLGrants ()
		{
			Init();
		}
		
		public XMLGrants (XmlNode nodeList)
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
					case XMLGrant.MAIN_NODE:
						this.Add ( new XMLGrant (currNode) );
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
		/// The first grant of the type; GrantNotFound when there is none.
		/// </summary>
		public XMLGrant GetGrant (string sType)
		{
			// Exact, case-sensitive match on Type; with several grants of one type, the first in
			// list order is returned.
			foreach (XMLGrant xmlGrant in this)
				if (xmlGrant.Type == sType)
					return xmlGrant;

			throw new GrantNotFound (sType);
		}

		#endregion
	}
}
