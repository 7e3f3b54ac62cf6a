/*
 * Holds a Report element's Date attribute and its text. Parse clears both through Init, reads Date
 * and takes the element's whole text. GetXMLNode writes the text as the node's value and Date as
 * an attribute.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowProcesses
{
	public class XMLReport : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Report";

		private const string DATE_ATTRIBUTE = "Date";
		#endregion

		#region private variable(s)
		private string sDate = null;
		private string sText = null;
		#endregion

		#region constructor(s)
		public XMLReport ()
		{
			Init();
		}
		
		public XMLReport (XmlNode node)
		{
			Parse (node);
		}
		#endregion

		#region public property/ies
		public string Date
		{
			set {sDate = value;}
			get {return sDate;}
		}

		public string Text
		{
			set {sText = value;}
			get {return sText;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sDate = string.Empty;
			sText = string.Empty;
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			Init();
			
			XmlNode currNode = null;

			for (int i = 0; i < node2Parse.Attributes.Count; i++)
			{
				currNode = node2Parse.Attributes.Item(i);
				switch (currNode.Name)
				{
					case DATE_ATTRIBUTE:
						sDate = currNode.InnerText;
						break;
				}  
			}
			// InnerText joins the text of every descendant, so any markup inside a Report is
			// flattened; for example, <Report>a<b>c</b></Report> gives "ac".
			sText = node2Parse.InnerText;
		}
	
		public override XMLNode GetXMLNode ()
		{
			// The text becomes the element's content and Date is always written, even as "".
			XMLNode currNode = new XMLNode(MAIN_NODE, sText);
			
			currNode.AddAttribute ( new XMLAttribute (DATE_ATTRIBUTE, sDate ));
						
			return currNode;
		}
		#endregion
	}
}
