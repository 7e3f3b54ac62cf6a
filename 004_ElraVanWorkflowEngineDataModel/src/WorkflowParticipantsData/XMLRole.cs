/*
 * Maps a Role element to an object holding its Key attribute and a nested user set, and back.
 * Parse reads the key and then passes any Users child to the owned XMLUsers. GetXMLNode writes the
 * key followed by that set's node, so a role always serialises with a Users element.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData
{
	public class XMLRole : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Role";

		private const string KEY_ATTRIBUTE = "Key";
		#endregion

		#region private variable(s)
		private string sKey = null;
		/// <summary>
		/// Recreated by each Init, so after a Parse any XMLUsers reference obtained earlier belongs
		/// to no role.
		/// </summary>
		private XMLUsers vUsers = null;
		#endregion

		#region constructor(s)
		public XMLRole ()
		{
			Init();
		}
		
		public XMLRole (XmlNode node)
		{
			Parse (node);
		}
		#endregion

		#region public property/ies
		public string Key
		{
			set {sKey = value;}
			get {return sKey;}
		}

		public XMLUsers XMLUsers
		{
			set {vUsers = value;}
			get {return vUsers;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sKey = string.Empty;
			vUsers = new XMLUsers ();
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// Starting from Init gives an empty key and empty user set when the element has
			// neither.
			Init();
			
			XmlNode currNode = null;

			// The node must be an element, as Attributes is null otherwise.
			for (int i = 0; i < node2Parse.Attributes.Count; i++)
			{
				currNode = node2Parse.Attributes.Item(i);
				switch (currNode.Name)
				{
					case KEY_ATTRIBUTE:
						sKey = currNode.InnerText;
						break;
				}  
			}
			// A repeated Users child is parsed into the same vUsers object again; other children
			// are ignored.
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					case XMLUsers.MAIN_NODE:
						vUsers.Parse (currNode);
						break;
				}
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			currNode.AddAttribute ( new XMLAttribute (KEY_ATTRIBUTE, sKey ));

			currNode.AddNode ( vUsers.GetXMLNode () );
						
			return currNode;
		}
		#endregion
	}
}
