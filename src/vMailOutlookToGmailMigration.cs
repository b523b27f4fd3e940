/*
 * Loads Outlook PST/OST files chosen by the user into a Windows Forms window and lists the items
 * of whichever folder is selected. A thread-pool worker opens each file with Aspose's
 * PersonalStorage and mirrors its folder hierarchy into an all-folders tree. It then rebuilds the
 * same folders into six category trees (mail, contact, calendar, task, notes, journal), choosing
 * each folder's tree by its container class. Tree changes are marshalled to the UI thread through
 * MailFrom.Invoke while the modal progress window keeps that thread pumping messages, and the
 * fields callback, scanningProcess, OSTFilePath and FolderList carry state between the worker's
 * steps. Each folder becomes a clsFolderList whose FullPath, the path text of its tree node, ties
 * a selected node in any tree back to its folder, whose messages are read once and cached. Smaller
 * helpers pick folder icons, cascade check boxes, write bytes to a file, convert RTF to HTML and
 * decode RFC 2047 encoded words.
 */
using Aspose.Email.Storage.Pst;
using Microsoft.Exchange.WebServices.Data;
using MRG.Controls.UI;
using Paravit;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using vsCommanApi;
using vsoftware;

namespace vMailOutlookToGmailMigration
{
    public partial class vMailOutlookToGmailMigration : Form
    {
        #region Field
        /// <summary>
        /// Path of the file whose folders PopulateTreeView is placing at the moment. It is both the
        /// text of that file's root node in a category tree and the prefix stripped from each
        /// folder's FullPath before the path is split into segments.
        /// </summary>
        private string OSTFilePath = "";
        /// <summary>
        /// Progress window of the running scan, taken from bw_DoWork's argument and set back to
        /// null when the scan ends. Every use first tests it for null, so steps that run outside a
        /// scan report nothing and do not fail.
        /// </summary>
        private IProgressCallback callback = null;
        /// <summary>
        /// True only while bw_DoWork runs. PopulateTreeView adds nothing while it is false, so
        /// building a category tree has effect only inside a scan.
        /// </summary>
        private bool scanningProcess = false;
        /// <summary>
        /// Reset to false by each tree's AfterSelect handler right before a folder is previewed.
        /// </summary>
        private bool abortProcess = false;
        /// <summary>
        /// Folder list of the file being placed into a category tree. PopulateTreeView assigns the
        /// file's own list object here, so after a scan this field refers to the last file's entry
        /// in sourceFileListData rather than holding a separate copy.
        /// </summary>
        private List<clsFolderList> FolderList = new List<clsFolderList>();
        /// <summary>
        /// Folders placed in the mail tree: those whose container class names none of contact,
        /// appointment, stickynote, task or journal. This list and the five below grow with each
        /// pass of each scan and are emptied only when a new set of files is opened.
        /// </summary>
        private List<clsFolderList> FolderListMail = new List<clsFolderList>();
        /// <summary>
        /// Folders whose container class contains contact, in any letter case.
        /// </summary>
        private List<clsFolderList> FolderListContact = new List<clsFolderList>();
        /// <summary>
        /// Calendar folders, matched by a container class containing appointment.
        /// </summary>
        private List<clsFolderList> FolderListCalendar = new List<clsFolderList>();
        /// <summary>
        /// Folders whose container class contains task.
        /// </summary>
        private List<clsFolderList> FolderListTask = new List<clsFolderList>();
        /// <summary>
        /// Notes folders, matched by a container class containing stickynote.
        /// </summary>
        private List<clsFolderList> FolderListNotes = new List<clsFolderList>();
        /// <summary>
        /// Folders whose container class contains journal.
        /// </summary>
        private List<clsFolderList> FolderListJournal = new List<clsFolderList>();
        /// <summary>
        /// One entry per file chosen in the open dialog, in the dialog's order. Each entry holds
        /// the file path and, once scanned, every folder of that file; TreeMessagePreview searches
        /// all entries to map a selected node back to its folder.
        /// </summary>
        private List<sourceFileList> sourceFileListData = new List<sourceFileList>();
        /// <summary>
        /// Folder whose items were listed last, or null when the selected node matched no folder.
        /// </summary>
        private clsFolderList currentFolderInfo = null;
        /// <summary>
        /// Messages of the listed folder, in the order that each row's szNo indexes. It refers to
        /// the folder's cached MessageList itself, so both names reach the same list.
        /// </summary>
        private List<Aspose.Email.Mapi.MapiMessage> tempMessageList = new List<Aspose.Email.Mapi.MapiMessage>();
        /// <summary>
        /// Folder under the user's temp directory, kept with a trailing separator so that a file
        /// name can be appended to it directly; the constructor creates it.
        /// </summary>
        private string EDBTempPath = "";
        /// <summary>
        /// Caption of the visible tab, stored by tabControl1_SelectedIndexChanged; it stays empty
        /// until the selected tab first changes.
        /// </summary>
        private string CurrentNavBar = "";
        private ProductDetails pd = new ProductDetails();
        private string SoftwareAs = "";
        /// <summary>
        /// Supplies icons for listView1's small image list, which the constructor creates and hands
        /// to it.
        /// </summary>
        private IconListManager _iconListManager;
        /// <summary>
        /// Control used for each InvokeRequired test and Invoke call. It is the form itself, so all
        /// marshalled work runs on the form's UI thread.
        /// </summary>
        private Control MailFrom;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the form, the icon lists and the temp folder; no file is opened and all folder
        /// lists stay empty until the user picks files.
        /// </summary>
        public vMailOutlookToGmailMigration()
        {
            InitializeComponent();
            // Blank placeholder icons, one per kind that GetImageIndex tells apart.
            for (int i = 0; i < 11; i++)
            {
                imageList1.Images.Add(new Bitmap(16, 16));
            }
            // listView1 receives its own new, empty image list, separate from imageList1 that the
            // trees' icon indices refer to.
            listView1.SmallImageList = new ImageList();
            _iconListManager = new IconListManager(listView1.SmallImageList);
            MailFrom = this;
            // Example: with a temp path of C:\Temp\ this gives
            // C:\Temp\vMailOutlookToGmailMigration\, the separator added so names can be appended.
            EDBTempPath = Path.Combine(Path.GetTempPath(), "vMailOutlookToGmailMigration") + Path.DirectorySeparatorChar;
            // CreateDirectory does nothing when the folder already exists, so a second start of
            // the form reuses the same folder.
            Directory.CreateDirectory(EDBTempPath);
        }
        #endregion

