/*
 * Holds a Status element that carries only Date and Status attributes. Parse clears both to "" and
 * reads matching attributes, ignoring any children. GetXMLNode emits a Status element with no
 * content and always writes both attributes.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowProcesses
{
	/// <summary>
	/// An earlier state of an XMLLog, kept in its history.
	/// </summary>
	public class XMLStatus : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Status";

		private const string DATE_ATTRIBUTE = "Date";
		/// <summary>
		/// This attribute has the same name as the element. Parse only switches on attribute names,
		/// so the two never clash.
		/// </summary>
		private const string STATUS_ATTRIBUTE = "Status";
		#endregion

		#region private variable(s)
		private string sDate = null;
		private string sStatus = null;
		#endregion

		#region constructor(s)
		public XMLStatus ()
		{
			Init();
		}
		
		public XMLStatus (XmlNode node)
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

		public string Status
		{
			set {sStatus = value;}
			get {return sStatus;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sDate = string.Empty;
			sStatus = string.Empty;
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// Init first, so a reused object loses an earlier parse's values; a missing attribute
			// stays "".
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
					case STATUS_ATTRIBUTE:
						sStatus = currNode.InnerText;
						break;
				}  
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
			// An empty element, because all state is held in the two attributes added below.
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			currNode.AddAttribute ( new XMLAttribute (DATE_ATTRIBUTE, sDate ));
			currNode.AddAttribute ( new XMLAttribute (STATUS_ATTRIBUTE, sStatus ));
						
			return currNode;
		}
		#endregion
	}
}
