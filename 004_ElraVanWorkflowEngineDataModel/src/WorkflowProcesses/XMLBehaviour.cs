/*
 * Groups an activity's three behaviour phases, start, execution and finish, under one Behaviour
 * element. Parse sends each recognised child to the matching phase object, and GetXMLNode always
 * writes all three phases in that order. Init creates all three phases, so none is null after
 * construction.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowProcesses
{
	public class XMLBehaviour : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Behaviour";
		#endregion

		#region private variable(s)
		/// <summary>
		/// These three objects are recreated by every Init, so references taken before a Parse are
		/// detached afterwards.
		/// </summary>
		private XMLBehaviourStart xmlStart = null;
		private XMLBehaviourExecution xmlExecution = null;
		private XMLBehaviourFinish xmlFinish = null;
		#endregion

		#region constructor(s)
		public XMLBehaviour ()
		{
			Init();
		}
		
		public XMLBehaviour (XmlNode node)
		{
			Parse (node);
		}
		#endregion

		#region public property/ies
		public XMLBehaviourStart XMLBehaviourStart
		{
			set {xmlStart = value;}
			get {return xmlStart;}
		}

		public XMLBehaviourExecution XMLBehaviourExecution
		{
			set {xmlExecution = value;}
			get {return xmlExecution;}
		}

		public XMLBehaviourFinish XMLBehaviourFinish
		{
			set {xmlFinish = value;}
			get {return xmlFinish;}
		}
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			xmlStart = new XMLBehaviourStart ();
			xmlExecution = new XMLBehaviourExecution ();
			xmlFinish = new XMLBehaviourFinish ();
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// A Behaviour element missing a phase child still leaves that phase as a fresh default
			// object.
			Init();
			
			XmlNode currNode = null;

			// Child order in the source does not matter, because each child is matched by name. A
			// repeated phase child is parsed again into the same phase object.
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					case XMLBehaviourStart.MAIN_NODE:
						xmlStart.Parse (currNode);
						break;
					case XMLBehaviourExecution.MAIN_NODE:
						xmlExecution.Parse (currNode);
						break;
					case XMLBehaviourFinish.MAIN_NODE:
						xmlFinish.Parse (currNode);
						break;
				}
			}
		}
	
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			

			// Output order is fixed as start, execution, finish, whatever order the children had
			// when parsed.
			currNode.AddNode ( xmlStart.GetXMLNode () );
			currNode.AddNode ( xmlExecution.GetXMLNode () );
			currNode.AddNode ( xmlFinish.GetXMLNode () );
						
			return currNode;
		}
		#endregion
	}
}