        #region Event
        /// <summary>
        /// Fills the six category trees from every file in sourceFileListData and reports progress
        /// through the IProgressCallback passed as status. A status that is not an
        /// IProgressCallback leaves callback null, and PopulateTreeView and the finishing steps
        /// then skip their progress reporting.
        /// </summary>
        private void bw_DoWork(object status)
        {
            // Set before any tree is touched, because PopulateTreeView checks this flag and would
            // otherwise add nothing.
            scanningProcess = true;
            // StartOSTPSTScaningProcess, AddFolderNodes and PopulateTreeView all report through
            // this field rather than receiving the window as an argument.
            callback = status as IProgressCallback;
            // On the thread pool this is true, so the UI work goes through Invoke; the else branch
            // does the same work when the method is called on the UI thread itself.
            if (MailFrom.InvokeRequired)
            {
                // Invoke blocks the worker until the delegate has run on the UI thread. That is
                // possible only because the modal progress window keeps the UI thread's message
                // loop running while the worker is busy.
                MailFrom.Invoke(new MethodInvoker(delegate
                {
                    try
                    {
                        // The item list is hidden while the trees fill and made visible again in
                        // the finishing step below.
                        this.fastObjectListView1.Visible = false;
                        // BeginUpdate on all seven trees holds repainting until the matching
                        // EndUpdate calls after the scan, so the many nodes added one at a time
                        // are drawn once at the end.
                        treeViewContact.BeginUpdate();
                        treeViewCalendar.BeginUpdate();
                        treeViewTask.BeginUpdate();
                        treeViewNotes.BeginUpdate();
                        treeViewJournal.BeginUpdate();
                        treeViewMails.BeginUpdate();
                        treeView1.BeginUpdate();
                    }
                    catch { }
                }));
            }
            else
            {
                try
                {
                    // Same preparation as in the marshalled branch, run directly on the calling
                    // thread.
                    this.fastObjectListView1.Visible = false;
                    treeViewContact.BeginUpdate();
                    treeViewCalendar.BeginUpdate();
                    treeViewTask.BeginUpdate();
                    treeViewNotes.BeginUpdate();
                    treeViewJournal.BeginUpdate();
                    treeViewMails.BeginUpdate();
                    treeView1.BeginUpdate();
                }
                catch { }
            }

            try
            {
                // Files are scanned in the order they were chosen, so treeView1 and every category
                // tree receive one root node per file in that order.
                foreach (sourceFileList fL in sourceFileListData)
                {
                    // A failure in one file, such as a file that is no PST/OST, is swallowed here
                    // so the remaining files are still scanned. If StartOSTPSTScaningProcess is
                    // what failed, that file's six category passes are skipped as well.
                    try
                    {
                        // Must come first: it fills fL.FolderList with each folder's FullPath and
                        // treeView1 node, which all six passes below read.
                        StartOSTPSTScaningProcess(fL);
                        // Each pass walks every folder of the file again and keeps those of one
                        // kind; "All" keeps the folders that match none of the other five kinds.
                        PopulateTreeView("All", this.treeViewMails, fL);
                        PopulateTreeView("contact", this.treeViewContact, fL);
                        PopulateTreeView("calendar", this.treeViewCalendar, fL);
                        PopulateTreeView("task", this.treeViewTask, fL);
                        PopulateTreeView("notes", this.treeViewNotes, fL);
                        PopulateTreeView("journal", this.treeViewJournal, fL);
                    }
                    catch
                    {

                    }
                }

                // Finishing step: every root node in every tree is checked, expanded and selected,
                // and then the trees' repaint hold is released.
                if (MailFrom.InvokeRequired)
                {
                    MailFrom.Invoke(new MethodInvoker(delegate
                    {
                        try
                        {
                            this.fastObjectListView1.Visible = true;
                            if (callback != null)
                            {
                                // This text stays in the progress window until callback.End below.
                                callback.SetText("Please wait loading folder tree");
                            }
                            // Setting Checked raises AfterCheck, whose handler passes the state
                            // down through HasCheckedChildNodes, so checking a root checks every
                            // folder of that file.
                            foreach (TreeNode node in treeView1.Nodes)
                            {
                                node.Checked = true;
                                node.ExpandAll();
                                // Each change of selection raises AfterSelect, which previews the
                                // node; after the loop the last file's root is selected. A root
                                // node's path is the bare file path, which matches no folder, so
                                // the item list ends up empty.
                                treeView1.SelectedNode = node;
                            }
                            // treeView1 is released right after its own loop; the six category
                            // trees are released only after all of their loops have run.
                            treeView1.EndUpdate();

                            // The six category trees get the same check, expand and select
                            // treatment as treeView1.
                            foreach (TreeNode node in treeViewMails.Nodes)
                            {
                                node.Checked = true;
                                node.ExpandAll();
                                treeViewMails.SelectedNode = node;
                            }
                            foreach (TreeNode node in treeViewContact.Nodes)
                            {
                                node.Checked = true;
                                node.ExpandAll();
                                treeViewContact.SelectedNode = node;
                            }
                            foreach (TreeNode node in treeViewNotes.Nodes)
                            {
                                node.Checked = true;
                                node.ExpandAll();
                                treeViewNotes.SelectedNode = node;
                            }
                            foreach (TreeNode node in treeViewTask.Nodes)
                            {
                                node.Checked = true;
                                node.ExpandAll();
                                treeViewTask.SelectedNode = node;
                            }
                            foreach (TreeNode node in treeViewJournal.Nodes)
                            {
                                node.Checked = true;
                                node.ExpandAll();
                                treeViewJournal.SelectedNode = node;
                            }
                            foreach (TreeNode node in treeViewCalendar.Nodes)
                            {
                                node.Checked = true;
                                node.ExpandAll();
                                treeViewCalendar.SelectedNode = node;
                            }

                            // These six EndUpdate calls pair with the BeginUpdate calls made
                            // before the scan.
                            treeViewContact.EndUpdate();
                            treeViewCalendar.EndUpdate();
                            treeViewTask.EndUpdate();
                            treeViewNotes.EndUpdate();
                            treeViewJournal.EndUpdate();
                            treeViewMails.EndUpdate();
                        }
                        catch { }
                    }));
                }
                else
                {
                    try
                    {
                        // Same finishing step as the marshalled branch, except that Expand opens
                        // only each root's direct children where that branch calls ExpandAll.
                        this.fastObjectListView1.Visible = true;
                        if (callback != null)
                        {
                            callback.SetText("Please wait loading folder tree");
                        }
                        foreach (TreeNode node in treeView1.Nodes)
                        {
                            node.Checked = true;
                            node.Expand();
                            treeView1.SelectedNode = node;
                        }
                        treeView1.EndUpdate();

                        foreach (TreeNode node in treeViewMails.Nodes)
                        {
                            node.Checked = true;
                            node.Expand();
                            treeViewMails.SelectedNode = node;
                        }
                        foreach (TreeNode node in treeViewContact.Nodes)
                        {
                            node.Checked = true;
                            node.Expand();
                            treeViewContact.SelectedNode = node;
                        }
                        foreach (TreeNode node in treeViewNotes.Nodes)
                        {
                            node.Checked = true;
                            node.Expand();
                            treeViewNotes.SelectedNode = node;
                        }
                        foreach (TreeNode node in treeViewTask.Nodes)
                        {
                            node.Checked = true;
                            node.Expand();
                            treeViewTask.SelectedNode = node;
                        }
                        foreach (TreeNode node in treeViewJournal.Nodes)
                        {
                            node.Checked = true;
                            node.Expand();
                            treeViewJournal.SelectedNode = node;
                        }
                        foreach (TreeNode node in treeViewCalendar.Nodes)
                        {
                            node.Checked = true;
                            node.Expand();
                            treeViewCalendar.SelectedNode = node;
                        }

                        treeViewContact.EndUpdate();
                        treeViewCalendar.EndUpdate();
                        treeViewTask.EndUpdate();
                        treeViewNotes.EndUpdate();
                        treeViewJournal.EndUpdate();
                        treeViewMails.EndUpdate();
                    }
                    catch { }
                }
                // The progress window is ended and callback cleared on both the normal and the
                // failing path, so no later step reports to a closed window.
                if (callback != null)
                {
                    callback.End();
                }
                callback = null;
            }
            catch
            {
                // Any exception that escapes the steps above ends the progress window the same way
                // as the normal path.
                if (callback != null)
                {
                    callback.End();
                }
                callback = null;
            }
            // Cleared last, after callback is gone, so any PopulateTreeView call made after the
            // scan adds nothing.
            scanningProcess = false;
        }
        #endregion

