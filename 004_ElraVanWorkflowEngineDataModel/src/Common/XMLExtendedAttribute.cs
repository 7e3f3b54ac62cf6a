/*
 * Holds one extended attribute as a Name and Value pair, mapped to and from an ExtendedAttribute
 * element whose two XML attributes carry them. Parse resets both to empty before reading, so an
 * attribute missing from the element comes back empty instead of keeping an earlier value.
 * GetXMLNode always writes both attributes.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.Common
{
	public class XMLExtendedAttribute : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "ExtendedAttribute";

		private const string NAME_ATTRIBUTE = "Name";
		private const string VALUE_ATTRIBUTE = "Value";
		#endregion

		#region private variable(s)
		private string sName = null;
		private string sValue = null;
		#endregion

		#region constructor(s)
		public XMLExtendedAttribute ()
		{
			Init();
		}
		
		public XMLExtendedAttribute (XmlNode node)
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

		public string Value
		{
			set {sValue = value;}
			get {return sValue;}
		}
		#endregion

		#region public method(s)
		/// <summary>
		/// Empty strings rather than null, so a new object writes empty Name and Value attributes.
		/// </summary>
		public override void Init ()
		{			
			sName = string.Empty;
			sValue = string.Empty;
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			Init();
			
			XmlNode currNode = null;

			// Only the element's XML attributes are read. Child elements and other attribute names
			// are ignored.
			for (int i = 0; i < node2Parse.Attributes.Count; i++)
			{
				currNode = node2Parse.Attributes.Item(i);
				switch (currNode.Name)
				{
					case NAME_ATTRIBUTE:
						sName = currNode.InnerText;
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
			
			currNode.AddAttribute ( new XMLAttribute (NAME_ATTRIBUTE, sName ));
			currNode.AddAttribute ( new XMLAttribute (VALUE_ATTRIBUTE, sValue ));
						
			return currNode;
		}
		#endregion
	}
}
