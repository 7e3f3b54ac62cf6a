/*
 * Provides a user control that lists workflow activities for a chosen user and view. On load, it
 * fills the user combo from the parsed user list and the view combo with ActivityTypeComboItem
 * entries. Clicking btnLoad maps the chosen ActivityType to one service query, parses the returned
 * XML and fills a seven-column ListView, keeping each parsed XMLActivity in its row's Tag. The
 * context menu reads that Tag to show the activity's XML or to open a ProcessInstanceManager for
 * its process. MakeGrid must run after InitializeComponent, and its column order must match the
 * sub-item order written by btnLoad_Click.
 */
namespace ElraVan.Tools.UI.Controls.Workflow
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using ElraVan.WAPI;
    using ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData;
    using ElraVan.WorkflowEngine.DataModel.WorkflowProcesses;
    using Scenario.Forms.Workflow;

    /// <summary>
    /// Selects which query btnLoad_Click runs, one service call per value.
    /// </summary>
    public enum ActivityType
    {
        UserLocked,
        Available,
        UserNotified,
        UserVisible,
        All
    }


    /// <summary>
    /// Pairs an ActivityType with a display label so the ComboBox can show text while btnLoad_Click
    /// reads the enum back through Type.
    /// </summary>
    public class ActivityTypeComboItem
    {
        protected string m_Name;
        protected ActivityType m_Value;

        public ActivityTypeComboItem(ActivityType in_value, string name)
        {
            m_Name = name;
            m_Value = in_value;
        }

        /// <summary>
        /// The ComboBox calls ToString to render each item, so this returns the label rather than
        /// the type name.
        /// </summary>
        public override string ToString()
        {
            return m_Name;
        }

        public ActivityType Type
        {
            get { return m_Value; }
        }
    }

    public class ActivityList : UserControl
    {
        private Panel panel1;
        private ComboBox cmbUsers;
        private Label label1;
        private Panel panel2;
        private Button btnLoad;
        private ListView lstActivities;
        private ComboBox cmbType;
        private Label label2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem mnuDetails;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuRestartProcess;
        private IContainer components = null;

        /// <summary>
        /// MakeGrid runs after InitializeComponent because it adds columns to lstActivities, which
        /// only exists once the designer code has created it.
        /// </summary>
        public ActivityList()
        {
            InitializeComponent();
            MakeGrid();
        }

        /// <summary>
        /// Builds seven 100-pixel columns with only ProcessId right-aligned. Their order is the
        /// order btnLoad_Click writes Text and sub-items, so reordering here without changing that
        /// method would shift values under the wrong headers.
        /// </summary>
        void MakeGrid()
        {
            ColumnHeader columnHeader = new ColumnHeader();
            columnHeader.Text = "ProcessId";
            columnHeader.TextAlign = HorizontalAlignment.Right;
            columnHeader.Width = 100;
            this.lstActivities.Columns.Add(columnHeader);
            columnHeader = new ColumnHeader();
            columnHeader.Text = "Name";
            columnHeader.TextAlign = HorizontalAlignment.Left;
            columnHeader.Width = 100;
            this.lstActivities.Columns.Add(columnHeader);
            columnHeader = new ColumnHeader();
            columnHeader.Text = "Data";
            columnHeader.TextAlign = HorizontalAlignment.Left;
            columnHeader.Width = 100;
            this.lstActivities.Columns.Add(columnHeader);
            columnHeader = new ColumnHeader();
            columnHeader.Text = "Owner";
            columnHeader.TextAlign = HorizontalAlignment.Left;
            columnHeader.Width = 100;
            this.lstActivities.Columns.Add(columnHeader);
            columnHeader = new ColumnHeader();
            columnHeader.Text = "Status";
            columnHeader.TextAlign = HorizontalAlignment.Left;
            columnHeader.Width = 100;
            this.lstActivities.Columns.Add(columnHeader);
            columnHeader = new ColumnHeader();
            columnHeader.Text = "Result";
            columnHeader.TextAlign = HorizontalAlignment.Left;
            columnHeader.Width = 100;
            this.lstActivities.Columns.Add(columnHeader);
            columnHeader = new ColumnHeader();
            columnHeader.Text = "Type";
            columnHeader.TextAlign = HorizontalAlignment.Left;
            columnHeader.Width = 100;
            this.lstActivities.Columns.Add(columnHeader);
        }

        private void ActivityList_Load(object sender, EventArgs e)
        {
            Response res = default(Response);
            // Each user's Key is what later gets passed, through SelectedItem.ToString(), to the
            // activity queries.
            string strUtenti = User.GetUsers(ref res);
            XMLUsers xUsers = new XMLUsers();
            xUsers.Parse(strUtenti);
            foreach (XMLUser xUser in xUsers)
            {
                cmbUsers.Items.Add(xUser.Key);
            }


            // The items are added in a different order from the enum declaration, which is
            // harmless because the handler switches on Type, not on the selected index.
            cmbType.Items.Add(new ActivityTypeComboItem(ActivityType.UserLocked, "Utente - Personali"));
            cmbType.Items.Add(new ActivityTypeComboItem(ActivityType.Available, "Utente - Disponibili"));
            cmbType.Items.Add(new ActivityTypeComboItem(ActivityType.UserVisible, "Utente - Tutte"));
            cmbType.Items.Add(new ActivityTypeComboItem(ActivityType.UserNotified, "Utente - Notifiche"));
            cmbType.Items.Add(new ActivityTypeComboItem(ActivityType.All, "Tutte"));

        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // Clearing happens before the selection check, so pressing the button with either
            // combo unselected leaves the list empty instead of showing stale rows.
            this.lstActivities.Items.Clear();
            
            XMLActivities xmlActivities = new XMLActivities();
            Response res = default(Response);
            string sXMLActivities = String.Empty;

            ActivityTypeComboItem type = (ActivityTypeComboItem)cmbType.SelectedItem;
            if (type == null || cmbUsers.SelectedItem == null)
            {
                return;
            }
            // All five enum values have a case, so sXMLActivities is always replaced by a query
            // result before parsing.
            switch(type.Type)
            {
                case ActivityType.UserLocked:
                    sXMLActivities = WorkItem.GetWorkItemListRunningNoNotify(cmbUsers.SelectedItem.ToString(), ref res);
                    break;

                case ActivityType.Available:
                    sXMLActivities = Activity.GetActivityList(cmbUsers.SelectedItem.ToString(), ref res);
                    break;

                case ActivityType.UserNotified:
                    sXMLActivities = WorkItem.GetWorkItemListByNotify(cmbUsers.SelectedItem.ToString(), ref res);
                    break;

                case ActivityType.UserVisible:
                    sXMLActivities = Activity.GetAllMyActivityList(cmbUsers.SelectedItem.ToString(), ref res);
                    break;

                case ActivityType.All:
                    sXMLActivities = Activity.GetAllActivityList(cmbUsers.SelectedItem.ToString(), ref res);
                    break;
            }

            xmlActivities.Parse(sXMLActivities);
            foreach (XMLActivity act in xmlActivities)
            {
                ListViewItem item = new ListViewItem();
                // Storing the parsed activity in Tag lets both context-menu handlers work on the
                // row without querying the service again.
                item.Tag = act;
                item.Text = act.ProcessId.ToString();
                item.SubItems.Add(act.Name);
                // The third column is headed "Data" and receives the log's Date value.
                item.SubItems.Add(act.XMLLog.Date);
                item.SubItems.Add(act.XMLLog.Owner);
                item.SubItems.Add(act.XMLLog.Status);
                item.SubItems.Add(act.XMLLog.Result);
                item.SubItems.Add(act.Type);
                lstActivities.Items.Add(item);
            }
        }

        private void mnuDetails_Click(object sender, EventArgs e)
        {
            // Both menu handlers require exactly one selected row and reject zero or several with
            // a message box before touching Tag.
            if (lstActivities.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select an activity");
            }
            else if (lstActivities.SelectedItems.Count > 1)
            {
                MessageBox.Show("Select only one activity");
            }
            else
            {
                Scenario.Modeler.FormXML frmXML = new Scenario.Modeler.FormXML();
                // The activity's XML is produced from the object kept in Tag and shown modally, so
                // the control waits until the viewer closes.
                frmXML.XML = ((XMLActivity)lstActivities.SelectedItems[0].Tag).GetXML(true, 0);
                frmXML.ShowDialog();
            }
        }

        private void mnuRestartProcess_Click(object sender, EventArgs e)
        {
            if (lstActivities.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select an activity");
            }
            else if (lstActivities.SelectedItems.Count > 1)
            {
                MessageBox.Show("Select only one activity");
            }
            else
            {
                XMLActivity xmlActivity = (XMLActivity)(this.lstActivities.SelectedItems[0].Tag);
                ProcessInstanceManager pim = new ProcessInstanceManager();
                // Only the ProcessId is handed over, and the manager loads the process itself
                // before being shown modally.
                pim.LoadProcess(xmlActivity.ProcessId);
                pim.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns contextMenuStrip1, created with it as container, so disposing
                // components also releases the menu.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. panel1 is docked to the top with the selectors, and panel2 fills the
        /// rest with the list. panel2 is added before panel1 because WinForms docks later-added
        /// controls first, which lets the top panel claim its strip before the fill. The Load event
        /// is wired to ActivityList_Load here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.cmbType = new ComboBox();
            this.label2 = new Label();
            this.btnLoad = new Button();
            this.cmbUsers = new ComboBox();
            this.label1 = new Label();
            this.panel2 = new Panel();
            this.lstActivities = new ListView();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.mnuDetails = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mnuRestartProcess = new ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbType);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnLoad);
            this.panel1.Controls.Add(this.cmbUsers);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(808, 127);
            this.panel1.TabIndex = 0;
            // 
            // cmbType
            // 
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new Point(86, 51);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new Size(363, 21);
            this.cmbType.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(16, 51);
            this.label2.Name = "label2";
            this.label2.Size = new Size(30, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Vista";
            // 
            // btnLoad
            // 
            this.btnLoad.Font = new Font("Garamond", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnLoad.Location = new Point(550, 17);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new Size(108, 21);
            this.btnLoad.TabIndex = 10;
            this.btnLoad.Text = "RESTART Process";
            this.btnLoad.Click += new EventHandler(this.btnLoad_Click);
            // 
            // cmbUsers
            // 
            this.cmbUsers.FormattingEnabled = true;
            this.cmbUsers.Location = new Point(86, 17);
            this.cmbUsers.Name = "cmbUsers";
            this.cmbUsers.Size = new Size(363, 21);
            this.cmbUsers.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "User";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lstActivities);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 127);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(808, 626);
            this.panel2.TabIndex = 1;
            // 
            // lstActivities
            // 
            this.lstActivities.ContextMenuStrip = this.contextMenuStrip1;
            this.lstActivities.Dock = DockStyle.Fill;
            this.lstActivities.FullRowSelect = true;
            this.lstActivities.GridLines = true;
            this.lstActivities.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lstActivities.Location = new Point(0, 0);
            this.lstActivities.Name = "lstActivities";
            this.lstActivities.Size = new Size(808, 626);
            this.lstActivities.TabIndex = 0;
            this.lstActivities.UseCompatibleStateImageBehavior = false;
            this.lstActivities.View = View.Details;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.mnuDetails,
                this.toolStripSeparator1,
                this.mnuRestartProcess});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(162, 76);
            // 
            // mnuDetails
            // 
            this.mnuDetails.Name = "mnuDetails";
            this.mnuDetails.Size = new Size(161, 22);
            this.mnuDetails.Text = "Activity Details";
            this.mnuDetails.Click += new EventHandler(this.mnuDetails_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(158, 6);
            // 
            // mnuRestartProcess
            // 
            this.mnuRestartProcess.Name = "mnuRestartProcess";
            this.mnuRestartProcess.Size = new Size(161, 22);
            this.mnuRestartProcess.Text = "Restart Process";
            this.mnuRestartProcess.Click += new EventHandler(this.mnuRestartProcess_Click);
            // 
            // ActivityList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ActivityList";
            this.Size = new Size(808, 753);
            this.Load += new EventHandler(this.ActivityList_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
