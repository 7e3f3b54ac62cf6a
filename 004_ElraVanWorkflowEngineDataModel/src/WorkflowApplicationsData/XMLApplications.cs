/*
 * Keeps the Applications list as a set of XMLApplication entries. Parse adds one per Application
 * child in document order, GetXMLNode writes them back in index order, and Get looks one up by
 * name but throws when none matches.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;
using ElraVan.WorkflowEngine.DataModel.Exception;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData
{
	public class XMLApplications : XMLObjectSet
	{
		#region constant(s)
		public const string MAIN_NODE = "Applications";

		#endregion
		
		#region constructor(s)
		public XMLApplications ()
		{
			Init();
		}
		
		public XMLApplications (XmlNode nodeList)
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
					case XMLApplication.MAIN_NODE:
						// Each Application child is fully parsed by the XMLApplication constructor
						// before it is added.
						this.Add ( new XMLApplication (currNode) );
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
		/// The first application of that name; ApplicationNotFound when there is none.
		/// </summary>
		public XMLApplication Get (string sName)
		{
			foreach (XMLApplication xmlApplication in this)
				if (xmlApplication.Name == sName)
					return xmlApplication;

			// Callers that want null instead must catch ApplicationNotFound. The match is
			// case-sensitive, so "Mail" does not find "mail".
			throw new ApplicationNotFound (sName);
		}

		#endregion
	}
}
