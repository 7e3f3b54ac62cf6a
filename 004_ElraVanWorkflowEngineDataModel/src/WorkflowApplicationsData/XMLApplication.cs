/*
 * Maps an Application element to an object with Name, Type and LibraryFile values and a nested
 * function set, and turns it back into a node. Parse reads the three attributes by name and then
 * passes any Functions child to the owned XMLApplicationFunctions. GetXMLNode writes the same
 * attributes followed by that set's node. Both constructors leave every field non-null, because
 * the XmlNode one reaches Init through Parse.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData
{
	public class XMLApplication : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Application";

		private const string NAME_ATTRIBUTE = "Name";
		private const string TYPE_ATTRIBUTE = "Type";
		private const string LIBRARYFILE_ATTRIBUTE = "LibraryFile";
		#endregion

		#region private variable(s)
		private string sName = null;
		private string sType = null;
		private string sLibraryFile = null;
		/// <summary>
		/// Init creates this object again, so a reference taken from the property before a later
		/// Parse or Init no longer belongs to this application.
		/// </summary>
		private XMLApplicationFunctions vFunctions = null;
		#endregion

		#region constructor(s)
		public XMLApplication ()
		{
			Init();
		}
		
		public XMLApplication (XmlNode node)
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

		public string Type
		{
			set {sType = value;}
			get {return sType;}
		}

		public string LibraryFile
		{
			set {sLibraryFile = value;}
			get {return sLibraryFile;}
		}

		public XMLApplicationFunctions XMLApplicationFunctions
		{
			set {vFunctions = value;}
			get {return vFunctions;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sName = string.Empty;
			sType = string.Empty;
			sLibraryFile = string.Empty;
			vFunctions = new XMLApplicationFunctions ();
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// Init runs first, so an attribute or Functions child missing from the node yields an
			// empty string or empty set, not a value from an earlier parse.
			Init();
			
			XmlNode currNode = null;

			// node2Parse must be an element, because XmlNode.Attributes is null for other node
			// kinds; attribute names not listed below are ignored.
			for (int i = 0; i < node2Parse.Attributes.Count; i++)
			{
				currNode = node2Parse.Attributes.Item(i);
				switch (currNode.Name)
				{
					case NAME_ATTRIBUTE:
						sName = currNode.InnerText;
						break;
					case TYPE_ATTRIBUTE:
						sType = currNode.InnerText;
						break;
					case LIBRARYFILE_ATTRIBUTE:
						sLibraryFile = currNode.InnerText;
						break;
				}  
			}
			// Text, whitespace and comment children have names such as #text, so they fall through
			// the switch. A repeated Functions child is parsed into the same vFunctions object
			// again.
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					case XMLApplicationFunctions.MAIN_NODE:
						vFunctions.Parse (currNode);
						break;
				}
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			currNode.AddAttribute ( new XMLAttribute (NAME_ATTRIBUTE, sName ));
			currNode.AddAttribute ( new XMLAttribute (TYPE_ATTRIBUTE, sType ));
			currNode.AddAttribute ( new XMLAttribute (LIBRARYFILE_ATTRIBUTE, sLibraryFile ));

			// The Functions node is always appended, even when the set is empty.
			currNode.AddNode ( vFunctions.GetXMLNode () );
						
			return currNode;
		}
		#endregion
	}
}
