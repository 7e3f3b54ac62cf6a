/*
 * Shows a set of workflow attributes in an editable list and writes the edited rows back into an
 * XMLAttributes collection. The constructors either parse an XML string into the collection or
 * take a caller's collection by reference, and FillForm then turns each attribute into a
 * four-column row. The context menu and double-click add, modify or remove rows through the
 * FormAttribute dialog. The collection changes only when Save rebuilds it from the rows or the XML
 * button replaces it from text edited in FormXML. Names found in the optional not-removable set
 * are painted red and are refused on remove.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ElraVan.WAPI;
using ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData;
using ElraVan.WorkflowEngine.DataModel;
using ElraVan.WorkflowEngine.DataModel.Exception;
using log4net;
using ElraVan.WorkflowEngine.DataModel.WorkflowProcesses;

namespace Scenario.Modeler
{
	/// <summary>
	/// Summary description for FormAttributes.
	/// </summary>
	public class FormAttributes : System.Windows.Forms.Form
	{
		/// <summary>
		/// Working copy while the form is open; each row holds Name, Type, Direction and Value in
		/// sub-items 0 to 3, and GetAttribute reads them back by those positions.
		/// </summary>
		private System.Windows.Forms.ListView listAttributes;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Owned collection that the ref constructors replace with the caller's object; Save and
		/// the XML button write into whichever object is held here.
		/// </summary>
		private ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttributes xmlAttributes;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private Button btnXML;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem addToolStripMenuItem;
		private ToolStripMenuItem modifyToolStripMenuItem;
		private ToolStripMenuItem removeToolStripMenuItem;
		/// <summary>
		/// Optional set of names that may not be removed; it stays null unless the two-argument
		/// constructor is used, which turns off both the red marking and the remove check.
		/// </summary>
		private ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttributes xmlNotRemovableAttributes;

		public FormAttributes()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Created before any parse, so the string constructor and the XMLAttributes property
			// have an object even when no input is given.
			this.xmlAttributes = new ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttributes();
			BuildGridHeader();
		}

		public FormAttributes(string sAttributes):this()
		{
			// An empty string skips parsing and leaves only the headers.
			if(sAttributes != "")
			{
				this.xmlAttributes.Parse(sAttributes);
				this.FillForm();
			}
		}
		
		public FormAttributes(ref ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttributes vAttributes):this()
		{
			if(vAttributes != null)
			{
				// The form keeps the caller's reference, so Save's Clear and Add change that same
				// collection; a null argument leaves the fresh empty one in place.
				this.xmlAttributes = vAttributes;
                this.FillForm();
            }
        }

		public FormAttributes(ref ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttributes vAttributes, ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttributes vNotRemovableAttrs)
			:this()
		{
			// Set before FillForm so that the red marking can see it.
			this.xmlNotRemovableAttributes = vNotRemovableAttrs;
			if(vAttributes != null)
			{
				this.xmlAttributes = vAttributes;
                this.FillForm();
            }
        }
		
		public ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttributes XMLAttributes
		{
			get
			{
				return xmlAttributes;
			}
		}

		private void BuildGridHeader()
		{
			// Clear drops the columns as well as the items, so FillForm can call this again
			// without duplicating headers.
			this.listAttributes.Clear();
			this.listAttributes.Columns.Add("Name", 100, HorizontalAlignment.Left);
			this.listAttributes.Columns.Add("Type", 100, HorizontalAlignment.Left);
			this.listAttributes.Columns.Add("Direction", 50, HorizontalAlignment.Left);
			// Value takes the width left after the 100+100+50 pixels of the other columns; at the
			// designer width of 826 that is 576.
			this.listAttributes.Columns.Add("Value", this.listAttributes.Width - 250, HorizontalAlignment.Left);
		}
		private void FillForm()
		{
			this.BuildGridHeader();
			for(int i = 0 ; i < this.xmlAttributes.Count ; i++)
			{
				ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute xmlAttribute = (ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute) this.xmlAttributes[i];
                ListViewItem item = new ListViewItem(new string[] {xmlAttribute.Name,
                                                                   xmlAttribute.Type,
								                                   xmlAttribute.Direction,
								                                   xmlAttribute.Value});
                // Get serves only as a lookup. If it returns, the name is mandatory and the row
                // turns red. If it throws AttributeNotFound, the row keeps its default color.
                if (xmlNotRemovableAttributes != null)
                {
					try
					{
                        ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute xmlNotRemovableAttr = xmlNotRemovableAttributes.Get(xmlAttribute.Name);
                        item.BackColor = Color.Red;
                    }
                    catch(AttributeNotFound){}
                }
                this.listAttributes.Items.Add(item); 
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.components = new System.ComponentModel.Container();
            this.listAttributes = new System.Windows.Forms.ListView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnXML = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listAttributes
            // 
            this.listAttributes.ContextMenuStrip = this.contextMenuStrip1;
            this.listAttributes.Location = new System.Drawing.Point(7, 7);
            this.listAttributes.Name = "listAttributes";
            this.listAttributes.Size = new System.Drawing.Size(826, 464);
            this.listAttributes.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listAttributes.TabIndex = 0;
            this.listAttributes.UseCompatibleStateImageBehavior = false;
            this.listAttributes.View = System.Windows.Forms.View.Details;
            this.listAttributes.DoubleClick += new System.EventHandler(this.listAttributes_DoubleClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnXML);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 317);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(835, 42);
            this.panel2.TabIndex = 15;
            // 
            // btnXML
            // 
            this.btnXML.Location = new System.Drawing.Point(700, 3);
            this.btnXML.Name = "btnXML";
            this.btnXML.Size = new System.Drawing.Size(60, 30);
            this.btnXML.TabIndex = 12;
            this.btnXML.Text = "XML";
            this.btnXML.Click += new System.EventHandler(this.btnXML_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(7, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 30);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(766, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(60, 30);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.modifyToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 70);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // modifyToolStripMenuItem
            // 
            this.modifyToolStripMenuItem.Name = "modifyToolStripMenuItem";
            this.modifyToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.modifyToolStripMenuItem.Text = "Modify";
            this.modifyToolStripMenuItem.Click += new System.EventHandler(this.modifyToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // FormAttributes
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(835, 359);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.listAttributes);
            this.Name = "FormAttributes";
            this.Text = "Process: Attributes";
            this.panel2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The collection is emptied and rebuilt from the rows in their ascending list order,
			// so Cancel leaves it as it was loaded.
			this.xmlAttributes.Clear();
			for(int i = 0 ; i < this.listAttributes.Items.Count ; i++)
			{
				ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute xmlAttribute = GetAttribute(this.listAttributes.Items[i]);
				this.xmlAttributes.Add(xmlAttribute);
			}
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
		}

		private void btnModify_Click(object sender, System.EventArgs e)
		{
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Reverses the row layout built in FillForm and the add handler; every field comes back as
		/// the cell text.
		/// </summary>
		private ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute GetAttribute(ListViewItem item)
		{
			ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute xmlAttribute = new ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute();
			xmlAttribute.Name = item.SubItems[0].Text;
			xmlAttribute.Type = item.SubItems[1].Text;
			xmlAttribute.Direction = item.SubItems[2].Text;
			xmlAttribute.Value = item.SubItems[3].Text;
			return xmlAttribute;
		}

		private void listAttributes_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click reuses the Modify path, including its one-selection check.
			this.modifyToolStripMenuItem_Click(listAttributes, null);
		}

		/// <summary>
		/// Shows the whole collection as XML. On OK that text replaces the collection and drops
		/// unsaved row edits. The form closes either way.
		/// </summary>
		private void btnXML_Click(object sender, System.EventArgs e)
		{
			Scenario.Modeler.FormXML frmXML = new FormXML();
			if(this.xmlAttributes != null)
			{
				 frmXML.XML = this.xmlAttributes.GetXML();
			}
			frmXML.ShowDialog(this);
			if(frmXML.OK)
			{
				this.xmlAttributes.Clear();
				this.xmlAttributes.Parse(frmXML.XML);
			}
			this.Close();
		}

		private void addToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Scenario.Modeler.FormAttribute frmAttribute = new FormAttribute();
			frmAttribute.ShowDialog(this);
			// A null result from the dialog adds nothing; only a filled attribute becomes a new
			// row.
			if (frmAttribute.xmlAttribute != null)
			{
				ListViewItem item = new ListViewItem(new string[] {frmAttribute.xmlAttribute.Name,
                                                                  frmAttribute.xmlAttribute.Type,
																  frmAttribute.xmlAttribute.Direction,
																  frmAttribute.xmlAttribute.Value});
				this.listAttributes.Items.Add(item);
				this.listAttributes.Refresh();
			}
		}

		private void modifyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Modify needs exactly one selected row; zero or several rows only get a message.
			if (this.listAttributes.SelectedItems.Count == 0)
			{
				MessageBox.Show("Select one attribute.");
				return;
			}
			if (this.listAttributes.SelectedItems.Count > 1)
			{
				MessageBox.Show("Select only one attribute.");
				return;
			}
			ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute xmlAttribute =
				GetAttribute(this.listAttributes.SelectedItems[0]);
			Scenario.Modeler.FormAttribute frmAttribute = new FormAttribute(xmlAttribute);
			// The four cells are overwritten only when the dialog returns an attribute, so the
			// edit stays in the list until Save.
			frmAttribute.ShowDialog();
			if (frmAttribute.xmlAttribute != null)
			{
				this.listAttributes.SelectedItems[0].SubItems[0].Text = frmAttribute.xmlAttribute.Name;
				this.listAttributes.SelectedItems[0].SubItems[1].Text = frmAttribute.xmlAttribute.Type;
				this.listAttributes.SelectedItems[0].SubItems[2].Text = frmAttribute.xmlAttribute.Direction;
				this.listAttributes.SelectedItems[0].SubItems[3].Text = frmAttribute.xmlAttribute.Value;
			}
		}

		private void removeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.listAttributes.SelectedItems.Count == 0)
			{
				MessageBox.Show("Select one attribute.");
				return;
			}
			string message = string.Empty;
			// Walking the selection from its end keeps the lower positions valid as rows are
			// removed.
			for (int i = this.listAttributes.SelectedItems.Count - 1 ; i >= 0 ; i--)
			{
				if (this.xmlNotRemovableAttributes == null)
				{
					this.listAttributes.Items.RemoveAt(this.listAttributes.SelectedItems[i].Index);
				}
				else
				{
					try
					{
						ElraVan.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute xmlAttr =
							this.xmlNotRemovableAttributes.Get(this.listAttributes.SelectedItems[i].SubItems[0].Text);
						// Mandatory names are collected instead of removed, and they are reported
						// together after the loop.
						message = message + xmlAttr.Name + " ";
					}
					catch (AttributeNotFound){this.listAttributes.Items.RemoveAt(this.listAttributes.SelectedItems[i].Index);}
				}
			}
			if (message != string.Empty)
			{
				MessageBox.Show("Impossible to delete mandatory attributes[" + message + "]");
			}
		}
	}
}
