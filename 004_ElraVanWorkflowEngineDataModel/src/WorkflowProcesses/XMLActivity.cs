/*
 * Maps an Activity element to an object and back: five attributes, a Description child, and log,
 * behaviour, attribute and grant sub-objects. Parse resets everything through Init, reads the
 * attributes by name, and then dispatches each recognised child to the sub-object that owns it.
 * GetXMLNode writes every attribute and every child in a fixed order, whether empty or not.
 * GetEmbeddedAttributes gives, for the SUBFLOW and CONDITION control types, the workflow-relevant
 * attributes those activities carry, built through NewAttribute.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;
using ElraVan.WorkflowEngine.DataModel.Common;
using ElraVan.WorkflowEngine.DataModel.WorkflowDataTypes;
using ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowProcesses
{
	public class XMLActivity : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Activity";

		/// <summary>
		/// Attribute names are compared case-sensitively in Parse, so "processid" is not read.
		/// </summary>
		private const string PROCESSID_ATTRIBUTE = "ProcessId";
		private const string NAME_ATTRIBUTE = "Name";
		private const string TYPE_ATTRIBUTE = "Type";
		private const string CATCHTYPE_ATTRIBUTE = "CatchType";
		private const string REFERENCEACTIVITY_ATTRIBUTE = "ReferenceActivity";

		private const string DESCRIPTION_NODE = "Description";

		/// <summary>
		/// These Type values select embedded attributes in GetEmbeddedAttributes; the match is
		/// exact, including case.
		/// </summary>
		public const string SUBFLOW_TYPE = "SUBFLOW";
		public const string CONDITION_TYPE = "CONDITION";

		/// <summary>
		/// Names of the attributes that GetEmbeddedAttributes creates for the control types.
		/// </summary>
		public const string SUBFLOW_PROCESS_ATTRIBUTE = "SubflowProcess";
		public const string SUBFLOW_EXECUTION_ATTRIBUTE = "SubflowExecution";
		public const string LOOP_COUNTER_ATTRIBUTE = "LoopCounter";
		#endregion

		#region private variable(s)
		/// <summary>
		/// Defaults to 0 when the element has no ProcessId attribute.
		/// </summary>
		private long lProcessId = 0;
		private string sName = null;
		private string sType = null;
		private string sCatchType = null;
		private string sReferenceActivity = null;
		private string sDescription = null;
		/// <summary>
		/// The four sub-objects are created by Init and filled in place by Parse, so they are never
		/// null after construction; a later Parse replaces them with new objects.
		/// </summary>
		private XMLLog xmlLog = null;
		private XMLBehaviour xmlBehaviour = null;
		private XMLAttributes vAttributes = null;
		private XMLGrants vGrants = null;
		#endregion

		#region constructor(s)
		public XMLActivity ()
		{
			Init();
		}
		
		public XMLActivity (XmlNode node)
		{
			Parse (node);
		}
		#endregion

		#region public property/ies
		public long ProcessId
		{
			set {lProcessId = value;}
			get {return lProcessId;}
		}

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

		public string CatchType
		{
			set {sCatchType = value;}
			get {return sCatchType;}
		}

		public string ReferenceActivity
		{
			set {sReferenceActivity = value;}
			get {return sReferenceActivity;}
		}

		public string Description
		{
			set {sDescription = value;}
			get {return sDescription;}
		}

		public XMLLog XMLLog
		{
			set {xmlLog = value;}
			get {return xmlLog;}
		}

		public XMLBehaviour XMLBehaviour
		{
			set {xmlBehaviour = value;}
			get {return xmlBehaviour;}
		}

		public XMLAttributes XMLAttributes
		{
			set {vAttributes = value;}
			get {return vAttributes;}
		}

		public XMLGrants XMLGrants
		{
			set {vGrants = value;}
			get {return vGrants;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			lProcessId = 0;
			sName = string.Empty;
			sType = string.Empty;
			sCatchType = string.Empty;
			sReferenceActivity = string.Empty;
			sDescription = string.Empty;
			xmlLog = new XMLLog ();
			xmlBehaviour = new XMLBehaviour ();
			vAttributes = new XMLAttributes ();
			vGrants = new XMLGrants ();
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// Reset first, so absent attributes and children fall back to empty strings, 0 and
			// empty sub-objects.
			Init();
			
			XmlNode currNode = null;

			// node2Parse must be an element, because XmlNode.Attributes is null for other node
			// kinds.
			for (int i = 0; i < node2Parse.Attributes.Count; i++)
			{
				currNode = node2Parse.Attributes.Item(i);
				switch (currNode.Name)
				{
					case PROCESSID_ATTRIBUTE:
						// long.Parse uses the current culture: ProcessId="42" gives 42, while
						// "abc" throws FormatException and "99999999999999999999" throws
						// OverflowException, so Parse stops there.
						lProcessId = long.Parse (currNode.InnerText);
						break;
					case NAME_ATTRIBUTE:
						sName = currNode.InnerText;
						break;
					case TYPE_ATTRIBUTE:
						sType = currNode.InnerText;
						break;
					case CATCHTYPE_ATTRIBUTE:
						sCatchType = currNode.InnerText;
						break;
					case REFERENCEACTIVITY_ATTRIBUTE:
						sReferenceActivity = currNode.InnerText;
						break;
				}  
			}
			// Text and comment children fall through. A repeated Description child overwrites the
			// earlier one, while a repeated sub-object child is parsed again into the same object.
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					case DESCRIPTION_NODE:
						// InnerText joins all text under the Description element, including text
						// inside nested elements.
						sDescription = currNode.InnerText;
						break;
					case XMLLog.MAIN_NODE:
						xmlLog.Parse (currNode);
						break;
					case XMLBehaviour.MAIN_NODE:
						xmlBehaviour.Parse (currNode);
						break;
					case XMLAttributes.MAIN_NODE:
						vAttributes.Parse (currNode);
						break;
					case XMLGrants.MAIN_NODE:
						vGrants.Parse (currNode);
						break;
				}
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			// Qualified because WorkflowRelevantData, also imported, declares its own
			// XMLAttribute, so the bare name would be ambiguous. ToString mirrors the long.Parse
			// in Parse, so 42 is written as "42".
			currNode.AddAttribute ( new bOSdotNET.XML.XMLAttribute (PROCESSID_ATTRIBUTE, lProcessId.ToString () ));
			currNode.AddAttribute ( new bOSdotNET.XML.XMLAttribute (NAME_ATTRIBUTE, sName ));
			currNode.AddAttribute ( new bOSdotNET.XML.XMLAttribute (TYPE_ATTRIBUTE, sType ));
			currNode.AddAttribute ( new bOSdotNET.XML.XMLAttribute (CATCHTYPE_ATTRIBUTE, sCatchType ));
			currNode.AddAttribute ( new bOSdotNET.XML.XMLAttribute (REFERENCEACTIVITY_ATTRIBUTE, sReferenceActivity ));

			// Description is written as a child element with text, not as an attribute, and
			// appears even when empty.
			currNode.AddNode ( new XMLNode (DESCRIPTION_NODE, sDescription ) );
			// Children are written in the order Description, log, behaviour, attributes, grants.
			currNode.AddNode ( xmlLog.GetXMLNode () );
			currNode.AddNode ( xmlBehaviour.GetXMLNode () );
			currNode.AddNode ( vAttributes.GetXMLNode () );
			currNode.AddNode ( vGrants.GetXMLNode () );
						
			return currNode;
		}

		/// <summary>
		/// The attributes a control activity of this type brings with it, new on every call: a
		/// SUBFLOW names the process it runs and how it runs it, a CONDITION counts its loops.
		/// Any other type brings none and gets an empty set.
		/// </summary>
		public static XMLAttributes GetEmbeddedAttributes (string sType)
		{
			XMLAttributes vEmbedded = new XMLAttributes ();

			// The switch is exact and case-sensitive, so "Subflow" or "condition" returns an empty
			// set.
			switch (sType)
			{
				case SUBFLOW_TYPE:
					// Both subflow attributes are IN with empty values; the process and execution
					// mode are left for the caller to fill.
					vEmbedded.Add ( NewAttribute (SUBFLOW_PROCESS_ATTRIBUTE, XMLDataType.WORKFLOWPROCESSES_DATATYPE, "IN", string.Empty) );
					vEmbedded.Add ( NewAttribute (SUBFLOW_EXECUTION_ATTRIBUTE, XMLDataType.SUBFLOWEXECUTION_DATATYPE, "IN", string.Empty) );
					break;
				case CONDITION_TYPE:
					// The loop counter is INOUT and starts at "0", a string that the NUMBER type
					// is meant to read.
					vEmbedded.Add ( NewAttribute (LOOP_COUNTER_ATTRIBUTE, XMLDataType.NUMBER_DATATYPE, "INOUT", "0") );
					break;
			}

			return vEmbedded;
		}

		/// <summary>
		/// Builds an attribute from the relevant-data model, not the bOSdotNET one, and sets its
		/// four properties; the caller's arguments are stored as given.
		/// </summary>
		private static WorkflowRelevantData.XMLAttribute NewAttribute (string sName, string sType, string sDirection, string sValue)
		{
			WorkflowRelevantData.XMLAttribute xmlAttribute = new WorkflowRelevantData.XMLAttribute ();

			xmlAttribute.Name = sName;
			xmlAttribute.Type = sType;
			xmlAttribute.Direction = sDirection;
			xmlAttribute.Value = sValue;

			return xmlAttribute;
		}
		#endregion
	}
}
