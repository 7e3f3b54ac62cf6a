/*
 * Holds a list of Attribute elements under an Attributes element. Parse empties the set and adds
 * one XMLAttribute for each direct child named Attribute. GetXMLNode writes the items in index
 * order, and Get finds an item by its Name.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;
using ElraVan.WorkflowEngine.DataModel.Exception;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData
{
	public class XMLAttributes : XMLObjectSet
	{
		#region constant(s)
		public const string MAIN_NODE = "Attributes";

		#endregion
		
		#region constructor(s)
		public XMLAttributes ()
		{
			Init();
		}
		
		public XMLAttributes (XmlNode nodeList)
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
					case XMLAttribute.MAIN_NODE:
						// Each XMLAttribute parses its own node; children with other names are
						// skipped.
						this.Add ( new XMLAttribute (currNode) );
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
		/// The first attribute of that name; AttributeNotFound when there is none.
		/// </summary>
		public XMLAttribute Get (string sName)
		{
			// This is a linear scan using ordinal, case-sensitive string ==. With duplicate names
			// the first in index order wins. Get("") returns the first attribute whose Name
			// attribute was missing, since Parse leaves such names "".
			foreach (XMLAttribute xmlAttribute in this)
				if (xmlAttribute.Name == sName)
					return xmlAttribute;

			// The exception is reached only after every item has been checked and none matched.
			throw new AttributeNotFound (sName);
		}

		#endregion
	}
}
