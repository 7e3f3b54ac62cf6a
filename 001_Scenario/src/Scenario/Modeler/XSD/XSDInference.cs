/*
 * Builds an XSD schema from an XML file by running an external inference executable. Three browse
 * buttons fill the text boxes for the tool, the input XML and the output XSD path. The start
 * button passes the two paths to the tool as quoted arguments with an -o option. It then shows the
 * tool's standard output in the result label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace Scenario.Modeler.XSD
{
	/// <summary>
	/// Summary description for XSDInference.
	/// </summary>
	public class XSDInference : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button btnTools;
		private System.Windows.Forms.TextBox txtTool;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnXMLFile;
		private System.Windows.Forms.TextBox txtXMLFile;
		private System.Windows.Forms.Button btnXSDFile;
		private System.Windows.Forms.Label XSDFile;
		private System.Windows.Forms.TextBox txtXSDFile;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Label processResults;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public XSDInference()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtTool = new System.Windows.Forms.TextBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.btnTools = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.btnXMLFile = new System.Windows.Forms.Button();
			this.txtXMLFile = new System.Windows.Forms.TextBox();
			this.btnXSDFile = new System.Windows.Forms.Button();
			this.XSDFile = new System.Windows.Forms.Label();
			this.txtXSDFile = new System.Windows.Forms.TextBox();
			this.btnStart = new System.Windows.Forms.Button();
			this.processResults = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(664, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "E\' possibile utilizzare direttamente il codice microsoft in quanto quest\'ultima r" +
				"ilascia il sorgente del tool";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(368, 24);
			this.label2.TabIndex = 1;
			this.label2.Text = "tool da utilizzare.";
			// 
			// txtTool
			// 
			this.txtTool.Location = new System.Drawing.Point(16, 104);
			this.txtTool.Name = "txtTool";
			this.txtTool.Size = new System.Drawing.Size(544, 22);
			this.txtTool.TabIndex = 2;
			this.txtTool.Text = "C:\\mySoftware\\Tools\\XSDInference\\bin\\infer.exe";
			// 
			// btnTools
			// 
			this.btnTools.Location = new System.Drawing.Point(568, 104);
			this.btnTools.Name = "btnTools";
			this.btnTools.Size = new System.Drawing.Size(32, 24);
			this.btnTools.TabIndex = 3;
			this.btnTools.Text = "...";
			this.btnTools.Click += new System.EventHandler(this.btnTools_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 168);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(552, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "XMLFile da utilizzare per generare il file XSD";
			// 
			// btnXMLFile
			// 
			this.btnXMLFile.Location = new System.Drawing.Point(576, 184);
			this.btnXMLFile.Name = "btnXMLFile";
			this.btnXMLFile.Size = new System.Drawing.Size(32, 24);
			this.btnXMLFile.TabIndex = 5;
			this.btnXMLFile.Text = "...";
			this.btnXMLFile.Click += new System.EventHandler(this.btnXMLFile_Click);
			// 
			// txtXMLFile
			// 
			this.txtXMLFile.Location = new System.Drawing.Point(16, 184);
			this.txtXMLFile.Name = "txtXMLFile";
			this.txtXMLFile.Size = new System.Drawing.Size(552, 22);
			this.txtXMLFile.TabIndex = 6;
			this.txtXMLFile.Text = "";
			// 
			// btnXSDFile
			// 
			this.btnXSDFile.Location = new System.Drawing.Point(576, 248);
			this.btnXSDFile.Name = "btnXSDFile";
			this.btnXSDFile.Size = new System.Drawing.Size(40, 23);
			this.btnXSDFile.TabIndex = 7;
			this.btnXSDFile.Text = "...";
			this.btnXSDFile.Click += new System.EventHandler(this.btnXSDFile_Click);
			// 
			// XSDFile
			// 
			this.XSDFile.Location = new System.Drawing.Point(16, 232);
			this.XSDFile.Name = "XSDFile";
			this.XSDFile.Size = new System.Drawing.Size(536, 23);
			this.XSDFile.TabIndex = 8;
			this.XSDFile.Text = "XSDFile";
			// 
			// txtXSDFile
			// 
			this.txtXSDFile.Location = new System.Drawing.Point(16, 248);
			this.txtXSDFile.Name = "txtXSDFile";
			this.txtXSDFile.Size = new System.Drawing.Size(552, 22);
			this.txtXSDFile.TabIndex = 9;
			this.txtXSDFile.Text = "textBox1";
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(16, 288);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(600, 40);
			this.btnStart.TabIndex = 10;
			this.btnStart.Text = "MakeIT";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// processResults
			// 
			this.processResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.processResults.Location = new System.Drawing.Point(16, 344);
			this.processResults.Name = "processResults";
			this.processResults.Size = new System.Drawing.Size(600, 72);
			this.processResults.TabIndex = 11;
			this.processResults.Text = "label4";
			// 
			// XSDInference
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(624, 440);
			this.Controls.Add(this.processResults);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.txtXSDFile);
			this.Controls.Add(this.XSDFile);
			this.Controls.Add(this.btnXSDFile);
			this.Controls.Add(this.txtXMLFile);
			this.Controls.Add(this.btnXMLFile);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnTools);
			this.Controls.Add(this.txtTool);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "XSDInference";
			this.Text = "XSDInference";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnTools_Click(object sender, System.EventArgs e)
		{
			// The chosen path replaces the tool text box only when the user confirms; cancelling
			// keeps the current text.
			OpenFileDialog fdlg = new OpenFileDialog();
			fdlg.Filter = "exe files (*.exe)|*.exe" ;
			fdlg.FilterIndex = 1 ;
			fdlg.RestoreDirectory = true ;

			if(fdlg.ShowDialog() == DialogResult.OK)
			{
				txtTool.Text=fdlg.FileName;
			}
		}

		private void btnXMLFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog fdlg = new OpenFileDialog();
			fdlg.Filter = "xml files (*.xml)|*.xml" ;
			fdlg.FilterIndex = 1 ;
			fdlg.RestoreDirectory = true ;

			if(fdlg.ShowDialog() == DialogResult.OK)
			{
				txtXMLFile.Text=fdlg.FileName;
			}
		}
		private void btnXSDFile_Click(object sender, System.EventArgs e)
		{
			// A save dialog lets the user name an XSD file that does not exist yet, since the tool
			// writes it.
			SaveFileDialog fdlg = new SaveFileDialog();
			fdlg.Filter = "XSD File (*.xsd)|*.xsd" ;
			fdlg.FilterIndex = 1 ;
			fdlg.RestoreDirectory = true ;

			if(fdlg.ShowDialog() == DialogResult.OK)
			{
				txtXSDFile.Text=fdlg.FileName;
			}
		}

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			// Quotes keep paths with spaces as single arguments; for example, C:\in file.xml and
			// C:\out.xsd give "C:\in file.xml" -o "C:\out.xsd".
			string arguments=	"\""+txtXMLFile.Text+"\" -o \""+txtXSDFile.Text+"\"";

			ProcessStartInfo si = new ProcessStartInfo(txtTool.Text,arguments);
			
			
			// Redirecting standard output requires UseShellExecute to be false, so the tool is
			// started directly rather than through the shell.
			si.RedirectStandardOutput = true;
			si.WindowStyle=ProcessWindowStyle.Hidden;
			si.UseShellExecute = false;
			// Process.Start throws if the tool text box does not name a runnable file, and nothing
			// here catches that.
			Process p=System.Diagnostics.Process.Start(si);
			StreamReader srOutput = p.StandardOutput;
			p.WaitForExit(2000); // aspetto 2 secondi il retulato
			// The result of the wait is not checked. ReadToEnd blocks until the tool closes its
			// output, so the label gets the full output even if the tool runs past two seconds.
			string esito=srOutput.ReadToEnd();
			this.processResults.Text=esito;
		}
	}
}
