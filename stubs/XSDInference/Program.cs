// Stand-in for the outside XSD inference tool that Scenario.Modeler.XSD.XSDInference runs by path
// as  "XMLFILE" -o "XSDFILE"  and whose printed text it shows: infers the schema of the XML with
// System.Xml.Schema.XmlSchemaInference, writes it to XSDFILE and prints what it wrote.
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace XSDInference
{
	public class Program
	{
		#region public method(s)
		public static void Main(string[] vArgs)
		{
			XmlSchemaSet xmlSchemas;
			using (XmlReader xmlReader = XmlReader.Create(vArgs[0]))
				xmlSchemas = new XmlSchemaInference().InferSchema(xmlReader);

			// A document in several namespaces gives one schema each: the first goes to XSDFILE
			// (e.g. out.xsd), the next ones beside it (out.1.xsd, out.2.xsd ...).
			int iCount = 0;
			foreach (XmlSchema xmlSchema in xmlSchemas.Schemas())
			{
				string sXSD = iCount == 0 ? vArgs[2] : Path.ChangeExtension(vArgs[2], iCount + ".xsd");
				using (StreamWriter sw = new StreamWriter(sXSD))
					xmlSchema.Write(sw);
				Console.WriteLine("Written " + sXSD);
				Console.WriteLine(File.ReadAllText(sXSD));
				iCount++;
			}
		}
		#endregion
	}
}
