/*
 * Holds one attribute element of workflow-relevant data: Name, Type and Direction attributes and a
 * Value child. Parse resets all four to "" through Init, reads the attributes, then takes the
 * Value child as markup when it contains an element and as text otherwise. GetXMLNode always
 * writes all three attributes and a Value child. The class shares its name with
 * bOSdotNET.XML.XMLAttribute, which GetXMLNode uses to write the plain XML attributes.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData
{
	public class XMLAttribute : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Attribute";

		private const string NAME_ATTRIBUTE = "Name";
		private const string TYPE_ATTRIBUTE = "Type";
		private const string DIRECTION_ATTRIBUTE = "Direction";

		private const string VALUE_NODE = "Value";
		#endregion

		#region private variable(s)
		private string sName = null;
		private string sType = null;
		private string sDirection = null;
		private string sValue = null;
		#endregion

		#region constructor(s)
		public XMLAttribute ()
		{
			Init();
		}
		
		public XMLAttribute (XmlNode node)
		{
			Parse (node);
		}
		#endregion

		#region public property/ies
		public string Name
		{
			set {sName = value;}
			get {return sName;}
		}

		public string Type
		{
			set {sType = value;}
			get {return sType;}
		}

		public string Direction
		{
			set {sDirection = value;}
			get {return sDirection;}
		}

		public string Value
		{
			set {sValue = value;}
			get {return sValue;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sName = string.Empty;
			sType = string.Empty;
			sDirection = string.Empty;
			sValue = string.Empty;
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// Init first, so a reused object drops earlier values; anything absent stays "".
			Init();
			
			XmlNode currNode = null;

			// Attributes other than Name, Type and Direction are ignored.
			for (int i = 0; i < node2Parse.Attributes.Count; i++)
			{
				currNode = node2Parse.Attributes.Item(i);
				switch (currNode.Name)
				{
					case NAME_ATTRIBUTE:
						sName = currNode.InnerText;
						break;
					case TYPE_ATTRIBUTE:
						sType = currNode.InnerText;
						break;
					case DIRECTION_ATTRIBUTE:
						sDirection = currNode.InnerText;
						break;
				}  
			}
			// Only direct children are read; when several Value children appear, the last one
			// wins.
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					// For example, <Value><x a="1"/></Value> gives "<x a=\"1\"/>", while
					// <Value>12</Value> gives "12".
					case VALUE_NODE:
						// Markup is kept as markup, any other value as text, as XMLNode writes them.
						if (currNode.SelectSingleNode ("*") != null)
							sValue = currNode.InnerXml;
						else
							sValue = currNode.InnerText;
						break;
				}
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			// Qualified in full because, inside this namespace, the short name XMLAttribute
			// resolves to this class and not to the library's attribute.
			currNode.AddAttribute ( new bOSdotNET.XML.XMLAttribute (NAME_ATTRIBUTE, sName ));
			currNode.AddAttribute ( new bOSdotNET.XML.XMLAttribute (TYPE_ATTRIBUTE, sType ));
			currNode.AddAttribute ( new bOSdotNET.XML.XMLAttribute (DIRECTION_ATTRIBUTE, sDirection ));

			// Value is always written as a child, as "" when unset.
			currNode.AddNode ( new XMLNode (VALUE_NODE, sValue ) );
						
			return currNode;
		}
		#endregion
	}
}
