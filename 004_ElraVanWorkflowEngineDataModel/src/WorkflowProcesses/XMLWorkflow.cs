/*
 * Holds a Workflow element: Name, ProcessId and Status attributes, a Description child, and three
 * nested collections (Attributes, Activities, Transitions). Parse calls Init, which resets the
 * scalars and creates new empty collections. It then reads the attributes and hands each matching
 * child to its collection's Parse. GetXMLNode writes the three attributes, then Description and
 * each collection's node, in that fixed order, even when they are empty. The collection properties
 * must hold objects when GetXMLNode runs, because it calls GetXMLNode on each one.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;
using ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowProcesses
{
	public class XMLWorkflow : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Workflow";

		private const string NAME_ATTRIBUTE = "Name";
		private const string PROCESSID_ATTRIBUTE = "ProcessId";
		private const string STATUS_ATTRIBUTE = "Status";

		private const string DESCRIPTION_NODE = "Description";
		#endregion

		#region private variable(s)
		private string sName = null;
		private long lProcessId = 0;
		private string sStatus = null;
		private string sDescription = null;
		private XMLAttributes vAttributes = null;
		private XMLActivities vActivities = null;
		private XMLTransitions vTransitions = null;
		#endregion

		#region constructor(s)
		public XMLWorkflow ()
		{
			Init();
		}
		
		public XMLWorkflow (XmlNode node)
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

		public long ProcessId
		{
			set {lProcessId = value;}
			get {return lProcessId;}
		}

		public string Status
		{
			set {sStatus = value;}
			get {return sStatus;}
		}

		public string Description
		{
			set {sDescription = value;}
			get {return sDescription;}
		}

		public XMLAttributes XMLAttributes
		{
			set {vAttributes = value;}
			get {return vAttributes;}
		}

		public XMLActivities XMLActivities
		{
			set {vActivities = value;}
			get {return vActivities;}
		}

		public XMLTransitions XMLTransitions
		{
			set {vTransitions = value;}
			get {return vTransitions;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sName = string.Empty;
			lProcessId = 0;
			sStatus = string.Empty;
			sDescription = string.Empty;
			// Init creates new collection objects rather than emptying the old ones. Collections
			// handed out earlier through the properties keep their contents after a re-parse.
			vAttributes = new XMLAttributes ();
			vActivities = new XMLActivities ();
			vTransitions = new XMLTransitions ();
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
					case NAME_ATTRIBUTE:
						sName = currNode.InnerText;
						break;
					case PROCESSID_ATTRIBUTE:
						// long.Parse throws FormatException on an empty or non-numeric ProcessId
						// and OverflowException past the long range. For example, "42" gives 42,
						// and an absent attribute leaves 0.
						lProcessId = long.Parse (currNode.InnerText);
						break;
					case STATUS_ATTRIBUTE:
						sStatus = currNode.InnerText;
						break;
				}  
			}
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					case DESCRIPTION_NODE:
						sDescription = currNode.InnerText;
						break;
					// A second Attributes child is parsed into the same collection, and
					// XMLAttributes.Parse starts with RemoveAll, so only the last Attributes child
					// survives.
					case XMLAttributes.MAIN_NODE:
						vAttributes.Parse (currNode);
						break;
					case XMLActivities.MAIN_NODE:
						vActivities.Parse (currNode);
						break;
					case XMLTransitions.MAIN_NODE:
						vTransitions.Parse (currNode);
						break;
				}
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			// Written in full because WorkflowRelevantData, imported here, also defines an
			// XMLAttribute, which would make the short name ambiguous.
			currNode.AddAttribute ( new bOSdotNET.XML.XMLAttribute (NAME_ATTRIBUTE, sName ));
			// An unset ProcessId is written as "0", which parses back to 0.
			currNode.AddAttribute ( new bOSdotNET.XML.XMLAttribute (PROCESSID_ATTRIBUTE, lProcessId.ToString () ));
			currNode.AddAttribute ( new bOSdotNET.XML.XMLAttribute (STATUS_ATTRIBUTE, sStatus ));

			currNode.AddNode ( new XMLNode (DESCRIPTION_NODE, sDescription ) );
			currNode.AddNode ( vAttributes.GetXMLNode () );
			currNode.AddNode ( vActivities.GetXMLNode () );
			currNode.AddNode ( vTransitions.GetXMLNode () );
						
			return currNode;
		}
		#endregion
	}
}
