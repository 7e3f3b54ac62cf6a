// Stand-in for the maker's bOSdotNET library (no registry serves it): the XML, IO and process
// members that the project calls, and no others.
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

namespace bOSdotNET.XML
{
	public class XMLAttribute
	{
		public string Name;
		public string Value;

		public XMLAttribute (string sName, string sValue)
		{
			Name = sName;
			Value = sValue;
		}
	}

	/// <summary>
	/// An element under construction. Its text is written escaped, unless the text is itself
	/// well-formed markup (a value of type XML), which is then written as child markup.
	/// </summary>
	public class XMLNode
	{
		private string sName = null;
		private string sText = null;
		private ArrayList vAttributes = new ArrayList ();
		private ArrayList vNodes = new ArrayList ();

		public XMLNode (string _Name)
		{
			sName = _Name;
		}

		public XMLNode (string _Name, string _Text)
		{
			sName = _Name;
			sText = _Text;
		}

		public void AddAttribute (XMLAttribute attribute)
		{
			vAttributes.Add (attribute);
		}

		public void AddNode (XMLNode node)
		{
			vNodes.Add (node);
		}

		public void WriteTo (XmlWriter writer)
		{
			writer.WriteStartElement (sName);
			foreach (XMLAttribute attribute in vAttributes)
				writer.WriteAttributeString (attribute.Name, attribute.Value ?? string.Empty);
			if (IsMarkup (sText))
				writer.WriteRaw (sText);
			else if (!string.IsNullOrEmpty (sText))
				writer.WriteString (sText);
			foreach (XMLNode node in vNodes)
				node.WriteTo (writer);
			writer.WriteEndElement ();
		}

		public string ToString (bool bIndent)
		{
			StringBuilder sb = new StringBuilder ();
			XmlWriterSettings settings = new XmlWriterSettings ();
			settings.OmitXmlDeclaration = true;
			settings.Indent = bIndent;
			using (XmlWriter writer = XmlWriter.Create (sb, settings))
				WriteTo (writer);
			return sb.ToString ();
		}

		public override string ToString ()
		{
			return ToString (false);
		}

		private static bool IsMarkup (string sText)
		{
			if (sText == null || !sText.TrimStart ().StartsWith ("<"))
				return false;
			try
			{
				XmlReaderSettings settings = new XmlReaderSettings ();
				settings.ConformanceLevel = ConformanceLevel.Fragment;
				using (XmlReader reader = XmlReader.Create (new StringReader (sText), settings))
					while (reader.Read ()) ;
				return true;
			}
			catch (XmlException)
			{
				return false;
			}
		}
	}
}

namespace bOSdotNET.XML.Data
{
	public abstract class XMLObject
	{
		public abstract void Init ();
		public abstract void Parse (XmlNode node);
		public abstract XMLNode GetXMLNode ();

		public void Parse (string sXML)
		{
			XmlDocument document = new XmlDocument ();
			document.LoadXml (sXML);
			Parse (document.DocumentElement);
		}

		public void Load (string sFile)
		{
			XmlDocument document = new XmlDocument ();
			document.Load (sFile);
			Parse (document.DocumentElement);
		}

		public string GetXML ()
		{
			return GetXMLNode ().ToString ();
		}

		/// <summary>
		/// The markup indented when bIndent is set, each line shifted by iLevel tabs.
		/// </summary>
		public string GetXML (bool bIndent, int iLevel)
		{
			string sXML = GetXMLNode ().ToString (bIndent);
			string sShift = new string ('\t', iLevel);
			return sShift + sXML.Replace ("\n", "\n" + sShift);
		}
	}

	/// <summary>
	/// An XMLObject that is an ordered list of XMLObjects.
	/// </summary>
	public abstract class XMLObjectSet : XMLObject, IEnumerable
	{
		private ArrayList vItems = new ArrayList ();

		protected ArrayList InnerList
		{
			get {return vItems;}
		}

		public int Count
		{
			get {return vItems.Count;}
		}

		public XMLObject this [int index]
		{
			get {return (XMLObject) vItems[index];}
			set {vItems[index] = value;}
		}

		public int Add (XMLObject item)
		{
			return vItems.Add (item);
		}

		public void RemoveAll ()
		{
			vItems.Clear ();
		}

		public void Clear ()
		{
			vItems.Clear ();
		}

		public IEnumerator GetEnumerator ()
		{
			return vItems.GetEnumerator ();
		}
	}
}

namespace bOSdotNET.IO
{
	public class FileSystem
	{
		public static string GetFileContent (string sPath, bool bBinary)
		{
			return File.ReadAllText (sPath);
		}
	}
}

namespace bOSdotNET.Microsoft.Windows
{
	public class ProcessHandler
	{
		/// <summary>
		/// Starts sFile in sWorkingDirectory; bHidden starts it without a window. Mono maps the
		/// callers' backslashes in sFile but not in the working directory, so that one is mapped here.
		/// </summary>
		public static System.Diagnostics.Process Start (string sName, string sFile, string sWorkingDirectory, bool bHidden)
		{
			System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo (sFile);
			info.WorkingDirectory = sWorkingDirectory.Replace ('\\', Path.DirectorySeparatorChar);
			info.UseShellExecute = false;
			info.CreateNoWindow = bHidden;
			return System.Diagnostics.Process.Start (info);
		}
	}
}
