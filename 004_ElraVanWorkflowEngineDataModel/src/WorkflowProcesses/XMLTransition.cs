/*
 * Stores a transition between two process steps as a Transition XML element, converting it both
 * ways. From and To are held as attributes. Result, ReExec and Operator are held as child elements
 * and have defaults of [None], YES and Always. Init and Set2Default both apply those defaults, so
 * a parsed transition that lacks those children still has usable values. The operator names are
 * only stored here; nothing in this class evaluates them.
 */
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowProcesses
{
	public class XMLTransition : XMLObject
	{
		#region constant(s)
		public const string MAIN_NODE = "Transition";

		private const string FROM_ATTRIBUTE = "From";
		private const string TO_ATTRIBUTE = "To";

		private const string RESULT_NODE = "Result";
		private const string REEXEC_NODE = "ReExec";

		private const string OPERATOR_NODE = "Operator";

		public const string YES_REEXEC = "YES";
		public const string NO_REEXEC = "NO";

		public const string NOTEQUAL_OPERATOR = "NotEqual";
		public const string EQUAL_OPERATOR = "Equal";
		public const string LESS_THAN_OPERATOR = "LessThan";
		/// <summary>
		/// The names "more than" and "GreatThan" differ. Only the string value is written and read.
		/// </summary>
		public const string MORE_THAN_OPERATOR = "GreatThan";
		public const string LESS_EQUAL_THAN_OPERATOR = "LessEqualThan";
		public const string MORE_EQUAL_THAN_OPERATOR = "GreatEqualThan";
		public const string ALWAYS_OPERATOR = "Always";

		/// <summary>
		/// These defaults are used by Init, and by Set2Default for everything except From and To.
		/// </summary>
		public const string DEFAULT_REEXEC = YES_REEXEC;
		public const string DEFAULT_RESULT = "[None]";
		public const string DEFAULT_OPERATOR = ALWAYS_OPERATOR;
		#endregion

		#region private variable(s)
		private string sFrom = null;
		private string sTo = null;

		private string sResult = null;
		private string sReExec = null;

		private string sOperator = null;
		#endregion

		#region constructor(s)
		public XMLTransition ()
		{
			Init();
		}
		
		public XMLTransition (XmlNode node)
		{
			Parse (node);
		}
		#endregion

		#region public property/ies
		public string From
		{
			set {sFrom = value;}
			get {return sFrom;}
		}

		public string To
		{
			set {sTo = value;}
			get {return sTo;}
		}

		public string Result
		{
			set {sResult = value;}
			get {return sResult;}
		}

		public string ReExec
		{
			set {sReExec = value;}
			get {return sReExec;}
		}

		public string Operator
		{
			set {sOperator = value;}
			get {return sOperator;}
		}
		
		#endregion

		#region public method(s)
		public override void Init ()
		{			
			sFrom = string.Empty;
			sTo = string.Empty;
			sResult = DEFAULT_RESULT;
			sReExec = DEFAULT_REEXEC;
			sOperator = DEFAULT_OPERATOR;
			
		}
		
		public override void Parse (XmlNode node2Parse)
		{
			// Because the defaults are set first, <Transition From="A"
			// To="B"><Result>OK</Result></Transition> parses to Result OK, ReExec YES and Operator
			// Always.
			Init();
			
			XmlNode currNode = null;

			for (int i = 0; i < node2Parse.Attributes.Count; i++)
			{
				currNode = node2Parse.Attributes.Item(i);
				switch (currNode.Name)
				{
					case FROM_ATTRIBUTE:
						sFrom = currNode.InnerText;
						break;
					case TO_ATTRIBUTE:
						sTo = currNode.InnerText;
						break;						
				}  
			}
			// A child that is present but empty sets an empty string, not the default. A repeated
			// child keeps the last text.
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				currNode = node2Parse.ChildNodes[i];
				switch (currNode.Name)
				{
					case RESULT_NODE:
						sResult = currNode.InnerText;
						break;
					case REEXEC_NODE:
						sReExec = currNode.InnerText;
						break;
					case OPERATOR_NODE:
						sOperator = currNode.InnerText;
						break;
				}
			}			
		}
	
		/// <summary>
		/// All three children are always written, so a parse of the output keeps the current values
		/// rather than falling back to defaults.
		/// </summary>
		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			currNode.AddAttribute ( new XMLAttribute (FROM_ATTRIBUTE, sFrom ));
			currNode.AddAttribute ( new XMLAttribute (TO_ATTRIBUTE, sTo ));

			currNode.AddNode ( new XMLNode (RESULT_NODE, sResult ) );
			currNode.AddNode ( new XMLNode (REEXEC_NODE, sReExec ) );

			currNode.AddNode ( new XMLNode (OPERATOR_NODE, sOperator ) );
						
			return currNode;
		}

		/// <summary>
		/// From and To are kept. Only the condition fields are reset.
		/// </summary>
		public void Set2Default ()
		{
			sResult = DEFAULT_RESULT;
			sReExec = DEFAULT_REEXEC;
			sOperator = DEFAULT_OPERATOR;
		}

		#endregion
	}
}
