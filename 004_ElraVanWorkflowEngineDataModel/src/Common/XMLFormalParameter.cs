/*
 * Maps one named parameter to and from a Parameter XML element and back. The Name, Type and
 * Mandatory settings are held as attributes, and Value and Bind as child elements. Parse resets
 * every field through Init, reads the attributes, then reads the children. It reads the attributes
 * first because Value is read differently depending on Type. GetXMLNode writes the same shape
 * back, so a parsed parameter can be written out again unchanged.
 */
using System;
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.Common
{
	public class XMLFormalParameter : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Parameter";

		private const string NAME_ATTRIBUTE = "Name";
		private const string TYPE_ATTRIBUTE = "Type";
		private const string MANDATORY_ATTRIBUTE = "Mandatory";

		private const string VALUE_NODE = "Value";
		private const string BIND_NODE = "Bind";

		private const string MANDATORY_YES = "YES";
		private const string MANDATORY_NO = "NO";

		public const string XML_TYPE = "XML";
		public const string STRING_TYPE = "STRING";
		#endregion

		private string sName = null;
		private string sType = null;		
		private string sValue = null;		

		private bool bMandatory = false;
		private string sBind = null;

		#region constructor(s)
		public XMLFormalParameter ()
		{
			Init();
		}
		
		/// <summary>
		/// Parse calls Init itself, so a parameter built from a node needs no separate reset.
		/// </summary>
		public XMLFormalParameter (XmlNode node)
		{
			Parse (node);
		}
		/// <summary>
		/// Init is not called here, so Bind stays null rather than empty until it is set.
		/// </summary>
		public XMLFormalParameter (string _Name, string _Value, string _Type) 
		{
			Name = _Name;
			Value = _Value;
			Type = _Type;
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
		
		public string Value
		{
			set {sValue = value;}
			get {return sValue;}
		}

		public string Bind
		{
			set {sBind = value;}
			get {return sBind;}
		}

		public bool Mandatory
		{
			set {bMandatory = value;}
			get {return bMandatory;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sName = string.Empty;
			sValue = string.Empty;
			sType = string.Empty; 
			sBind = string.Empty;
			bMandatory = false;
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// Resetting first means an attribute or child that is missing from the node leaves its
			// field empty or false. Without it, the field would keep a value from an earlier
			// Parse.
			Init();

			XmlNode currNode = null;

			for (int i = 0; i < node2Parse.Attributes.Count; i++)
			{
				currNode = node2Parse.Attributes.Item(i);
				// Attribute names are matched exactly and case-sensitively. Unknown attributes are
				// ignored.
				switch (currNode.Name)
				{
					case NAME_ATTRIBUTE:
						sName = currNode.InnerText;
						break;
					case TYPE_ATTRIBUTE:
						sType = currNode.InnerText;
						break;
					// Only the exact text YES sets Mandatory. Any other value, lowercase yes
					// included, leaves it false.
					case MANDATORY_ATTRIBUTE:
						if (currNode.InnerText == MANDATORY_YES)
							bMandatory = true;
						break;
				}  
			}
			// This loop has to follow the attribute loop so that sType is already known when Value
			// is read. If several Value or Bind children are present, the last one wins.
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					case VALUE_NODE:
						// With Type XML the markup inside Value is kept. For example,
						// <Value><a/></Value> gives "<a/>" here, while any other Type keeps only
						// the text content.
						if (sType == XML_TYPE)
							sValue = currNode.InnerXml;
						else
							sValue = currNode.InnerText;
						break;
					case BIND_NODE:
						sBind = currNode.InnerText;
						break;
				}
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
            XMLNode currNode = new XMLNode(XMLFormalParameter.MAIN_NODE);
			
			currNode.AddAttribute ( new XMLAttribute (NAME_ATTRIBUTE, sName ));

			// Mandatory is always written as YES or NO, so it survives a Parse round trip.
			currNode.AddAttribute ( new XMLAttribute (MANDATORY_ATTRIBUTE, (bMandatory ? MANDATORY_YES : MANDATORY_NO )));

			currNode.AddAttribute ( new XMLAttribute (TYPE_ATTRIBUTE, sType ));
			currNode.AddNode ( new XMLNode (BIND_NODE, sBind ) );
			// Value is written from sValue as-is, so the XML-typed markup is passed on without
			// being handled separately.
			currNode.AddNode ( new XMLNode (VALUE_NODE, sValue ) );
						
			return currNode;
		}
		
		#endregion
	}
}
