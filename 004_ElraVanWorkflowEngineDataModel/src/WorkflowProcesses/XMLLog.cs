/*
 * Keeps a processing log as a Log XML element and its status history, in both directions. Owner,
 * Result and the current Status and Date are held as attributes. Earlier states are held as Status
 * child elements, stored as XMLStatus items in the inherited set. AddStatus moves the current
 * status into that history before replacing it, so the attributes always show the newest status
 * and the children show the ones before it.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowProcesses
{
	public class XMLLog : XMLObjectSet
	{
		#region constant(s)
		public const string MAIN_NODE = "Log";

		private const string OWNER_ATTRIBUTE = "Owner";
		private const string RESULT_ATTRIBUTE = "Result";
		private const string STATUS_ATTRIBUTE = "Status";
		private const string DATE_ATTRIBUTE = "Date";

		/// <summary>
		/// This name matches STATUS_ATTRIBUTE. They do not clash because Parse reads attributes and
		/// children in separate loops.
		/// </summary>
		private const string STATUS_NODE = "Status";
		
		public const string CREATED_STATUS = "CREATED";
		public const string QUEUED_STATUS = "QUEUED";
		public const string RUNNING_STATUS = "RUNNING";
		public const string COMPLETED_STATUS = "COMPLETED";
		public const string ERROR_STATUS = "ERROR";
		public const string MANUAL_STATUS = "MANUAL";
		public const string WAITINGFOR_STATUS = "WAITINGEVENT";
		#endregion

		#region private variable(s)
		
		private string sOwner = null;
		private string sResult = null;
		private string sStatus = null;
		private string sDate = null;
		#endregion

		#region constructor(s)
		public XMLLog ()
		{
			Init();
		}
		
		public XMLLog (XmlNode node)
		{
			Parse (node);
		}
		#endregion

		#region public property/ies
		public string Owner
		{
			set {sOwner = value;}
			get {return sOwner;}
		}

		public string Result
		{
			set {sResult = value;}
			get {return sResult;}
		}

		public string Status
		{
			set {sStatus = value;}
			get {return sStatus;}
		}

		public string Date
		{
			set {sDate = value;}
			get {return sDate;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sOwner = string.Empty;
			sResult = string.Empty;
			sStatus = string.Empty;
			sDate = string.Empty;
			// The history is cleared too, so Parse does not add children on top of entries from an
			// earlier parse.
			this.RemoveAll();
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
					case OWNER_ATTRIBUTE:
						sOwner = currNode.InnerText;
						break;
					case RESULT_ATTRIBUTE:
						sResult = currNode.InnerText;
						break;
					case STATUS_ATTRIBUTE:
						sStatus = currNode.InnerText;
						break;
					case DATE_ATTRIBUTE:
						sDate = currNode.InnerText;
						break;
				}  
			}
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					case STATUS_NODE:
						// History entries are kept in document order, each one parsed by XMLStatus
						// from its own node.
						this.Add(new XMLStatus (currNode));
						break;
				}
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
            XMLNode currNode = new XMLNode(XMLLog.MAIN_NODE);
			
			currNode.AddAttribute ( new XMLAttribute (OWNER_ATTRIBUTE, sOwner ));
			currNode.AddAttribute ( new XMLAttribute (RESULT_ATTRIBUTE, sResult ));
			currNode.AddAttribute ( new XMLAttribute (STATUS_ATTRIBUTE, sStatus ));
			currNode.AddAttribute ( new XMLAttribute (DATE_ATTRIBUTE, sDate ));
			
			// Each history entry is written as a child after the attributes, in set order.
			for (int i = 0; i < this.Count; i++)
				currNode.AddNode ( this[i].GetXMLNode () );

			return currNode;
		}

		/// <summary>
		/// The parameters have the same names as the fields, so inside this method sDate and
		/// sStatus refer to the arguments. The fields are reached only through this.Date and
		/// this.Status.
		/// </summary>
		public void AddStatus (string sDate, string sStatus)
		{
			XMLStatus currStatus = new XMLStatus ()	;

			// The current values are copied before they are overwritten. For example, with Status
			// CREATED at date d1, calling AddStatus(d2, RUNNING) stores a CREATED/d1 entry in the
			// history and leaves RUNNING/d2 as the current status.
			currStatus.Date = this.Date;
			currStatus.Status = this.Status;

			this.Add (currStatus);
			
			// Owner and Result are not changed by a status change.
			this.Status = sStatus;
			this.Date = sDate;
		}
		#endregion
	}
}
