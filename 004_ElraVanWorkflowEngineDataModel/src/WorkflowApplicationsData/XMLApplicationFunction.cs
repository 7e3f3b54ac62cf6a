/*
 * Maps an application function to and from a Function XML element and back. The Name and Type are
 * held as attributes, the Application name as a text child, and two nested objects hold the
 * Parameters and the Result. Init creates both nested objects, and Parse depends on that: it fills
 * them in place by calling their own Parse on the matching child elements. GetXMLNode asks each
 * nested object for its node and writes the parts in a fixed order.
 */
using System;
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;
using ElraVan.WorkflowEngine.DataModel.Common;


namespace ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData
{
	public class XMLApplicationFunction : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Function";

		private const string NAME_ATTRIBUTE = "Name";
		private const string TYPE_ATTRIBUTE = "Type";
		
		private const string APPLICATION_NODE = "Application";
		private const string PARAMETERS_NODE = "Parameters";
		private const string RESULT_NODE = "Result";
		
		private const string SCRIPT_TYPE = "SCRIPT";
		
		#endregion

		#region private variable(s)
		private string sName = null;
		private string sApplication = null;
		private string sType = null;
		private XMLFormalParameters vParameters = null;

		private XMLApplicationFunctionResult result = null;
		
		#endregion

		#region constructor(s)
		public XMLApplicationFunction ()
		{
			Init();
		}
		
		/// <summary>
		/// Init has to run before Name is set, because Init blanks the name.
		/// </summary>
		public XMLApplicationFunction(string sFunctionName)
		{
			Init();
			this.Name = sFunctionName;
		}

		/// <summary>
		/// Parse starts with Init, so the nested objects exist before any child element is handed
		/// to them.
		/// </summary>
		public XMLApplicationFunction (XmlNode node)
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

		public string Application
		{
			set {sApplication = value;}
			get {return sApplication;}
		}

		public XMLFormalParameters XMLFormalParameters
		{
			set {vParameters = value;}
			get {return vParameters;}
		}

		public XMLApplicationFunctionResult XMLApplicationFunctionResult
		{
			set {result = value;}
			get {return result;}
		}
	
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sName = string.Empty;
			sApplication = string.Empty;
			
			sType = string.Empty;
			// Parse fills this object in place instead of replacing it. Because it is created
			// fresh on every reset, the parameters parsed earlier do not carry over.
			vParameters = new XMLFormalParameters ();
			
			result = new XMLApplicationFunctionResult ();
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			Init();

			XmlNode currNode = null;			
			
			// Unknown attributes are ignored, and the Type text is stored without being checked.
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
				}  
			}
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					case APPLICATION_NODE:
						sApplication = currNode.InnerText;
						break;
					// A second Parameters or Result element is parsed into the same object that
					// the first one used.
					case PARAMETERS_NODE:
						vParameters.Parse (currNode);
						break;
					case RESULT_NODE:
						result.Parse (currNode);
						break;
				}
			}
		}
	
		/// <summary>
		/// The output is the Name and Type attributes, then Application, Parameters and Result, in
		/// that order.
		/// </summary>
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(XMLApplicationFunction.MAIN_NODE);
			
			currNode.AddAttribute ( new XMLAttribute (NAME_ATTRIBUTE, sName ));
			currNode.AddAttribute ( new XMLAttribute (TYPE_ATTRIBUTE, sType ));

			currNode.AddNode ( new XMLNode (APPLICATION_NODE, sApplication ) );
			currNode.AddNode ( vParameters.GetXMLNode () );
			// Assigning null to the parameters or the result makes GetXMLNode throw here or on the
			// line above.
			currNode.AddNode ( result.GetXMLNode () );
						
			return currNode;
		}
		#endregion
	}
}
