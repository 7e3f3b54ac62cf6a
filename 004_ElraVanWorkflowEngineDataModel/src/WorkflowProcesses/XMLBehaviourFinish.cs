/*
 * Holds a Finish element's Mode attribute and the text of its Report child, and converts between
 * them and the XML tree. Parse resets both fields through Init before reading. GetXMLNode always
 * writes the Mode attribute and a Report child, even when they are empty.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowProcesses
{
	public class XMLBehaviourFinish : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Finish";

		private const string MODE_ATTRIBUTE = "Mode";

		private const string REPORT_NODE = "Report";
		#endregion

		#region private variable(s)
		private string sMode = null;
		private string sReport = null;
		#endregion

		#region constructor(s)
		public XMLBehaviourFinish ()
		{
			Init();
		}
		
		public XMLBehaviourFinish (XmlNode node)
		{
			Parse (node);
		}
		#endregion

		#region public property/ies
		public string Mode
		{
			set {sMode = value;}
			get {return sMode;}
		}

		public string Report
		{
			set {sReport = value;}
			get {return sReport;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sMode = string.Empty;
			sReport = string.Empty;
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// Init comes first so a reused object drops values from an earlier parse; a Finish
			// without Mode or Report leaves that field "".
			Init();
			
			XmlNode currNode = null;

			for (int i = 0; i < node2Parse.Attributes.Count; i++)
			{
				currNode = node2Parse.Attributes.Item(i);
				switch (currNode.Name)
				{
					case MODE_ATTRIBUTE:
						sMode = currNode.InnerText;
						break;
				}  
			}
			// Only direct children are read. When several Report children appear, the last one
			// wins, and children with other names are skipped.
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					case REPORT_NODE:
						sReport = currNode.InnerText;
						break;
				}
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			currNode.AddAttribute ( new XMLAttribute (MODE_ATTRIBUTE, sMode ));

			currNode.AddNode ( new XMLNode (REPORT_NODE, sReport ) );
						
			return currNode;
		}
		#endregion
	}
}
