/*
 * Holds the Users list as a set of XMLUser entries. Parse builds one per User child in document
 * order, GetXMLNode writes them back in index order, and GetUser finds one by key.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;
using ElraVan.WorkflowEngine.DataModel.Exception;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData
{
	public class XMLUsers : XMLObjectSet
	{
		#region constant(s)
		public const string MAIN_NODE = "Users";

		#endregion
		
		#region constructor(s)
		public XMLUsers ()
		{
			Init();
		}
		
		public XMLUsers (XmlNode nodeList)
		{
			Parse (nodeList);
		}
		#endregion	
		
		#region public method(s)
		public override void Init ()
		{			
			RemoveAll();
		}
		
		public override void Parse (XmlNode nodeList)
		{		
			Init();

			XmlNode currNode = null;			

			for (int i = 0; i < nodeList.ChildNodes.Count; i++)
			{
				currNode = nodeList.ChildNodes [i];
				switch (currNode.Name)
				{
					case XMLUser.MAIN_NODE:
						// Each User child is parsed by the XMLUser constructor; other children are
						// skipped.
						this.Add ( new XMLUser (currNode) );
						break;
				}
			}
		}

		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			for (int i = 0; i < this.Count; i++)
				currNode.AddNode ( this[i].GetXMLNode () );
			
			return currNode;
		}

		/// <summary>
		/// Absence is signalled by UserNotFound, never by null: callers branch on the exception.
		/// </summary>
		public XMLUser GetUser (string sKey)
		{
			// The key comparison is ordinal and case-sensitive, and duplicate keys resolve to the
			// first entry found.
			foreach (XMLUser xmlUser in this)
				if (xmlUser.Key == sKey)
					return xmlUser;

			// A key that differs only in case, such as "Bob" against "bob", also ends here.
			throw new UserNotFound (sKey);
		}

		#endregion
	}
}
