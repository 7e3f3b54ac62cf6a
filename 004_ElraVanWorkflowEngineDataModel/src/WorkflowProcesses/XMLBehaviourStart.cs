/*
 * Holds the start behaviour of a process as a Start XML element, converting it both ways. Mode and
 * OnlyOne are kept as attributes and Report as a child element. All three are plain strings: Parse
 * copies whatever text is present and GetXMLNode writes it back unchanged. Init blanks them before
 * each parse.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowProcesses
{
	public class XMLBehaviourStart : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Start";

		private const string MODE_ATTRIBUTE = "Mode";
		private const string ONLYONE_ATTRIBUTE = "OnlyOne";

		private const string REPORT_NODE = "Report";

		/// <summary>
		/// Public values for Mode and OnlyOne. OnlyOne is a string here, not a flag, so text other
		/// than YES or NO is kept and written out as-is.
		/// </summary>
		public const string AUTOMATIC_MODE = "AUTOMATIC";
		public const string MANUAL_MODE = "MANUAL";
		public const string YES_ONLYONE = "YES";
		public const string NO_ONLYONE = "NO";
		#endregion

		#region private variable(s)
		private string sOnlyOne = null;
		private string sMode = null;

		private string sReport = null;
		#endregion

		#region constructor(s)
		public XMLBehaviourStart ()
		{
			Init();
		}
		
		public XMLBehaviourStart (XmlNode node)
		{
			Parse (node);
		}
		#endregion

		#region public property/ies
		public string OnlyOne
		{
			set {sOnlyOne = value;}
			get {return sOnlyOne;}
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
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sOnlyOne = string.Empty;
			sMode = string.Empty;
			sReport = string.Empty;
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// Resetting first means a missing Mode, OnlyOne or Report comes out as an empty string
			// and not a leftover value.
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
					case ONLYONE_ATTRIBUTE:
						sOnlyOne = currNode.InnerText;
						break;
				}  
			}
			// Only Report children are read, and the last one wins if there are several.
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
			XMLNode currNode = new XMLNode(XMLBehaviourStart.MAIN_NODE);
			
			// The attributes and the Report child are always written, even when they are empty.
			currNode.AddAttribute ( new XMLAttribute (MODE_ATTRIBUTE, sMode ));
			currNode.AddAttribute ( new XMLAttribute (ONLYONE_ATTRIBUTE, sOnlyOne ));

			currNode.AddNode ( new XMLNode (REPORT_NODE, sReport ) );
						
			return currNode;
		}
		
		#endregion
	}
}
