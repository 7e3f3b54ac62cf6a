/*
 * Maps a User element, which carries only a Key attribute, to an object and back. Parse resets the
 * key to an empty string and then copies the attribute if present.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData
{
	public class XMLUser : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "User";

		private const string KEY_ATTRIBUTE = "Key";
		#endregion

		#region private variable(s)
		private string sKey = null;
		#endregion

		#region constructor(s)
		public XMLUser ()
		{
			Init();
		}
		
		public XMLUser (XmlNode node)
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
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sKey = string.Empty;
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// A User element without a Key attribute leaves Key as an empty string, not null.
			Init();
			
			XmlNode currNode = null;

			// Requires an element node, because Attributes is null for others; other attributes
			// are ignored.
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
		}
	
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			// The key is always written, even when empty.
			currNode.AddAttribute ( new XMLAttribute (KEY_ATTRIBUTE, sKey ));
						
			return currNode;
		}
		#endregion
	}
}
