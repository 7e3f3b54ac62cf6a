/*
 * Applies the XSLT to the XML string when the form loads and shows the output, or the exception
 * message on failure, in one label. Set the public XML and XSLT fields before showing the form,
 * since Load reads them only once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Text;
using System.IO;

namespace Scenario.Modeler.Forms
{
	public class XSLTCheck : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblError;

		private System.ComponentModel.Container components = null;

		public string XML = string.Empty;
		public string XSLT = string.Empty;

		public XSLTCheck()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.lblError = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblError
			// 
			this.lblError.Location = new System.Drawing.Point(16, 24);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(568, 472);
			this.lblError.TabIndex = 0;
			this.lblError.Text = "TODO";
			// 
			// XSLTCheck
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(608, 528);
			this.Controls.Add(this.lblError);
			this.Name = "XSLTCheck";
			this.Text = "XSLTCheck";
			this.Load += new System.EventHandler(this.XSLTCheck_Load);
			this.ResumeLayout(false);
		}

		private void XSLTCheck_Load(object sender, System.EventArgs e)
		{
			try
			{
				TextReader srXML = new StringReader(XML);
				XmlTextReader xmlReader = new XmlTextReader(srXML);
				// With no resolver, the reader fetches no external DTDs or entities that the XML
				// refers to.
				xmlReader.XmlResolver = null;
				XPathDocument doc = new XPathDocument(xmlReader);

				XslTransform xslt = new XslTransform();
				xslt.Load(XSLT);

				StringBuilder results = new StringBuilder();
				TextWriter swResults = new StringWriter(results);

				xslt.Transform(doc, null, swResults);

				this.lblError.Text = results.ToString();
			}
			catch(Exception ex)
			{
				// Parse, load and transform errors all end here, so the label shows either the
				// output or a message.
				this.lblError.Text = ex.Message;
			}
		}
	}
}
