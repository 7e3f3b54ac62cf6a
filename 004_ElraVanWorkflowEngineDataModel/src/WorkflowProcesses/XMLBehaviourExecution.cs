/*
 * Maps an Execution element, with Type and Mode attributes plus Report and script children, to an
 * object and back. Parse reads the attributes first and then the children, and leaves empty
 * strings and a new XMLScript for anything absent. GetXMLNode writes both attributes, a Report
 * element and the script node, even when they are empty.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowProcesses
{
	public class XMLBehaviourExecution : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Execution";

		private const string TYPE_ATTRIBUTE = "Type";
		private const string MODE_ATTRIBUTE = "Mode";

		/// <summary>
		/// Report is read from and written to a child element's text, not an attribute, unlike Type
		/// and Mode.
		/// </summary>
		private const string REPORT_NODE = "Report";
		#endregion

		#region private variable(s)
		private string sType = null;
		private string sMode = null;
		private string sReport = null;
		/// <summary>
		/// Created by Init and filled in place by Parse, so it is never null after construction.
		/// </summary>
		private XMLScript xmlScript = null;
		#endregion

		#region constructor(s)
		public XMLBehaviourExecution ()
		{
			Init();
		}
		
		public XMLBehaviourExecution (XmlNode node)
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

		public XMLScript XMLScript
		{
			set {xmlScript = value;}
			get {return xmlScript;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sType = string.Empty;
			sMode = string.Empty;
			sReport = string.Empty;
			xmlScript = new XMLScript ();
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// Resetting first keeps a missing Report as an empty string rather than a value from
			// an earlier parse.
			Init();
			
			XmlNode currNode = null;

			// The node must be an element, since Attributes is null for other node kinds; unknown
			// attributes are ignored.
			for (int i = 0; i < node2Parse.Attributes.Count; i++)
			{
				currNode = node2Parse.Attributes.Item(i);
				switch (currNode.Name)
				{
					case TYPE_ATTRIBUTE:
						sType = currNode.InnerText;
						break;
					case MODE_ATTRIBUTE:
						sMode = currNode.InnerText;
						break;
				}  
			}
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					// InnerText takes all text under Report; if Report appears twice, the later
					// one wins.
					case REPORT_NODE:
						sReport = currNode.InnerText;
						break;
					case XMLScript.MAIN_NODE:
						// A second script child is parsed again into the same xmlScript object.
						xmlScript.Parse (currNode);
						break;
				}
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			// Both attributes are always passed to AddAttribute, including empty ones.
			currNode.AddAttribute ( new XMLAttribute (TYPE_ATTRIBUTE, sType ));
			currNode.AddAttribute ( new XMLAttribute (MODE_ATTRIBUTE, sMode ));

			// Report is added before the script node, so output order does not depend on the order
			// in the source.
			currNode.AddNode ( new XMLNode (REPORT_NODE, sReport ) );
			currNode.AddNode ( xmlScript.GetXMLNode () );
						
			return currNode;
		}
		#endregion
	}
}
