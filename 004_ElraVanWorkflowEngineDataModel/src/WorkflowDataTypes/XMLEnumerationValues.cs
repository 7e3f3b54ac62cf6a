/*
 * Holds the EnumerationValues list as a set of XMLDataTypeValue entries. Parse fills it from
 * matching children, GetXMLNode writes them back in order, and GetValue finds an entry by key.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowDataTypes
{
	public class XMLEnumerationValues : XMLObjectSet
	{
		#region constant(s)
		public const string MAIN_NODE = "EnumerationValues";

		#endregion
		
		#region constructor(s)
		public XMLEnumerationValues ()
		{
			Init();
		}
		
		public XMLEnumerationValues (XmlNode nodeList)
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
					// The entries are XMLDataTypeValue objects, matched by their EnumerationValue
					// element name.
					case XMLDataTypeValue.MAIN_NODE:
						this.Add ( new XMLDataTypeValue (currNode) );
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
		/// The value of that key, or null when the key is absent (DataTypes.GetValue in part 002 relies on the null).
		/// </summary>
		public XMLDataTypeValue GetValue (string sKey)
		{
			// Keys are compared case-sensitively. When two entries share a key, the first one in
			// enumeration order is returned, so a later duplicate is never reached.
			foreach (XMLDataTypeValue xmlDataTypeValue in this)
				if (xmlDataTypeValue.Key == sKey)
					return xmlDataTypeValue;

			return null;
		}

		#endregion
	}
}
