namespace vMailOutlookToGmailMigration
{
    partial class vMailOutlookToGmailMigration
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderNowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.fastObjectListView1 = new BrightIdeasSoftware.FastObjectListView();
            this.olvColumnFrom = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnSubject = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnDate = new BrightIdeasSoftware.OLVColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.tabPageFolders = new System.Windows.Forms.TabPage();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.tabPageMail = new System.Windows.Forms.TabPage();
            this.treeViewMails = new System.Windows.Forms.TreeView();
            this.tabPageContact = new System.Windows.Forms.TabPage();
            this.treeViewContact = new System.Windows.Forms.TreeView();
            this.tabPageCalendar = new System.Windows.Forms.TabPage();
            this.treeViewCalendar = new System.Windows.Forms.TreeView();
            this.tabPageTask = new System.Windows.Forms.TabPage();
            this.treeViewTask = new System.Windows.Forms.TreeView();
            this.tabPageNotes = new System.Windows.Forms.TabPage();
            this.treeViewNotes = new System.Windows.Forms.TreeView();
            this.tabPageJournal = new System.Windows.Forms.TabPage();
            this.treeViewJournal = new System.Windows.Forms.TreeView();
            this.labelFrom = new System.Windows.Forms.Label();
            this.textBoxszFrom = new System.Windows.Forms.TextBox();
            this.labelTo = new System.Windows.Forms.Label();
            this.textBoxszTo = new System.Windows.Forms.TextBox();
            this.labelCc = new System.Windows.Forms.Label();
            this.textBoxszCc = new System.Windows.Forms.TextBox();
            this.labelSubject = new System.Windows.Forms.Label();
            this.textBoxszSubject = new System.Windows.Forms.TextBox();
            this.labelDate = new System.Windows.Forms.Label();
            this.textBoxszDate = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip1
            //
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.TabIndex = 0;
            //
            // fileToolStripMenuItem
            //
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            //
            // openToolStripMenuItem
            //
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            //
            // exitToolStripMenuItem
            //
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            //
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.orderNowToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            //
            // orderNowToolStripMenuItem
            //
            this.orderNowToolStripMenuItem.Name = "orderNowToolStripMenuItem";
            this.orderNowToolStripMenuItem.Text = "Order Now";
            this.orderNowToolStripMenuItem.Click += new System.EventHandler(this.orderNowToolStripMenuItem_Click);
            //
            // toolStrip1
            //
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripOpen,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton5});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabIndex = 1;
            //
            // toolStripOpen
            //
            this.toolStripOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripOpen.Name = "toolStripOpen";
            this.toolStripOpen.Text = "Open";
            this.toolStripOpen.Click += new System.EventHandler(this.toolStripOpen_Click);
            //
            // toolStripButton2
            //
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = "Save";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            //
            // toolStripButton3
            //
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "Support";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            //
            // toolStripButton5
            //
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Text = "Exit";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(984, 587);
            this.splitContainer1.SplitterDistance = 340;
            this.splitContainer1.TabIndex = 2;
            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.tabPageFolders);
            this.tabControl1.Controls.Add(this.tabPageMail);
            this.tabControl1.Controls.Add(this.tabPageContact);
            this.tabControl1.Controls.Add(this.tabPageCalendar);
            this.tabControl1.Controls.Add(this.tabPageTask);
            this.tabControl1.Controls.Add(this.tabPageNotes);
            this.tabControl1.Controls.Add(this.tabPageJournal);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            //
            // tabPageFolders
            //
            this.tabPageFolders.Controls.Add(this.treeView1);
            this.tabPageFolders.Name = "tabPageFolders";
            this.tabPageFolders.Text = "Folders";
            //
            // treeView1
            //
            this.treeView1.CheckBoxes = true;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            //
            // tabPageMail
            //
            this.tabPageMail.Controls.Add(this.treeViewMails);
            this.tabPageMail.Name = "tabPageMail";
            this.tabPageMail.Text = "Mail";
            //
            // treeViewMails
            //
            this.treeViewMails.CheckBoxes = true;
            this.treeViewMails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewMails.HideSelection = false;
            this.treeViewMails.ImageIndex = 0;
            this.treeViewMails.ImageList = this.imageList1;
            this.treeViewMails.Name = "treeViewMails";
            this.treeViewMails.SelectedImageIndex = 0;
            this.treeViewMails.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMails_AfterCheck);
            this.treeViewMails.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMails_AfterSelect);
            //
            // tabPageContact
            //
            this.tabPageContact.Controls.Add(this.treeViewContact);
            this.tabPageContact.Name = "tabPageContact";
            this.tabPageContact.Text = "Contact";
            //
            // treeViewContact
            //
            this.treeViewContact.CheckBoxes = true;
            this.treeViewContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewContact.HideSelection = false;
            this.treeViewContact.ImageIndex = 0;
            this.treeViewContact.ImageList = this.imageList1;
            this.treeViewContact.Name = "treeViewContact";
            this.treeViewContact.SelectedImageIndex = 0;
            this.treeViewContact.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewContact_AfterCheck);
            this.treeViewContact.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewContact_AfterSelect);
            //
            // tabPageCalendar
            //
            this.tabPageCalendar.Controls.Add(this.treeViewCalendar);
            this.tabPageCalendar.Name = "tabPageCalendar";
            this.tabPageCalendar.Text = "Calendar";
            //
            // treeViewCalendar
            //
            this.treeViewCalendar.CheckBoxes = true;
            this.treeViewCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewCalendar.HideSelection = false;
            this.treeViewCalendar.ImageIndex = 0;
            this.treeViewCalendar.ImageList = this.imageList1;
            this.treeViewCalendar.Name = "treeViewCalendar";
            this.treeViewCalendar.SelectedImageIndex = 0;
            this.treeViewCalendar.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCalendar_AfterCheck);
            this.treeViewCalendar.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCalendar_AfterSelect);
            //
            // tabPageTask
            //
            this.tabPageTask.Controls.Add(this.treeViewTask);
            this.tabPageTask.Name = "tabPageTask";
            this.tabPageTask.Text = "Task";
            //
            // treeViewTask
            //
            this.treeViewTask.CheckBoxes = true;
            this.treeViewTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewTask.HideSelection = false;
            this.treeViewTask.ImageIndex = 0;
            this.treeViewTask.ImageList = this.imageList1;
            this.treeViewTask.Name = "treeViewTask";
            this.treeViewTask.SelectedImageIndex = 0;
            this.treeViewTask.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewTask_AfterCheck);
            this.treeViewTask.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewTask_AfterSelect);
            //
            // tabPageNotes
            //
            this.tabPageNotes.Controls.Add(this.treeViewNotes);
            this.tabPageNotes.Name = "tabPageNotes";
            this.tabPageNotes.Text = "Notes";
            //
            // treeViewNotes
            //
            this.treeViewNotes.CheckBoxes = true;
            this.treeViewNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewNotes.HideSelection = false;
            this.treeViewNotes.ImageIndex = 0;
            this.treeViewNotes.ImageList = this.imageList1;
            this.treeViewNotes.Name = "treeViewNotes";
            this.treeViewNotes.SelectedImageIndex = 0;
            this.treeViewNotes.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewNotes_AfterCheck);
            this.treeViewNotes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewNotes_AfterSelect);
            //
            // tabPageJournal
            //
            this.tabPageJournal.Controls.Add(this.treeViewJournal);
            this.tabPageJournal.Name = "tabPageJournal";
            this.tabPageJournal.Text = "Journal";
            //
            // treeViewJournal
            //
            this.treeViewJournal.CheckBoxes = true;
            this.treeViewJournal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewJournal.HideSelection = false;
            this.treeViewJournal.ImageIndex = 0;
            this.treeViewJournal.ImageList = this.imageList1;
            this.treeViewJournal.Name = "treeViewJournal";
            this.treeViewJournal.SelectedImageIndex = 0;
            this.treeViewJournal.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewJournal_AfterCheck);
            this.treeViewJournal.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewJournal_AfterSelect);
            //
            // imageList1
            //
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            //
            // splitContainer2
            //
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.fastObjectListView1);
            this.splitContainer2.Panel2.Controls.Add(this.webBrowser1);
            this.splitContainer2.Panel2.Controls.Add(this.listView1);
            this.splitContainer2.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer2.Size = new System.Drawing.Size(700, 587);
            this.splitContainer2.SplitterDistance = 220;
            this.splitContainer2.TabIndex = 0;
            //
            // fastObjectListView1
            //
            this.fastObjectListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnFrom,
            this.olvColumnSubject,
            this.olvColumnDate});
            this.fastObjectListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fastObjectListView1.HideSelection = false;
            this.fastObjectListView1.Name = "fastObjectListView1";
            this.fastObjectListView1.TabIndex = 0;
            this.fastObjectListView1.SelectedIndexChanged += new System.EventHandler(this.fastObjectListView1_SelectedIndexChanged);
            //
            // olvColumnFrom
            //
            this.olvColumnFrom.AspectName = "szFrom";
            this.olvColumnFrom.Text = "From";
            this.olvColumnFrom.Width = 200;
            //
            // olvColumnSubject
            //
            this.olvColumnSubject.AspectName = "szSubject";
            this.olvColumnSubject.Text = "Subject";
            this.olvColumnSubject.Width = 300;
            //
            // olvColumnDate
            //
            this.olvColumnDate.AspectName = "szDate";
            this.olvColumnDate.Text = "Date";
            this.olvColumnDate.Width = 160;
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelFrom, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxszFrom, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelTo, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxszTo, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelCc, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxszCc, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelSubject, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxszSubject, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelDate, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxszDate, 1, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.Size = new System.Drawing.Size(700, 135);
            this.tableLayoutPanel1.TabIndex = 0;
            //
            // labelFrom
            //
            this.labelFrom.AutoSize = true;
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Text = "From :";
            //
            // textBoxszFrom
            //
            this.textBoxszFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxszFrom.Name = "textBoxszFrom";
            this.textBoxszFrom.ReadOnly = true;
            //
            // labelTo
            //
            this.labelTo.AutoSize = true;
            this.labelTo.Name = "labelTo";
            this.labelTo.Text = "To :";
            //
            // textBoxszTo
            //
            this.textBoxszTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxszTo.Name = "textBoxszTo";
            this.textBoxszTo.ReadOnly = true;
            //
            // labelCc
            //
            this.labelCc.AutoSize = true;
            this.labelCc.Name = "labelCc";
            this.labelCc.Text = "Cc :";
            //
            // textBoxszCc
            //
            this.textBoxszCc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxszCc.Name = "textBoxszCc";
            this.textBoxszCc.ReadOnly = true;
            //
            // labelSubject
            //
            this.labelSubject.AutoSize = true;
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Text = "Subject :";
            //
            // textBoxszSubject
            //
            this.textBoxszSubject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxszSubject.Name = "textBoxszSubject";
            this.textBoxszSubject.ReadOnly = true;
            //
            // labelDate
            //
            this.labelDate.AutoSize = true;
            this.labelDate.Name = "labelDate";
            this.labelDate.Text = "Date :";
            //
            // textBoxszDate
            //
            this.textBoxszDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxszDate.Name = "textBoxszDate";
            this.textBoxszDate.ReadOnly = true;
            //
            // listView1
            //
            this.listView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(700, 40);
            this.listView1.TabIndex = 1;
            this.listView1.View = System.Windows.Forms.View.List;
            //
            // webBrowser1
            //
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.TabIndex = 2;
            //
            // vMailOutlookToGmailMigration
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 636);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "vMailOutlookToGmailMigration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Outlook to Gmail Migration";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orderNowToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripOpen;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private BrightIdeasSoftware.FastObjectListView fastObjectListView1;
        private BrightIdeasSoftware.OLVColumn olvColumnFrom;
        private BrightIdeasSoftware.OLVColumn olvColumnSubject;
        private BrightIdeasSoftware.OLVColumn olvColumnDate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.TabPage tabPageFolders;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TabPage tabPageMail;
        private System.Windows.Forms.TreeView treeViewMails;
        private System.Windows.Forms.TabPage tabPageContact;
        private System.Windows.Forms.TreeView treeViewContact;
        private System.Windows.Forms.TabPage tabPageCalendar;
        private System.Windows.Forms.TreeView treeViewCalendar;
        private System.Windows.Forms.TabPage tabPageTask;
        private System.Windows.Forms.TreeView treeViewTask;
        private System.Windows.Forms.TabPage tabPageNotes;
        private System.Windows.Forms.TreeView treeViewNotes;
        private System.Windows.Forms.TabPage tabPageJournal;
        private System.Windows.Forms.TreeView treeViewJournal;
        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.TextBox textBoxszFrom;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.TextBox textBoxszTo;
        private System.Windows.Forms.Label labelCc;
        private System.Windows.Forms.TextBox textBoxszCc;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.TextBox textBoxszSubject;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.TextBox textBoxszDate;
    }
}
