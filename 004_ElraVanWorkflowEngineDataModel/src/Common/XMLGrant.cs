/*
 * Maps a Grant element. Type and Enabled come from its XML attributes, and its Users and Roles
 * children are parsed into the two lists it owns. Init sets empty strings and fresh empty lists,
 * so a grant parsed from a bare Grant element still writes empty Users and Roles elements.
 * GetXMLNode writes the attributes first, then Users, then Roles, whatever order the source used.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;
using ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData;

namespace ElraVan.WorkflowEngine.DataModel.Common
{
	/// <summary>
	/// Grant Type given (Enabled YES) or denied to the listed users and roles.
	/// </summary>
	public class XMLGrant : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Grant";

		private const string TYPE_ATTRIBUTE = "Type";
		private const string ENABLED_ATTRIBUTE = "Enabled";
		#endregion

		#region private variable(s)
		private string sType = null;
		private string sEnabled = null;
		private XMLUsers vUsers = null;
		private XMLRoles vRoles = null;
		#endregion

		#region constructor(s)
		public XMLGrant ()
		{
			Init();
		}
		
		public XMLGrant (XmlNode node)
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

		public string Enabled
		{
			set {sEnabled = value;}
			get {return sEnabled;}
		}

		public XMLUsers XMLUsers
		{
			set {vUsers = value;}
			get {return vUsers;}
		}

		public XMLRoles XMLRoles
		{
			set {vRoles = value;}
			get {return vRoles;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sType = string.Empty;
			sEnabled = string.Empty;
			// After Init the lists are not null, so Parse can fill them in place and GetXMLNode
			// can write them without checks.
			vUsers = new XMLUsers ();
			vRoles = new XMLRoles ();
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
					case TYPE_ATTRIBUTE:
						sType = currNode.InnerText;
						break;
					case ENABLED_ATTRIBUTE:
						sEnabled = currNode.InnerText;
						break;
				}  
			}
			// Children are read after the attributes; element names other than Users and Roles are
			// ignored.
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					case XMLUsers.MAIN_NODE:
						vUsers.Parse (currNode);
						break;
					case XMLRoles.MAIN_NODE:
						vRoles.Parse (currNode);
						break;
				}
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			currNode.AddAttribute ( new XMLAttribute (TYPE_ATTRIBUTE, sType ));
			currNode.AddAttribute ( new XMLAttribute (ENABLED_ATTRIBUTE, sEnabled ));

			currNode.AddNode ( vUsers.GetXMLNode () );
			currNode.AddNode ( vRoles.GetXMLNode () );
						
			return currNode;
		}
		#endregion
	}
}