        #region Procedure
        /// <summary>
        /// Adds one root node titled with folList's file path to treeView and rebuilds beneath it
        /// those folders of folList whose container class fits FolderCls ("All", "contact",
        /// "calendar", "task", "notes" or "journal"), appending each to the matching FolderList
        /// field. Folders are placed by their path relative to the file, creating each missing
        /// segment once, so sibling folders share parent nodes. Any other FolderCls adds only an
        /// empty root. Nothing happens unless scanningProcess is set and folList is not null; off
        /// the UI thread the whole build runs inside one Invoke.
        /// </summary>
        private void PopulateTreeView(string FolderCls,TreeView treeView, sourceFileList folList)
        {
            // From the worker this is true, so the entire pass runs on the UI thread and the
            // worker waits for it to finish; the else branch below is the same build run directly,
            // plus a short pause per folder.
            if (MailFrom.InvokeRequired)
            {
                MailFrom.Invoke(new MethodInvoker(delegate
                {
                    try
                    {
                        if (scanningProcess)
                        {
                            if (folList != null)
                            {
                                // Both fields are overwritten on each call and keep pointing at
                                // the last file once the scan is over.
                                OSTFilePath = folList.FilePath;
                                this.FolderList = folList.FolderList;
                                // The root's text is the full file path, so nodes beneath it get
                                // the same FullPath as the matching treeView1 nodes;
                                // TreeMessagePreview and the TreeNode match below rely on that.
                                // The root is added even when the file has no folder of this kind.
                                TreeNode node = treeView.Nodes.Add(OSTFilePath);
                                // The backslash matches the separator in the FullPath strings
                                // taken from treeView1 nodes; s counts folders for the progress
                                // bar.
                                char seperator = '\\'; int s = 0;
                                if (this.FolderList != null)
                                {
                                    try
                                    {
                                        if (callback != null)
                                        {

                                            // The bar restarts at zero for each of the six passes
                                            // over each file, so its range is this file's folder
                                            // count, not the size of the whole scan.
                                            callback.Begin(0, this.FolderList.Count);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    foreach (clsFolderList item in this.FolderList)
                                    {
                                        try
                                        {
                                            if (callback != null)
                                            {

                                                // Example: for a folder path C:\mail\a.pst\Top\Inbox
                                                // with OSTFilePath C:\mail\a.pst the window shows
                                                // [\Top\Inbox]. A null FullPath throws here, and
                                                // only this progress update is skipped.
                                                callback.SetText("Please wait - Build Folder Tree [" + item.FullPath.Replace(OSTFilePath, "") + "]");
                                                callback.StepTo(s);
                                                // s advances only while a progress window exists.
                                                s++;
                                            }
                                        }
                                        catch
                                        {
                                        }

                                        #region All Items
                                        try
                                        {
                                            // The mail tree takes each folder whose container
                                            // class names none of the five other kinds; the class
                                            // is lower-cased first, so IPF.Contact and ipf.contact
                                            // count alike. A null class throws, is caught at the
                                            // end of the folder's step, and the folder joins no
                                            // category list.
                                            if (FolderCls == "All")
                                            {
                                                string imagePath = "";
                                                TreeNode updateNode = null;
                                                string ItemFullPath = item.FullPath;
                                                if (ItemFullPath != null)
                                                {
                                                    if (!item.folderInfo.ContainerClass.ToLower().Contains("contact")
                                                    && !item.folderInfo.ContainerClass.ToLower().Contains("appointment")
                                                    && !item.folderInfo.ContainerClass.ToLower().Contains("stickynote")
                                                    && !item.folderInfo.ContainerClass.ToLower().Contains("task")
                                                    && !item.folderInfo.ContainerClass.ToLower().Contains("journal"))
                                                    {
                                                        try
                                                        {

                                                            // folderList ends up as the same object as item, so
                                                            // the FullPath and TreeNode set below change the
                                                            // entry inside folList.FolderList itself, and that
                                                            // same entry is what goes into the category list.
                                                            clsFolderList folderList = new clsFolderList();
                                                            folderList = item;
                                                            folderList.FullPath = ItemFullPath;
                                                            // Example: C:\mail\a.pst\Top\Inbox becomes
                                                            // \Top\Inbox, which splits into an empty first part,
                                                            // Top and Inbox; the empty part is skipped below.
                                                            ItemFullPath = ItemFullPath.Replace(OSTFilePath, "");
                                                            foreach (var item1 in ItemFullPath.Split(seperator))
                                                            {
                                                                try
                                                                {
                                                                    if (item1 != "")
                                                                    {
                                                                        try
                                                                        {
                                                                            // imagePath grows by one segment per step, giving
                                                                            // the keys Top\ and then Top\Inbox\; each key names
                                                                            // one position below this file's root.
                                                                            imagePath = imagePath + item1 + seperator;
                                                                            // The name changes per segment but the class is
                                                                            // always the leaf folder's, so a parent segment
                                                                            // created here takes the class icon of the folder
                                                                            // that created it; under a contact folder, Top would
                                                                            // get icon 1.
                                                                            int imageIndex = GetImageIndex(item1, item.folderInfo.ContainerClass);

                                                                            // Find searches every level below the file root by
                                                                            // key, so a segment already made for an earlier
                                                                            // folder is reused rather than added twice; files
                                                                            // never share nodes because each has its own root.
                                                                            TreeNode[] node1 = node.Nodes.Find(imagePath, true);
                                                                            if (node1.Length == 0)
                                                                            {
                                                                                // updateNode is null only for the first segment,
                                                                                // which goes directly under the file root; each
                                                                                // later missing segment goes under the segment
                                                                                // before it.
                                                                                if (updateNode == null)
                                                                                {
                                                                                    updateNode = node.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                    // When the new node's path equals that of the
                                                                                    // folder's current TreeNode, the folder is moved
                                                                                    // from its treeView1 node to this category-tree
                                                                                    // node. Only the segment carrying the folder's own
                                                                                    // path can match.
                                                                                    if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                    {
                                                                                        folderList.TreeNode = updateNode;
                                                                                    }

                                                                                }
                                                                                else
                                                                                {
                                                                                    // A deeper segment hangs under the previous one,
                                                                                    // keyed by its cumulative path.
                                                                                    updateNode = updateNode.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                    if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                    {
                                                                                        folderList.TreeNode = updateNode;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                // An existing segment just becomes the parent for
                                                                                // the next one. The TreeNode match is made only on
                                                                                // newly added nodes, so an existing leaf does not
                                                                                // repoint the folder.
                                                                                updateNode = node1[0];
                                                                            }
                                                                        }
                                                                        catch
                                                                        {

                                                                        }
                                                                    }
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }
                                                            // The folder is added once per pass, whether or not
                                                            // any segment had to be created.
                                                            FolderListMail.Add(folderList);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }

                                            }
                                            #endregion

                                            #region Contact
                                            else if (FolderCls == "contact")
                                            {
                                                // Same walk as the mail tree, with its own fresh
                                                // path accumulator and parent pointer for each
                                                // folder.
                                                string imagePath = "";
                                                TreeNode updateNode = null;
                                                string ItemFullPath = item.FullPath;
                                                if (ItemFullPath != null)
                                                {
                                                    try
                                                    {
                                                        // Only folders whose class contains contact, in any
                                                        // case, take part; all others leave the contact tree
                                                        // unchanged apart from the root.
                                                        if (item.folderInfo.ContainerClass.ToLower().Contains("contact"))
                                                        {
                                                            try
                                                            {

                                                                // As in the mail branch, the shared entry is changed
                                                                // in place rather than copied.
                                                                clsFolderList folderList = new clsFolderList();
                                                                folderList = item;
                                                                folderList.FullPath = ItemFullPath;
                                                                ItemFullPath = ItemFullPath.Replace(OSTFilePath, "");
                                                                // Here the per-segment try sits inside the empty
                                                                // check, so a failing segment is skipped and the
                                                                // next segment is still tried.
                                                                foreach (var item1 in ItemFullPath.Split(seperator))
                                                                {
                                                                    if (item1 != "")
                                                                    {
                                                                        try
                                                                        {
                                                                            imagePath = imagePath + item1 + seperator;
                                                                            int imageIndex = GetImageIndex(item1, item.folderInfo.ContainerClass);

                                                                            // Keys only have to be unique below this tree's root
                                                                            // for the current file.
                                                                            TreeNode[] node1 = node.Nodes.Find(imagePath, true);
                                                                            if (node1.Length == 0)
                                                                            {
                                                                                if (updateNode == null)
                                                                                {
                                                                                    updateNode = node.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                    // Moves the contact folder's TreeNode to its node in
                                                                                    // the contact tree when the paths match.
                                                                                    if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                    {
                                                                                        folderList.TreeNode = updateNode;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    updateNode = updateNode.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                    if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                    {
                                                                                        folderList.TreeNode = updateNode;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                updateNode = node1[0];
                                                                            }
                                                                        }
                                                                        catch
                                                                        {

                                                                        }
                                                                    }
                                                                }
                                                                // Each contact folder of each file is appended;
                                                                // duplicates build up only if the same file is
                                                                // chosen twice.
                                                                FolderListContact.Add(folderList);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region Calendar
                                            else if (FolderCls == "calendar")
                                            {
                                                string imagePath = "";
                                                TreeNode updateNode = null;
                                                string ItemFullPath = item.FullPath;
                                                if (ItemFullPath != null)
                                                {
                                                    try
                                                    {
                                                        // Calendar folders are those whose class contains
                                                        // appointment, such as IPF.Appointment.
                                                        if (item.folderInfo.ContainerClass.ToLower().Contains("appointment"))
                                                        {
                                                            try
                                                            {

                                                                // The entry from folList is reused, so the calendar
                                                                // tree and the calendar list point at the same
                                                                // object.
                                                                clsFolderList folderList = new clsFolderList();
                                                                folderList = item;
                                                                folderList.FullPath = ItemFullPath;
                                                                ItemFullPath = ItemFullPath.Replace(OSTFilePath, "");
                                                                foreach (var item1 in ItemFullPath.Split(seperator))
                                                                {
                                                                    if (item1 != "")
                                                                    {
                                                                        try
                                                                        {
                                                                            // Cumulative key, as in the mail tree: Calendar\ for
                                                                            // a top-level calendar folder.
                                                                            imagePath = imagePath + item1 + seperator;
                                                                            int imageIndex = GetImageIndex(item1, item.folderInfo.ContainerClass);

                                                                            TreeNode[] node1 = node.Nodes.Find(imagePath, true);
                                                                            if (node1.Length == 0)
                                                                            {
                                                                                if (updateNode == null)
                                                                                {
                                                                                    // A segment that is missing at the top level is
                                                                                    // added directly under the file root.
                                                                                    updateNode = node.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                    if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                    {
                                                                                        folderList.TreeNode = updateNode;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    updateNode = updateNode.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                    if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                    {
                                                                                        folderList.TreeNode = updateNode;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                updateNode = node1[0];
                                                                            }
                                                                        }
                                                                        catch
                                                                        {

                                                                        }
                                                                    }
                                                                }
                                                                // Appended after its path is in place in the
                                                                // calendar tree.
                                                                FolderListCalendar.Add(folderList);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region Notes
                                            else if (FolderCls == "notes")
                                            {
                                                string imagePath = "";
                                                TreeNode updateNode = null;
                                                string ItemFullPath = item.FullPath;
                                                if (ItemFullPath != null)
                                                {
                                                    try
                                                    {
                                                        // Notes are matched on stickynote, as in
                                                        // IPF.StickyNote; the path walk is the mail tree's.
                                                        if (item.folderInfo.ContainerClass.ToLower().Contains("stickynote"))
                                                        {
                                                            try
                                                            {

                                                                clsFolderList folderList = new clsFolderList();
                                                                folderList = item;
                                                                folderList.FullPath = ItemFullPath;
                                                                ItemFullPath = ItemFullPath.Replace(OSTFilePath, "");
                                                                // The empty check sits inside the per-segment try
                                                                // here, so one bad segment is skipped while the rest
                                                                // are still tried.
                                                                foreach (var item1 in ItemFullPath.Split(seperator))
                                                                {
                                                                    try
                                                                    {
                                                                        if (item1 != "")
                                                                        {
                                                                            imagePath = imagePath + item1 + seperator;
                                                                            int imageIndex = GetImageIndex(item1, item.folderInfo.ContainerClass);

                                                                            // Looks for the segment anywhere below this file's
                                                                            // root in the notes tree.
                                                                            TreeNode[] node1 = node.Nodes.Find(imagePath, true);
                                                                            if (node1.Length == 0)
                                                                            {
                                                                                if (updateNode == null)
                                                                                {
                                                                                    updateNode = node.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                    if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                    {
                                                                                        folderList.TreeNode = updateNode;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    updateNode = updateNode.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                    if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                    {
                                                                                        folderList.TreeNode = updateNode;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                updateNode = node1[0];
                                                                            }
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                                // The notes folder is appended once per pass over
                                                                // its file.
                                                                FolderListNotes.Add(folderList);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region Task
                                            else if (FolderCls == "task")
                                            {
                                                string imagePath = "";
                                                TreeNode updateNode = null;
                                                string ItemFullPath = item.FullPath;
                                                if (ItemFullPath != null)
                                                {
                                                    try
                                                    {
                                                        // Any class containing task matches, so IPF.Task
                                                        // folders land here; the mail branch excludes the
                                                        // same classes.
                                                        if (item.folderInfo.ContainerClass.ToLower().Contains("task"))
                                                        {
                                                            try
                                                            {

                                                                clsFolderList folderList = new clsFolderList();
                                                                folderList = item;
                                                                folderList.FullPath = ItemFullPath;
                                                                ItemFullPath = ItemFullPath.Replace(OSTFilePath, "");
                                                                // Split on backslashes, as in the other branches,
                                                                // with empty parts ignored.
                                                                foreach (var item1 in ItemFullPath.Split(seperator))
                                                                {
                                                                    if (item1 != "")
                                                                    {
                                                                        try
                                                                        {
                                                                            imagePath = imagePath + item1 + seperator;
                                                                            int imageIndex = GetImageIndex(item1, item.folderInfo.ContainerClass);

                                                                            TreeNode[] node1 = node.Nodes.Find(imagePath, true);
                                                                            if (node1.Length == 0)
                                                                            {
                                                                                if (updateNode == null)
                                                                                {
                                                                                    updateNode = node.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                    if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                    {
                                                                                        // Repoints the task folder at its node in the task
                                                                                        // tree.
                                                                                        folderList.TreeNode = updateNode;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    updateNode = updateNode.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                    if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                    {
                                                                                        folderList.TreeNode = updateNode;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                updateNode = node1[0];
                                                                            }
                                                                        }
                                                                        catch
                                                                        {
                                                                        }
                                                                    }
                                                                }
                                                                // Appended whether its nodes were new or already
                                                                // present.
                                                                FolderListTask.Add(folderList);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region Journal
                                            else if (FolderCls == "journal")
                                            {
                                                string imagePath = "";
                                                TreeNode updateNode = null;
                                                string ItemFullPath = item.FullPath;
                                                if (ItemFullPath != null)
                                                {
                                                    try
                                                    {
                                                        // Journal folders are those whose class contains
                                                        // journal; the walk below builds their paths like
                                                        // the other kinds.
                                                        if (item.folderInfo.ContainerClass.ToLower().Contains("journal"))
                                                        {
                                                            try
                                                            {

                                                                clsFolderList folderList = new clsFolderList();
                                                                folderList = item;
                                                                folderList.FullPath = ItemFullPath;
                                                                ItemFullPath = ItemFullPath.Replace(OSTFilePath, "");
                                                                foreach (var item1 in ItemFullPath.Split(seperator))
                                                                {
                                                                    if (item1 != "")
                                                                    {
                                                                        try
                                                                        {
                                                                            // One more segment on the key, such as Journal\ for
                                                                            // the top journal folder.
                                                                            imagePath = imagePath + item1 + seperator;
                                                                            int imageIndex = GetImageIndex(item1, item.folderInfo.ContainerClass);

                                                                            TreeNode[] node1 = node.Nodes.Find(imagePath, true);
                                                                            if (node1.Length == 0)
                                                                            {
                                                                                if (updateNode == null)
                                                                                {
                                                                                    updateNode = node.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                    if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                    {
                                                                                        folderList.TreeNode = updateNode;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    updateNode = updateNode.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                    if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                    {
                                                                                        folderList.TreeNode = updateNode;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                updateNode = node1[0];
                                                                            }
                                                                        }
                                                                        catch
                                                                        {
                                                                        }
                                                                    }
                                                                }
                                                                // Appended to the journal list after its path is
                                                                // built.
                                                                FolderListJournal.Add(folderList);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }));
            }
            else
            {
                // Same build as the marshalled branch above, run directly on the calling thread.
                if (scanningProcess)
                {
                    if (folList != null)
                    {
                        try
                        {
                            // Point OSTFilePath and FolderList at this file, as in the marshalled
                            // branch.
                            OSTFilePath = folList.FilePath;
                            this.FolderList = folList.FolderList;
                            // One root per call, titled with the full file path, as above.
                            TreeNode node = treeView.Nodes.Add(OSTFilePath);
                            char seperator = '\\'; int s = 0;
                            if (this.FolderList != null)
                            {
                                try
                                {
                                    if (callback != null)
                                    {

                                        // Progress range is this file's folder count.
                                        callback.Begin(0, this.FolderList.Count);
                                    }
                                }
                                catch
                                {
                                }
                                // Folders are visited in fL.FolderList's order, parent before
                                // child.
                                foreach (clsFolderList item in this.FolderList)
                                {
                                    try
                                    {
                                        if (callback != null)
                                        {
                                            // Pauses 50 ms per folder while a progress window
                                            // exists; the marshalled branch has no such pause.
                                            System.Threading.Thread.Sleep(50);
                                            // Shows the folder path without the file path in
                                            // front.
                                            callback.SetText("Please wait - Build Folder Tree [" + item.FullPath.Replace(OSTFilePath, "") + "]");
                                            callback.StepTo(s);
                                            s++;
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    #region All Items
                                    try
                                    {
                                        // Mail tree: every folder whose class names none of the
                                        // five other kinds.
                                        if (FolderCls == "All")
                                        {
                                            string imagePath = "";
                                            TreeNode updateNode = null;
                                            string ItemFullPath = item.FullPath;
                                            if (ItemFullPath != null)
                                            {
                                                // Each test lower-cases the class; a null class
                                                // throws and the folder is skipped.
                                                if (!item.folderInfo.ContainerClass.ToLower().Contains("contact")
                                                && !item.folderInfo.ContainerClass.ToLower().Contains("appointment")
                                                && !item.folderInfo.ContainerClass.ToLower().Contains("stickynote")
                                                && !item.folderInfo.ContainerClass.ToLower().Contains("task")
                                                && !item.folderInfo.ContainerClass.ToLower().Contains("journal"))
                                                {
                                                    try
                                                    {

                                                        // folderList is item itself, so changes below land
                                                        // in folList.FolderList.
                                                        clsFolderList folderList = new clsFolderList();
                                                        folderList = item;
                                                        folderList.FullPath = ItemFullPath;
                                                        // Removes the file path, leaving a path such as
                                                        // \Top\Inbox.
                                                        ItemFullPath = ItemFullPath.Replace(OSTFilePath, "");
                                                        foreach (var item1 in ItemFullPath.Split(seperator))
                                                        {
                                                            try
                                                            {
                                                                if (item1 != "")
                                                                {
                                                                    try
                                                                    {
                                                                        // Cumulative key of the segment, such as Top\Inbox\.
                                                                        imagePath = imagePath + item1 + seperator;
                                                                        int imageIndex = GetImageIndex(item1, item.folderInfo.ContainerClass);

                                                                        // Icon from the segment's name and the leaf folder's
                                                                        // class.
                                                                        TreeNode[] node1 = node.Nodes.Find(imagePath, true);
                                                                        if (node1.Length == 0)
                                                                        {
                                                                            // The first missing segment goes under the file
                                                                            // root, later ones under the previous segment.
                                                                            if (updateNode == null)
                                                                            {
                                                                                updateNode = node.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                {
                                                                                    // Moves the folder's TreeNode into the mail tree
                                                                                    // when the paths match.
                                                                                    folderList.TreeNode = updateNode;
                                                                                }

                                                                            }
                                                                            else
                                                                            {
                                                                                updateNode = updateNode.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                {
                                                                                    folderList.TreeNode = updateNode;
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // Existing segment becomes the parent for the next
                                                                            // step.
                                                                            updateNode = node1[0];
                                                                        }
                                                                    }
                                                                    catch
                                                                    {

                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                        // Added to the mail list once per pass.
                                                        FolderListMail.Add(folderList);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                        #endregion

                                        #region Contact
                                        else if (FolderCls == "contact")
                                        {
                                            string imagePath = "";
                                            TreeNode updateNode = null;
                                            string ItemFullPath = item.FullPath;
                                            if (ItemFullPath != null)
                                            {
                                                try
                                                {
                                                    // Contact classes only, in any letter case.
                                                    if (item.folderInfo.ContainerClass.ToLower().Contains("contact"))
                                                    {
                                                        try
                                                        {

                                                            // Shared entry, updated in place.
                                                            clsFolderList folderList = new clsFolderList();
                                                            folderList = item;
                                                            folderList.FullPath = ItemFullPath;
                                                            ItemFullPath = ItemFullPath.Replace(OSTFilePath, "");
                                                            foreach (var item1 in ItemFullPath.Split(seperator))
                                                            {
                                                                if (item1 != "")
                                                                {
                                                                    try
                                                                    {
                                                                        imagePath = imagePath + item1 + seperator;
                                                                        int imageIndex = GetImageIndex(item1, item.folderInfo.ContainerClass);

                                                                        // Key lookup below this file's root in the contact
                                                                        // tree.
                                                                        TreeNode[] node1 = node.Nodes.Find(imagePath, true);
                                                                        if (node1.Length == 0)
                                                                        {
                                                                            if (updateNode == null)
                                                                            {
                                                                                updateNode = node.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                {
                                                                                    // Contact folder now points at its contact-tree
                                                                                    // node.
                                                                                    folderList.TreeNode = updateNode;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                updateNode = updateNode.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                {
                                                                                    folderList.TreeNode = updateNode;
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            updateNode = node1[0];
                                                                        }
                                                                    }
                                                                    catch
                                                                    {

                                                                    }
                                                                }
                                                            }
                                                            // Appended to the contact list.
                                                            FolderListContact.Add(folderList);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        #endregion

                                        #region Calendar
                                        else if (FolderCls == "calendar")
                                        {
                                            string imagePath = "";
                                            TreeNode updateNode = null;
                                            string ItemFullPath = item.FullPath;
                                            if (ItemFullPath != null)
                                            {
                                                try
                                                {
                                                    // Calendar folders, matched on appointment.
                                                    if (item.folderInfo.ContainerClass.ToLower().Contains("appointment"))
                                                    {
                                                        try
                                                        {

                                                            clsFolderList folderList = new clsFolderList();
                                                            folderList = item;
                                                            // Stores the full path before it is shortened for
                                                            // splitting.
                                                            folderList.FullPath = ItemFullPath;
                                                            ItemFullPath = ItemFullPath.Replace(OSTFilePath, "");
                                                            foreach (var item1 in ItemFullPath.Split(seperator))
                                                            {
                                                                if (item1 != "")
                                                                {
                                                                    try
                                                                    {
                                                                        imagePath = imagePath + item1 + seperator;
                                                                        int imageIndex = GetImageIndex(item1, item.folderInfo.ContainerClass);

                                                                        TreeNode[] node1 = node.Nodes.Find(imagePath, true);
                                                                        if (node1.Length == 0)
                                                                        {
                                                                            if (updateNode == null)
                                                                            {
                                                                                // First missing segment placed under the file root.
                                                                                updateNode = node.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                {
                                                                                    folderList.TreeNode = updateNode;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                updateNode = updateNode.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                {
                                                                                    folderList.TreeNode = updateNode;
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            updateNode = node1[0];
                                                                        }
                                                                    }
                                                                    catch
                                                                    {

                                                                    }
                                                                }
                                                            }
                                                            // Appended to the calendar list.
                                                            FolderListCalendar.Add(folderList);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        #endregion

                                        #region Notes
                                        else if (FolderCls == "notes")
                                        {
                                            string imagePath = "";
                                            TreeNode updateNode = null;
                                            string ItemFullPath = item.FullPath;
                                            if (ItemFullPath != null)
                                            {
                                                try
                                                {
                                                    // Notes folders, matched on stickynote.
                                                    if (item.folderInfo.ContainerClass.ToLower().Contains("stickynote"))
                                                    {
                                                        try
                                                        {

                                                            clsFolderList folderList = new clsFolderList();
                                                            folderList = item;
                                                            folderList.FullPath = ItemFullPath;
                                                            ItemFullPath = ItemFullPath.Replace(OSTFilePath, "");
                                                            // The per-segment try wraps the empty check here, as
                                                            // in the mail branch.
                                                            foreach (var item1 in ItemFullPath.Split(seperator))
                                                            {
                                                                try
                                                                {
                                                                    if (item1 != "")
                                                                    {
                                                                        imagePath = imagePath + item1 + seperator;
                                                                        int imageIndex = GetImageIndex(item1, item.folderInfo.ContainerClass);

                                                                        // Searches all levels below the file root in the
                                                                        // notes tree.
                                                                        TreeNode[] node1 = node.Nodes.Find(imagePath, true);
                                                                        if (node1.Length == 0)
                                                                        {
                                                                            if (updateNode == null)
                                                                            {
                                                                                updateNode = node.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                {
                                                                                    folderList.TreeNode = updateNode;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                updateNode = updateNode.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                {
                                                                                    folderList.TreeNode = updateNode;
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            updateNode = node1[0];
                                                                        }
                                                                    }
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }
                                                            // Appended to the notes list.
                                                            FolderListNotes.Add(folderList);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        #endregion

                                        #region Task
                                        else if (FolderCls == "task")
                                        {
                                            string imagePath = "";
                                            TreeNode updateNode = null;
                                            string ItemFullPath = item.FullPath;
                                            if (ItemFullPath != null)
                                            {
                                                try
                                                {
                                                    // Task folders, matched on task.
                                                    if (item.folderInfo.ContainerClass.ToLower().Contains("task"))
                                                    {
                                                        try
                                                        {

                                                            clsFolderList folderList = new clsFolderList();
                                                            folderList = item;
                                                            folderList.FullPath = ItemFullPath;
                                                            // Leaves the path relative to the file, ready for
                                                            // splitting.
                                                            ItemFullPath = ItemFullPath.Replace(OSTFilePath, "");
                                                            foreach (var item1 in ItemFullPath.Split(seperator))
                                                            {
                                                                if (item1 != "")
                                                                {
                                                                    try
                                                                    {
                                                                        imagePath = imagePath + item1 + seperator;
                                                                        int imageIndex = GetImageIndex(item1, item.folderInfo.ContainerClass);

                                                                        TreeNode[] node1 = node.Nodes.Find(imagePath, true);
                                                                        if (node1.Length == 0)
                                                                        {
                                                                            if (updateNode == null)
                                                                            {
                                                                                updateNode = node.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                {
                                                                                    // Task folder now points at its task-tree node.
                                                                                    folderList.TreeNode = updateNode;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                updateNode = updateNode.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                {
                                                                                    folderList.TreeNode = updateNode;
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            updateNode = node1[0];
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                            // Appended to the task list.
                                                            FolderListTask.Add(folderList);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        #endregion

                                        #region Journal
                                        else if (FolderCls == "journal")
                                        {
                                            string imagePath = "";
                                            TreeNode updateNode = null;
                                            string ItemFullPath = item.FullPath;
                                            if (ItemFullPath != null)
                                            {
                                                try
                                                {
                                                    // Journal folders, matched on journal.
                                                    if (item.folderInfo.ContainerClass.ToLower().Contains("journal"))
                                                    {
                                                        try
                                                        {

                                                            clsFolderList folderList = new clsFolderList();
                                                            folderList = item;
                                                            folderList.FullPath = ItemFullPath;
                                                            ItemFullPath = ItemFullPath.Replace(OSTFilePath, "");
                                                            foreach (var item1 in ItemFullPath.Split(seperator))
                                                            {
                                                                if (item1 != "")
                                                                {
                                                                    try
                                                                    {
                                                                        // Adds this segment to the cumulative key.
                                                                        imagePath = imagePath + item1 + seperator;
                                                                        int imageIndex = GetImageIndex(item1, item.folderInfo.ContainerClass);

                                                                        TreeNode[] node1 = node.Nodes.Find(imagePath, true);
                                                                        if (node1.Length == 0)
                                                                        {
                                                                            if (updateNode == null)
                                                                            {
                                                                                updateNode = node.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                {
                                                                                    // Journal folder now points at its journal-tree
                                                                                    // node.
                                                                                    folderList.TreeNode = updateNode;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                updateNode = updateNode.Nodes.Add(imagePath, item1, imageIndex, imageIndex);
                                                                                if (folderList.TreeNode.FullPath == updateNode.FullPath)
                                                                                {
                                                                                    folderList.TreeNode = updateNode;
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            updateNode = node1[0];
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                            // Appended to the journal list.
                                                            FolderListJournal.Add(folderList);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Previews the selected calendar folder; its node's FullPath equals the folder's because
        /// the calendar tree's root carries the file path.
        /// </summary>
        private void treeViewCalendar_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Reset before each preview, as in every other AfterSelect handler.
                abortProcess = false;
                TreeNode treeNode = treeViewCalendar.SelectedNode;
                TreeMessagePreview(treeNode);
            }
            catch (System.Exception ex)
            {
                // Only the error text is shown; the exception goes no further.
                MessageBox.Show(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Previews the selected contact folder, in the same way as the calendar handler.
        /// </summary>
        private void treeViewContact_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                abortProcess = false;
                TreeNode treeNode = treeViewContact.SelectedNode;
                // A file root or a node that matches no folder empties the list.
                TreeMessagePreview(treeNode);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Previews the selected journal folder.
        /// </summary>
        private void treeViewJournal_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                abortProcess = false;
                TreeNode treeNode = treeViewJournal.SelectedNode;
                TreeMessagePreview(treeNode);
            }
            catch (System.Exception ex)
            {
                // The error text is shown and the handler returns.
                MessageBox.Show(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Previews the selected mail folder; rows come from the folder's cached messages after the
        /// first visit.
        /// </summary>
        private void treeViewMails_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                abortProcess = false;
                TreeNode treeNode = treeViewMails.SelectedNode;
                TreeMessagePreview(treeNode);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Previews the selected notes folder.
        /// </summary>
        private void treeViewNotes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                abortProcess = false;
                TreeNode treeNode = treeViewNotes.SelectedNode;
                TreeMessagePreview(treeNode);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Previews the selected task folder.
        /// </summary>
        private void treeViewTask_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                abortProcess = false;
                TreeNode treeNode = treeViewTask.SelectedNode;
                TreeMessagePreview(treeNode);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Passes the calendar node's new check state to all nodes below it while repainting is
        /// held.
        /// </summary>
        private void treeViewCalendar_AfterCheck(object sender, TreeViewEventArgs e)
        {
            treeViewCalendar.BeginUpdate();
            // Setting each child's Checked raises this handler again for that child, so the
            // cascade also restarts from every descendant.
            if (e.Node.Checked == true)
            {
                HasCheckedChildNodes(e.Node, true);
            }
            else
            {
                HasCheckedChildNodes(e.Node, false);
            }
            treeViewCalendar.EndUpdate();
        }
        /// <summary>
        /// Passes the contact node's new check state down the contact tree.
        /// </summary>
        private void treeViewContact_AfterCheck(object sender, TreeViewEventArgs e)
        {
            treeViewContact.BeginUpdate();
            if (e.Node.Checked == true)
            {
                HasCheckedChildNodes(e.Node, true);
            }
            else
            {
                HasCheckedChildNodes(e.Node, false);
            }
            treeViewContact.EndUpdate();
        }
        /// <summary>
        /// Passes the journal node's new check state down the journal tree.
        /// </summary>
        private void treeViewJournal_AfterCheck(object sender, TreeViewEventArgs e)
        {
            treeViewJournal.BeginUpdate();
            if (e.Node.Checked == true)
            {
                HasCheckedChildNodes(e.Node, true);
            }
            else
            {
                HasCheckedChildNodes(e.Node, false);
            }
            treeViewJournal.EndUpdate();
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Asks for one or more PST/OST files and, on OK, replaces what was loaded by them: the
        /// trees, the folder lists, the item list and the preview are cleared and bw_DoWork scans
        /// the files on the thread pool behind a progress window. Cancel changes nothing.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                // Several files can be chosen at once; each becomes one sourceFileList.
                openFileDialog.Multiselect = true;
                // The first filter shows .pst and .ost files; the second allows any file, which
                // then fails in StartOSTPSTScaningProcess and is skipped by bw_DoWork.
                openFileDialog.Filter = "Outlook Data Files (*.pst;*.ost)|*.pst;*.ost|All Files (*.*)|*.*";
                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Everything from the last scan is discarded before the new files are listed, so
                // no tree or list mixes old and new files.
                sourceFileListData.Clear();
                foreach (TreeView treeView in new TreeView[] { treeView1, treeViewMails, treeViewContact, treeViewCalendar, treeViewTask, treeViewNotes, treeViewJournal })
                {
                    treeView.Nodes.Clear();
                }
                // Replacing rather than clearing leaves untouched the previous file's own list,
                // which PopulateTreeView had made FolderList refer to.
                FolderList = new List<clsFolderList>();
                FolderListMail.Clear();
                FolderListContact.Clear();
                FolderListCalendar.Clear();
                FolderListTask.Clear();
                FolderListNotes.Clear();
                FolderListJournal.Clear();
                currentFolderInfo = null;
                // Passing null empties the item list.
                fastObjectListView1.SetObjects(null);
                textBoxszFrom.Text = textBoxszTo.Text = textBoxszCc.Text = textBoxszSubject.Text = textBoxszDate.Text = "";
                listView1.Items.Clear();
                foreach (string fileName in openFileDialog.FileNames)
                {
                    // An empty FolderList lets TreeMessagePreview loop over a file that has not
                    // been scanned yet.
                    sourceFileListData.Add(new sourceFileList { FilePath = fileName, FolderList = new List<clsFolderList>() });
                }
                ProgressWindow progressWindow = new ProgressWindow();
                // The work item is queued before ShowDialog; its Invoke calls are served once the
                // dialog's message loop is running.
                ThreadPool.QueueUserWorkItem(new WaitCallback(bw_DoWork), progressWindow);
                // ShowDialog blocks this handler until the progress window is closed.
                progressWindow.ShowDialog();
            }
        }
        /// <summary>
        /// Records which view is shown: "Folders", "Mail", "Contact", "Calendar", "Task", "Notes"
        /// or "Journal", the names toolStripButton2_Click tells apart.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tab's caption is stored, so the names compared elsewhere depend on the captions
            // given in the designer.
            CurrentNavBar = tabControl1.SelectedTab.Text;
        }
        /// <summary>
        /// Shows the selected item of the list in the preview pane.
        /// </summary>
        private void fastObjectListView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // as yields null for a selection that is no ExMailHeaderClass, and that null is passed
            // on to OSTPSTMailView.
            OSTPSTMailView(fastObjectListView1.SelectedObject as ExMailHeaderClass);
        }
        /// <summary>
        /// Clears abortProcess and previews the selected folder of the all-folders tree. Errors
        /// show only the message text and are not rethrown.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                abortProcess = false;
                TreeNode treeNode = treeView1.SelectedNode;
                // bw_DoWork's finishing step also lands here when it selects each file root.
                TreeMessagePreview(treeNode);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Passes the node's new check state down, with repainting held for the duration.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Repainting is held while the cascade sets every descendant.
            treeView1.BeginUpdate();
            if (e.Node.Checked == true)
            {
                // Only the nodes below are changed; the parent's state is not updated to reflect
                // its children.
                HasCheckedChildNodes(e.Node, true);
            }
            else
            {
                HasCheckedChildNodes(e.Node, false);
            }
            treeView1.EndUpdate();
        }
        /// <summary>
        /// Passes the mail node's new check state down, with repainting held for the duration.
        /// </summary>
        private void treeViewMails_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Same cascade for the mail tree.
            treeViewMails.BeginUpdate();
            if (e.Node.Checked == true)
            {
                HasCheckedChildNodes(e.Node, true);
            }
            else
            {
                HasCheckedChildNodes(e.Node, false);
            }
            treeViewMails.EndUpdate();
        }
        /// <summary>
        /// Passes the notes node's new check state down, with repainting held for the duration.
        /// </summary>
        private void treeViewNotes_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Same cascade for the notes tree.
            treeViewNotes.BeginUpdate();
            if (e.Node.Checked == true)
            {
                HasCheckedChildNodes(e.Node, true);
            }
            else
            {
                HasCheckedChildNodes(e.Node, false);
            }
            treeViewNotes.EndUpdate();
        }
        /// <summary>
        /// Passes the task node's new check state down, with repainting held for the duration.
        /// </summary>
        private void treeViewTask_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Same cascade for the task tree.
            treeViewTask.BeginUpdate();
            if (e.Node.Checked == true)
            {
                HasCheckedChildNodes(e.Node, true);
            }
            else
            {
                HasCheckedChildNodes(e.Node, false);
            }
            treeViewTask.EndUpdate();
        }
        #endregion

        #region Function
        /// <summary>
        /// Opens the file (an exception if it is no PST/OST file, before anything is added), adds
        /// its root to treeView1 and one node per folder below it, parent before child, and fills
        /// fL.FolderList with each folder, its full path and its node in treeView1.
        /// </summary>
        private void StartOSTPSTScaningProcess(sourceFileList fL)
        {
            // Messages are not read here; TreeMessagePreview enumerates them from each kept
            // FolderInfo when that folder is first previewed.
            PersonalStorage personalStorage = PersonalStorage.FromFile(fL.FilePath);
            // The root folder itself gets no clsFolderList; only the folders below it are listed.
            FolderInfo rootFolder = personalStorage.RootFolder;
            // A fresh list replaces the empty one set in the open dialog handler.
            fL.FolderList = new List<clsFolderList>();
            TreeNode rootNode = null;
            // Invoke is synchronous, so rootNode is set before AddFolderNodes uses it as the
            // parent.
            MailFrom.Invoke(new MethodInvoker(delegate
            {
                rootNode = treeView1.Nodes.Add(fL.FilePath);
            }));
            // Recurses through every folder of the file on the worker thread.
            AddFolderNodes(fL, rootFolder, rootNode);
        }
        /// <summary>
        /// Walks the subfolders of folderInfo depth first. Each subfolder gets an icon, a node
        /// under parentNode in treeView1 with its display name as both key and text, and a
        /// clsFolderList appended to fL.FolderList; then its own subfolders are added under its
        /// node. Example: Top holding Inbox and Sent gives Top, Inbox, Inbox's subfolders, then
        /// Sent.
        /// </summary>
        private void AddFolderNodes(sourceFileList fL, FolderInfo folderInfo, TreeNode parentNode)
        {
            foreach (FolderInfo subFolder in folderInfo.GetSubFolders())
            {
                string displayName = subFolder.DisplayName;
                // The same icon choice PopulateTreeView makes for each path segment.
                int imageIndex = GetImageIndex(displayName, subFolder.ContainerClass);
                if (callback != null)
                {
                    // Called on the worker thread, not through Invoke.
                    callback.SetText("Please wait - Scanning [" + displayName + "]");
                }
                clsFolderList folderList = new clsFolderList();
                folderList.folderInfo = subFolder;
                // Only node creation runs on the UI thread; because Invoke is synchronous,
                // TreeNode and FullPath are set before the entry is added and recursed into.
                MailFrom.Invoke(new MethodInvoker(delegate
                {
                    folderList.TreeNode = parentNode.Nodes.Add(displayName, displayName, imageIndex, imageIndex);
                    // The node's path from the file root, such as C:\mail\a.pst\Top\Inbox;
                    // TreeMessagePreview matches selected nodes in every tree against it.
                    folderList.FullPath = folderList.TreeNode.FullPath;
                }));
                // Added before its subfolders, so fL.FolderList runs parent first in depth-first
                // order.
                fL.FolderList.Add(folderList);
                AddFolderNodes(fL, subFolder, folderList.TreeNode);
            }
        }
        /// <summary>
        /// The index in imageList1 of the icon for a folder of this name and container class.
        /// </summary>
        private int GetImageIndex(string name, string containerClass)
        {
            // A null class counts as empty, leaving the name alone to decide.
            string folderClass = (containerClass ?? "").ToLower();
            // Class comes before name: a folder named Inbox whose class contains contact gets 1,
            // not 6. When a class contains two of these words, the first test to match decides.
            if (folderClass.Contains("contact")) return 1;
            if (folderClass.Contains("appointment")) return 2;
            if (folderClass.Contains("task")) return 3;
            if (folderClass.Contains("stickynote")) return 4;
            if (folderClass.Contains("journal")) return 5;
            // Names are compared whole after lower-casing: Sent Items and SENT ITEMS give 7, while
            // My Sent Items gives 0.
            switch ((name ?? "").ToLower())
            {
                case "inbox": return 6;
                case "sent items": return 7;
                case "deleted items": return 8;
                case "outbox": return 9;
                case "drafts": return 10;
            }
            // Any other folder, such as a mail folder with a custom name, gets icon 0.
            return 0;
        }
        /// <summary>
        /// Sets the check box of every node below treeNode, all levels down, to nodeChecked.
        /// </summary>
        private void HasCheckedChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            // Only the children and deeper levels are set; treeNode keeps the state it has. A node
            // without children ends the recursion.
            foreach (TreeNode node in treeNode.Nodes)
            {
                // Setting Checked raises the tree's AfterCheck event for this child as well, and
                // its handler starts the cascade again from the child.
                node.Checked = nodeChecked;
                HasCheckedChildNodes(node, nodeChecked);
            }
        }
        /// <summary>
        /// Lists the items of the folder whose full path is the node's: one row per message with
        /// its index, sender, subject and delivery time. A node that is no folder empties the list.
        /// </summary>
        private void TreeMessagePreview(TreeNode treeNode)
        {
            // Cleared first so a node that matches nothing leaves no folder current and ends with
            // an empty list.
            currentFolderInfo = null;
            tempMessageList = new List<Aspose.Email.Mapi.MapiMessage>();
            List<ExMailHeaderClass> headerList = new List<ExMailHeaderClass>();
            if (treeNode != null)
            {
                // Every folder of every file is compared; when several share the path, such as the
                // same file chosen twice, the last one wins because the loop does not stop at a
                // match.
                foreach (sourceFileList fL in sourceFileListData)
                {
                    // The ?? turns a null folder list into an empty loop.
                    foreach (clsFolderList folder in fL.FolderList ?? new List<clsFolderList>())
                    {
                        // Works for nodes from any tree: category trees use the file path as root
                        // text, so a node there has the same FullPath as its treeView1
                        // counterpart. A file root matches no folder.
                        if (folder.FullPath == treeNode.FullPath)
                        {
                            currentFolderInfo = folder;
                        }
                    }
                }
            }
            if (currentFolderInfo != null)
            {
                // Messages are read from the file only on the first preview of a folder and then
                // kept in MessageList; later selections reuse them, and the list is not reread
                // while the files stay loaded.
                if (currentFolderInfo.MessageList == null)
                {
                    currentFolderInfo.MessageList = new List<Aspose.Email.Mapi.MapiMessage>(currentFolderInfo.folderInfo.EnumerateMapiMessages());
                }
                // The cached list itself, not a copy.
                tempMessageList = currentFolderInfo.MessageList;
                for (int i = 0; i < tempMessageList.Count; i++)
                {
                    // szNo is the row's index into tempMessageList, so a selected row leads back
                    // to its message; a folder with three messages gives rows 0, 1 and 2. The date
                    // text uses the current culture.
                    headerList.Add(new ExMailHeaderClass
                    {
                        szNo = i,
                        szFrom = tempMessageList[i].SenderName,
                        szSubject = tempMessageList[i].Subject,
                        szDate = tempMessageList[i].DeliveryTime.ToString()
                    });
                }
            }
            // Runs even when no folder matched, replacing the rows with an empty list.
            fastObjectListView1.SetObjects(headerList);
        }
        /// <summary>
        /// Writes _ByteArray to _FileName and returns true; any failure, such as a missing folder,
        /// a locked file or a null array, returns false instead of throwing.
        /// </summary>
        private bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            try
            {
                // FileMode.Create makes a new file or empties an existing one; the using block
                // closes it before true is returned.
                using (FileStream fileStream = new FileStream(_FileName, FileMode.Create, FileAccess.Write))
                {
                    fileStream.Write(_ByteArray, 0, _ByteArray.Length);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// The RTF text converted to HTML.
        /// </summary>
        private string HTMLFromRtf(string rtf)
        {
            // There is no error handling here, so an exception from the converter reaches the
            // caller.
            return RtfPipe.Rtf.ToHtml(rtf);
        }
        /// <summary>
        /// The encoding of a code page given by number ("1252") or by name ("utf-8"); the
        /// system's default when there is none of that name.
        /// </summary>
        private static Encoding LoadEncodingPage(string CodePageValue)
        {
            try
            {
                int codePage;
                // int.TryParse accepts surrounding spaces, so " 1252 " is treated as a number;
                // values such as 28591 or 65001 are looked up as code pages.
                if (int.TryParse(CodePageValue, out codePage))
                {
                    return Encoding.GetEncoding(codePage);
                }
                // Names are trimmed, so " utf-8" finds UTF-8. A null value throws on Trim and,
                // like an unknown name, falls back to the default.
                return Encoding.GetEncoding(CodePageValue.Trim());
            }
            catch
            {
                // Every failure ends here, be it an unknown name, a code page the runtime lacks or
                // a null value; Encoding.Default is the system ANSI code page on .NET Framework
                // and UTF-8 on .NET Core and later.
                return Encoding.Default;
            }
        }
        /// <summary>
        /// Decodes one RFC 2047 encoded word, "=?charset?B?text?=" or "=?charset?Q?text?=";
        /// anything else is returned as it is.
        /// </summary>
        private static string ParseEncodedWord(string input)
        {
            // The length test follows the prefix and suffix tests so that "=?=", which passes
            // both, is returned as it is instead of reaching Substring with a negative length. A
            // null input throws here.
            if (!input.StartsWith("=?") || !input.EndsWith("?=") || input.Length < 4)
            {
                return input;
            }
            // Strips =? and ?= and splits into at most three parts, so a ? inside the text stays
            // in the third part. Example: =?iso-8859-1?Q?Caf=E9_au_lait?= gives iso-8859-1, Q and
            // Caf=E9_au_lait.
            string[] parts = input.Substring(2, input.Length - 4).Split(new char[] { '?' }, 3);
            // Fewer than two ? between the markers, as in =?abc?=, gives fewer parts, and the
            // input is returned.
            if (parts.Length != 3)
            {
                return input;
            }
            // An unknown charset does not make the word fail; LoadEncodingPage falls back to the
            // default encoding.
            Encoding encoding = LoadEncodingPage(parts[0]);
            try
            {
                // The encoding letter is matched in any case, so b and q work too; any other
                // letter falls through and the input is returned.
                switch (parts[1].ToUpper())
                {
                    case "B":
                        // Invalid Base64 throws FormatException, which the catch below turns into
                        // returning the input.
                        return encoding.GetString(Convert.FromBase64String(parts[2]));
                    case "Q":
                        // RFC 2047 Q encoding writes spaces as underscores, so they are restored
                        // before ParseQuotedPrintable gets the text: Caf=E9_au_lait becomes Caf=E9
                        // au lait.
                        return ParseQuotedPrintable(encoding, parts[2].Replace('_', ' '));
                }
            }
            catch (FormatException)
            {
            }
            // Reached after a FormatException or an unknown encoding letter; other exceptions
            // reach the caller.
            return input;
        }
        #endregion
    }
}
