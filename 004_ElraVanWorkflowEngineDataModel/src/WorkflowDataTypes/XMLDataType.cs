/*
 * Maps a data type definition to and from a DataType XML element and back. The Key and Type are
 * held as attributes, and a Description and a list of enumeration values are held as child
 * elements. Init sets blank strings and a new empty enumeration list. Parse resets everything
 * first, reads the attributes, then hands the EnumerationValues child to that list's own Parse.
 * GetXMLNode builds the element back in the same layout.
 */
using System;
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowDataTypes
{
	public class XMLDataType : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "DataType";

		private const string KEY_ATTRIBUTE = "Key";
		private const string TYPE_ATTRIBUTE = "Type";
		
		private const string DESCRIPTION_NODE = "Description";
		private const string ENUMERATIONVALUES_NODE = "EnumerationValues";
	
		/// <summary>
		/// Public values offered for Type. Nothing in this class compares Type against them.
		/// </summary>
		public const string PARTICIPANTS_DATATYPE = "Partecipants";
		public const string WORKFLOWPROCESSES_DATATYPE = "WorkflowProcesses";
		public const string SUBFLOWEXECUTION_DATATYPE = "SubflowExecution";
		public const string NUMBER_DATATYPE = "Number";
		#endregion


		#region private variable(s)
		private string sKey = null;
		private string sType = null;		
		private string sDescription = null;
		private XMLEnumerationValues enumerationValues = null;


		#endregion

		#region constructor(s)
		public XMLDataType ()
		{
			Init();
		}
		
		/// <summary>
		/// Parse calls Init first, so the enumeration list exists before it is filled.
		/// </summary>
		public XMLDataType (XmlNode node)
		{
			Parse(node);
		}
		#endregion

		#region public property/ies
		public XMLEnumerationValues XMLEnumerationValues
		{
			get {return enumerationValues;}
			set {enumerationValues = value;}
		}

		public string Key
		{
			set {sKey = value;}
			get {return sKey;}
		}

		public string Type
		{
			set {sType = value;}
			get {return sType;}
		}
		
		public string Description
		{
			set {sDescription = value;}
			get {return sDescription;}
		}

		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sKey = string.Empty;
			sType = string.Empty;
			sDescription = string.Empty;

			// Parse relies on this new list: it fills the list in place rather than assigning a
			// new one.
			enumerationValues = new XMLEnumerationValues ();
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
					case KEY_ATTRIBUTE:
						sKey = currNode.InnerText;
						break;
					case TYPE_ATTRIBUTE:
						sType = currNode.InnerText;
						break;
				}  
			}
			
			// Unknown children are skipped, and a repeated Description keeps the last text.
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					case DESCRIPTION_NODE:
						sDescription = currNode.InnerText;
						break;
					case ENUMERATIONVALUES_NODE:
						enumerationValues.Parse (currNode);
						break;
				}
			}
		}
	
		/// <summary>
		/// Assigning null to XMLEnumerationValues makes the call on the enumeration list below
		/// throw.
		/// </summary>
		public override XMLNode GetXMLNode ()
		{
            XMLNode currNode = new XMLNode(XMLDataType.MAIN_NODE);
			
			currNode.AddAttribute ( new XMLAttribute (KEY_ATTRIBUTE, sKey ));
			currNode.AddAttribute ( new XMLAttribute (TYPE_ATTRIBUTE, sType ));

			currNode.AddNode ( new XMLNode (DESCRIPTION_NODE, sDescription ) );
			currNode.AddNode ( enumerationValues.GetXMLNode () );
						
			return currNode;
		}
		
		#endregion
	}
}
