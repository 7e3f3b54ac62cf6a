/*
 * Keeps an application's functions as a set of XMLApplicationFunction entries. Parse adds one
 * entry per matching child, in document order, GetXMLNode writes them back in index order, and Get
 * looks one up by name.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData
{
	public class XMLApplicationFunctions : XMLObjectSet
	{
		#region constant(s)
		public const string MAIN_NODE = "Functions";

		#endregion
		
		#region constructor(s)
		public XMLApplicationFunctions ()
		{
			Init();
		}
		
		public XMLApplicationFunctions (XmlNode nodeList)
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
					case XMLApplicationFunction.MAIN_NODE:
						// The XMLApplicationFunction constructor parses the child before it is
						// appended; children with other names are ignored.
						this.Add ( new XMLApplicationFunction (currNode) );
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
		/// The first function of that name, or null.
		/// </summary>
		public XMLApplicationFunction Get (string sName)
		{
			// Names are compared with ordinal, case-sensitive string equality, so "run" does not
			// find a function named "Run".
			foreach (XMLApplicationFunction xmlApplicationFunction in this)
				if (xmlApplicationFunction.Name == sName)
					return xmlApplicationFunction;

			return null;
		}

		#endregion
	}
}
