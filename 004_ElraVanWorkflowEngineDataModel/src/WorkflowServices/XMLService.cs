/*
 * Holds a Service element with a Name attribute and one ExtendedAttributes child collection. Parse
 * calls Init, which gives an empty name and a new empty collection. It then reads Name and passes
 * any ExtendedAttributes child to that collection's Parse. GetXMLNode always writes the Name
 * attribute followed by the collection's node.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;
using ElraVan.WorkflowEngine.DataModel.Common;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowServices
{
	public class XMLService : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Service";

		private const string NAME_ATTRIBUTE = "Name";
		#endregion

		#region private variable(s)
		private string sName = null;
		private XMLExtendedAttributes vExtendedAttributes = null;
		#endregion

		#region constructor(s)
		public XMLService ()
		{
			Init();
		}
		
		public XMLService (XmlNode node)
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

		public XMLExtendedAttributes XMLExtendedAttributes
		{
			set {vExtendedAttributes = value;}
			get {return vExtendedAttributes;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sName = string.Empty;
			// A new collection on each Init, so a reference obtained earlier is not cleared by a
			// re-parse.
			vExtendedAttributes = new XMLExtendedAttributes ();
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
				}  
			}
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					// Each ExtendedAttributes child is passed to the same collection; other
					// children are ignored.
					case XMLExtendedAttributes.MAIN_NODE:
						vExtendedAttributes.Parse (currNode);
						break;
				}
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			// Here XMLAttribute is the bOSdotNET.XML class, because WorkflowRelevantData is not
			// imported in this file.
			currNode.AddAttribute ( new XMLAttribute (NAME_ATTRIBUTE, sName ));

			// The collection property must hold an object, since its GetXMLNode is called
			// unconditionally.
			currNode.AddNode ( vExtendedAttributes.GetXMLNode () );
						
			return currNode;
		}
		#endregion
	}
}
