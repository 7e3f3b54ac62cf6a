/*
 * Maps one EnumerationValue element, a Key attribute paired with a Value attribute, to an object
 * and back. Its element name is the one XMLEnumerationValues matches its children against. Parse
 * starts from empty strings and overwrites only the attributes it finds.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowDataTypes
{
	public class XMLDataTypeValue : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "EnumerationValue";

		private const string KEY_ATTRIBUTE = "Key";
		private const string VALUE_ATTRIBUTE = "Value";
		#endregion

		#region private variable(s)
		private string sKey = null;
		private string sValue = null;
		#endregion

		#region constructor(s)
		public XMLDataTypeValue ()
		{
			Init();
		}
		
		public XMLDataTypeValue (XmlNode node)
		{
			Parse (node);
		}
		#endregion

		#region public property/ies
		public string Key
		{
			set {sKey = value;}
			get {return sKey;}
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
			sKey = string.Empty;
			sValue = string.Empty;
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// An element without Key or Value keeps the empty string from Init for that field.
			Init();
			
			XmlNode currNode = null;

			// Requires an element node, since Attributes is null for other node kinds; unknown
			// attributes are skipped.
			for (int i = 0; i < node2Parse.Attributes.Count; i++)
			{
				currNode = node2Parse.Attributes.Item(i);
				switch (currNode.Name)
				{
					case KEY_ATTRIBUTE:
						sKey = currNode.InnerText;
						break;
					case VALUE_ATTRIBUTE:
						sValue = currNode.InnerText;
						break;
				}  
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			// Both attributes are always passed to AddAttribute, so an empty Value is written back
			// as an empty attribute.
			currNode.AddAttribute ( new XMLAttribute (KEY_ATTRIBUTE, sKey ));
			currNode.AddAttribute ( new XMLAttribute (VALUE_ATTRIBUTE, sValue ));
						
			return currNode;
		}
		#endregion
	}
}
