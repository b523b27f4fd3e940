/*
 * Opening files through File > Open scans each one into seven trees and into per-kind lists of
 * folders. The tests check the roots, which are titled with each file's path and kept in the given
 * order, along with check and expand states, folder structure and list entries. They also cover a
 * file that is not a PST, a cancelled Open, a second Open, the scan routine run without a progress
 * window, and how checking a node carries down to its children.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using vMailOutlookToGmailMigration;
using Xunit;

namespace tests
{
    public class ScanTests
    {
        /// <summary>
        /// The field names of the seven trees; treeView1 is the Folders tab, which holds every
        /// folder of a file.
        /// </summary>
        static readonly string[] Trees = { "treeView1", "treeViewMails", "treeViewContact", "treeViewCalendar", "treeViewTask", "treeViewNotes", "treeViewJournal" };
        static readonly string Sample = Ui.Data("sample.pst"), Archive = Ui.Data("archive.pst");

        /// <summary>
        /// Flattens depth first, with each node followed by all its descendants.
        /// </summary>
        static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        [Fact]
        public void OpenScansEveryFileIntoTheSevenTreesAndTheFolderLists()
        {
            using (var form = Ui.OpenFiles(Sample, Archive))
            {
                foreach (string name in Trees)
                {
                    var tree = Ui.Field<TreeView>(form, name);
                    Assert.Equal(new[] { Sample, Archive }, Ui.Texts(tree.Nodes));
                    // Every node in every tree must start checked, but only the root nodes need to
                    // be expanded.
                    Assert.All(All(tree.Nodes), n => Assert.True(n.Checked, name + ": " + n.FullPath));
                    Assert.All(tree.Nodes.Cast<TreeNode>(), n => Assert.True(n.IsExpanded));
                }
                var mails = Ui.Field<TreeView>(form, "treeViewMails");
                Assert.Equal(new[] { "Inbox", "Sent Items", "Deleted Items" }, Ui.Texts(Ui.Node(mails, Sample + "\\Top of Personal Folders").Nodes));
                Assert.Equal(new[] { "Projects" }, Ui.Texts(Ui.Node(mails, Sample + "\\Top of Personal Folders\\Inbox").Nodes));
                Assert.Equal(new[] { "Contacts" }, Ui.Texts(Ui.Node(Ui.Field<TreeView>(form, "treeViewContact"), Sample + "\\Top of Personal Folders").Nodes));
                Assert.Equal(new[] { "Calendar" }, Ui.Texts(Ui.Node(Ui.Field<TreeView>(form, "treeViewCalendar"), Sample + "\\Top of Personal Folders").Nodes));
                Assert.Equal(new[] { "Tasks" }, Ui.Texts(Ui.Node(Ui.Field<TreeView>(form, "treeViewTask"), Sample + "\\Top of Personal Folders").Nodes));
                Assert.Equal(new[] { "Notes" }, Ui.Texts(Ui.Node(Ui.Field<TreeView>(form, "treeViewNotes"), Sample + "\\Top of Personal Folders").Nodes));
                Assert.Equal(new[] { "Journal" }, Ui.Texts(Ui.Node(Ui.Field<TreeView>(form, "treeViewJournal"), Sample + "\\Top of Personal Folders").Nodes));
                // 10 matches Top of Personal Folders plus the nine folders the other trees show
                // below it: Inbox, Projects, Sent Items, Deleted Items, Contacts, Calendar, Tasks,
                // Notes and Journal.
                Assert.Equal(10, All(Ui.Field<TreeView>(form, "treeView1").Nodes[0].Nodes).Count());

                var mail = Ui.Field<List<clsFolderList>>(form, "FolderListMail");
                // The entries are told apart by the file path followed by a backslash. Sample
                // gives 4 (Inbox, Projects, Sent Items, Deleted Items) and the archive gives 1.
                Assert.Equal(4, mail.Count(f => f.FullPath.StartsWith(Sample + "\\")));
                Assert.Equal(1, mail.Count(f => f.FullPath.StartsWith(Archive + "\\")));
                var contact = Ui.Field<List<clsFolderList>>(form, "FolderListContact");
                Assert.Equal(new[] { Sample + "\\Top of Personal Folders\\Contacts", Archive + "\\Top of Personal Folders\\Contacts" }, contact.Select(f => f.FullPath));
                form.Close();
            }
        }

        [Fact]
        public void AFileThatIsNoPstIsSkippedAndTheOthersLoad()
        {
            string broken = Ui.Data("broken.pst");
            // This writes a text file with a .pst name into the data folder, so that libpff
            // refuses to open it.
            File.WriteAllText(broken, "this is a text file, not a PST");
            using (var form = Ui.OpenFiles(broken, Sample))
            {
                foreach (string name in Trees)
                {
                    Assert.Equal(new[] { Sample }, Ui.Texts(Ui.Field<TreeView>(form, name).Nodes));
                }
                // 4 is sample's mail folders alone; the broken file adds none.
                Assert.Equal(4, Ui.Field<List<clsFolderList>>(form, "FolderListMail").Count);
                form.Close();
            }
        }

        [Fact]
        public void CancelKeepsWhatIsLoadedAndOpeningAgainReplacesIt()
        {
            using (var form = Ui.OpenFiles(Sample))
            {
                // With no files, Ui.Open presses Cancel, and what was loaded stays.
                Ui.Open(form);
                Assert.Equal(new[] { Sample }, Ui.Texts(Ui.Field<TreeView>(form, "treeViewMails").Nodes));
                Ui.Open(form, Archive);
                foreach (string name in Trees)
                {
                    Assert.Equal(new[] { Archive }, Ui.Texts(Ui.Field<TreeView>(form, name).Nodes));
                }
                // A new Open replaces the earlier entries rather than adding to them, so only the
                // archive's single Inbox remains.
                Assert.Equal(new[] { Archive + "\\Top of Personal Folders\\Inbox" }, Ui.Field<List<clsFolderList>>(form, "FolderListMail").Select(f => f.FullPath));
                form.Close();
            }
        }

        [Fact]
        public void AScanWithoutAProgressWindowStillFinishesTheTrees()
        {
            using (var form = new vMailOutlookToGmailMigration.vMailOutlookToGmailMigration())
            {
                form.Show();
                // The file list is filled by hand, then bw_DoWork is called directly on the UI
                // thread with a single null argument and no progress window shown.
                Ui.Field<List<sourceFileList>>(form, "sourceFileListData").Add(new sourceFileList { FilePath = Sample, FolderList = new List<clsFolderList>() });
                Ui.Call(form, "bw_DoWork", new object[] { null });
                foreach (string name in Trees)
                {
                    TreeNode root = Ui.Field<TreeView>(form, name).Nodes.Cast<TreeNode>().Single();
                    Assert.True(root.Checked && root.IsExpanded, name);
                }
                // The scan must clear this flag when it finishes.
                Assert.False(Ui.Field<bool>(form, "scanningProcess"));
                form.Close();
            }
        }

        [Fact]
        public void CheckingAFolderChecksItsSubFoldersInEveryTree()
        {
            using (var form = Ui.OpenFiles(Sample))
            {
                var mails = Ui.Field<TreeView>(form, "treeViewMails");
                TreeNode inbox = Ui.Node(mails, Sample + "\\Top of Personal Folders\\Inbox");
                // Unchecking Inbox unchecks Projects, and checking it again rechecks Projects.
                inbox.Checked = false;
                Assert.False(inbox.Nodes[0].Checked);
                inbox.Checked = true;
                Assert.True(inbox.Nodes[0].Checked);

                // The same must hold in the Contact tree, starting from the top folder.
                TreeNode top = Ui.Node(Ui.Field<TreeView>(form, "treeViewContact"), Sample + "\\Top of Personal Folders");
                top.Checked = false;
                Assert.False(top.Nodes[0].Checked);
                form.Close();
            }
        }
    }
}
