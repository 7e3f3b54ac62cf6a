/*
 * Holds a Script element's Type and DataType attributes and its value. Parse clears all three
 * through Init, reads the two attributes and then keeps the content as markup or as text.
 * GetXMLNode writes the value back as the element's content with both attributes.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowProcesses
{
	public class XMLScript : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Script";

		private const string TYPE_ATTRIBUTE = "Type";
		private const string DATATYPE_ATTRIBUTE = "DataType";
		#endregion

		#region private variable(s)
		private string sType = null;
		private string sDataType = null;
		private string sValue = null;
		#endregion

		#region constructor(s)
		public XMLScript ()
		{
			Init();
		}
		
		public XMLScript (XmlNode node)
		{
			Parse (node);
		}
		#endregion

		#region public property/ies
		public string Type
		{
			set {sType = value;}
			get {return sType;}
		}

		public string DataType
		{
			set {sDataType = value;}
			get {return sDataType;}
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
			sType = string.Empty;
			sDataType = string.Empty;
			sValue = string.Empty;
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// Init first, so a reused object keeps no earlier Type, DataType or value; a missing
			// attribute stays "".
			Init();
			
			XmlNode currNode = null;

			// Attributes other than Type and DataType are ignored.
			for (int i = 0; i < node2Parse.Attributes.Count; i++)
			{
				currNode = node2Parse.Attributes.Item(i);
				switch (currNode.Name)
				{
					case TYPE_ATTRIBUTE:
						sType = currNode.InnerText;
						break;
					case DATATYPE_ATTRIBUTE:
						sDataType = currNode.InnerText;
						break;
				}  
			}
			// A value that is markup (an application function, an XSLT) is kept as markup, any
			// other as text, as XMLNode writes them.
			if (node2Parse.SelectSingleNode ("*") != null)
				sValue = node2Parse.InnerXml;
			else
				sValue = node2Parse.InnerText;
		}
	
		/// <summary>
		/// For example, &lt;Script Type="t"&gt;&lt;f/&gt;&lt;/Script&gt; parses to Value
		/// "&lt;f/&gt;", while &lt;Script&gt;a&amp;lt;b&lt;/Script&gt; has no element child and
		/// parses to the decoded text "a&lt;b".
		/// </summary>
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE, sValue);
			
			currNode.AddAttribute ( new XMLAttribute (TYPE_ATTRIBUTE, sType ));
			currNode.AddAttribute ( new XMLAttribute (DATATYPE_ATTRIBUTE, sDataType ));
						
			return currNode;
		}
		#endregion
	}
}
