/*
 * Each test gets a fresh window with sample.pst loaded, because xUnit builds a new instance per
 * test and the field initializers run then; Dispose closes it afterwards. A test picks a folder in
 * one of the trees, takes the shared item list and selects a row, then reads what the program
 * produced: the header text boxes, the files it writes to the temp folder, and the details page
 * under EDBTempPath. The file field must name the loaded file, because tree paths start with it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace tests
{
    public class ItemTests : IDisposable
    {
        /// <summary>
        /// Resolved once for the class; it is the full path that titles the root node of every
        /// tree.
        /// </summary>
        static readonly string Sample = Ui.Data("sample.pst");
        readonly Form form = Ui.OpenFiles(Sample);
        /// <summary>
        /// Holds the path of the file now loaded. DetailsShowTheItemsTextAsText reassigns it after
        /// opening markup.pst, so that Items builds node paths under the new root.
        /// </summary>
        string file = Sample;

        /// <summary>
        /// Closing and disposing the window keeps it out of Application.OpenForms, where
        /// Ui.WhenShown searches for windows in later tests.
        /// </summary>
        public void Dispose()
        {
            form.Close();
            form.Dispose();
        }

        /// <summary>
        /// The folder argument must begin with a backslash. For example, "\\Inbox" becomes file +
        /// "\\Top of Personal Folders\\Inbox", which Ui.Node walks one name at a time from the root
        /// node.
        /// </summary>
        ListView Items(string tree, string folder)
        {
            var treeView = Ui.Field<TreeView>(form, tree);
            // The tree's parent is cast to TabPage, so each tree must sit directly on its tab. Its
            // tab is selected before the node.
            Ui.Field<TabControl>(form, "tabControl1").SelectedTab = (TabPage)treeView.Parent;
            treeView.SelectedNode = Ui.Node(treeView, file + "\\Top of Personal Folders" + folder);
            // The same list serves every tree; the program refills it when a node is selected.
            return Ui.Field<ListView>(form, "fastObjectListView1");
        }

        /// <summary>Lists the folder, then selects the row of the item as a user clicks it.</summary>
        void View(string tree, string folder, string subject)
        {
            // Column 1 holds the subject and column 0 the sender. First throws when no row
            // matches. Selecting the row is what makes the program show the item.
            Items(tree, folder).Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == subject).Selected = true;
        }

        string Box(string name)
        {
            return Ui.Field<TextBox>(form, name).Text;
        }

        /// <summary>
        /// The program writes bodies and attachments under fixed names in the temp folder, so each
        /// view overwrites what the last one wrote.
        /// </summary>
        static string Temp(string name)
        {
            return File.ReadAllText(Path.Combine(Path.GetTempPath(), name));
        }

        /// <summary>The details beside the body; under mono the WebBrowser has no engine and keeps no Url.</summary>
        string Details()
        {
            // EDBTempPath is used as a prefix, with file names appended directly, so it ends in a
            // separator. main.html must frame left.html by that full path before left.html is
            // read.
            string edbTempPath = Ui.Field<string>(form, "EDBTempPath");
            Assert.Contains("<frame src=\"" + edbTempPath + "left.html\">", File.ReadAllText(edbTempPath + "main.html"));
            return File.ReadAllText(edbTempPath + "left.html");
        }

        [Fact]
        public void SelectingAFolderListsItsItemsAndAFileRootEmptiesTheList()
        {
            ListView list = Items("treeViewMails", "\\Inbox");
            Assert.Equal(new[] { "Alice Example|Quarterly report", "Dave Smith|Lunch on Friday", "Erin Young|Meeting notes" },
                list.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + "|" + i.SubItems[1].Text));
            // The date column uses DateTime.ToString in the current culture, so the expectation is
            // formatted the same way.
            Assert.Equal(new DateTime(2024, 3, 5, 9, 30, 0).ToString(), list.Items[0].SubItems[2].Text);

            var treeView = Ui.Field<TreeView>(form, "treeViewMails");
            // Nodes[0] is the file's root node, which holds no items, so selecting it clears the
            // list.
            treeView.SelectedNode = treeView.Nodes[0];
            Assert.Empty(list.Items);
        }

        [Fact]
        public void AMailShowsItsHeaderAttachmentAndPlainBody()
        {
            View("treeViewMails", "\\Inbox", "Quarterly report");
            Assert.Equal("Alice Example", Box("textBoxszFrom"));
            // Each recipient is written as name<address> followed by a comma, including the last.
            Assert.Equal("Bob Builder<bob@example.com>,", Box("textBoxszTo"));
            Assert.Equal("Carol Jones<carol@example.com>,", Box("textBoxszCc"));
            Assert.Equal("Quarterly report", Box("textBoxszSubject"));
            Assert.Equal(new DateTime(2024, 3, 5, 9, 30, 0).ToString(), Box("textBoxszDate"));
            ListViewItem attachment = Ui.Field<ListView>(form, "listView1").Items.Cast<ListViewItem>().Single();
            Assert.Equal("report.txt", attachment.Text);
            Assert.Equal(0, attachment.ImageIndex);
            // The attachment keeps LF line ends, while the plain body is saved to temp.txt with
            // CRLF.
            Assert.Equal("Revenue: 100\nCosts: 60\n", Temp("report.txt"));
            Assert.Equal("Hi Bob,\r\nPlease find the quarterly report attached.\r\nAlice", Temp("temp.txt"));
        }

        [Fact]
        public void AnHtmlBodyIsWrittenAsHtml()
        {
            View("treeViewMails", "\\Inbox", "Lunch on Friday");
            Assert.Equal("<html><body><p>Shall we meet at <b>noon</b>?</p></body></html>", Temp("temp.html"));
        }

        [Fact]
        public void AnRtfBodyIsConvertedToHtml()
        {
            View("treeViewMails", "\\Inbox", "Meeting notes");
            // An RTF body lands in temp.html, like an HTML body, and is checked only for
            // fragments.
            string html = Temp("temp.html");
            Assert.Contains("Notes from the <strong>meeting</strong>.", html);
            Assert.Contains("Next steps follow.", html);
        }

        [Fact]
        public void AContactShowsItsDetailsBesideTheBody()
        {
            View("treeViewContact", "\\Contacts", "Grace Hopper");
            string details = Details();
            // Each detail is written as <b>Name : </b>value<br>. Only these lines are required;
            // other lines may appear between them.
            foreach (string line in new[] { "DisplayName : </b>Grace Hopper", "CompanyName : </b>Navy Labs", "Title : </b>Rear Admiral",
                "Email1_EmailAddress : </b>grace@example.com", "Email1_DisplayName : </b>Grace Hopper (grace@example.com)",
                "BusinessTelephoneNumber : </b>+1 555 0100", "MobileTelephoneNumber : </b>+1 555 0101", "HomeAddress_City : </b>Arlington",
                "WorkAddress_Street : </b>2 Office Way", "BusinessHomePage : </b>https://navy.example.com", "Nickname : </b>Amazing Grace" })
            {
                Assert.Contains("<b>" + line + "<br>", details);
            }
        }

        [Fact]
        public void AnAppointmentShowsItsTimesAndLocation()
        {
            View("treeViewCalendar", "\\Calendar", "Team meeting");
            // Here the whole page must match exactly, in this order: StartDate, EndDate, Location,
            // Subject. The dates are concatenated through the culture's DateTime.ToString.
            Assert.Equal("<b>StartDate : </b>" + new DateTime(2024, 3, 7, 10, 0, 0) + "<br><b>EndDate : </b>" + new DateTime(2024, 3, 7, 11, 0, 0)
                + "<br><b>Location : </b>Room 4<br><b>Subject : </b>Team meeting<br>", Details());
        }

        [Fact]
        public void ATaskShowsItsStartAndDueDates()
        {
            View("treeViewTask", "\\Tasks", "File taxes");
            Assert.Equal("<b>StartDate : </b>" + new DateTime(2024, 3, 1) + "<br><b>DueDate : </b>" + new DateTime(2024, 4, 15)
                + "<br><b>Subject : </b>File taxes<br>", Details());
        }

        [Fact]
        public void DetailsShowTheItemsTextAsText()
        {
            // The assignment inside the call updates file before View builds any path. Every
            // details check that follows expects & escaped as &amp;.
            Ui.Open(form, file = Ui.Data("markup.pst"));
            View("treeViewContact", "\\Contacts", "Sam Smith");
            Assert.Contains("<b>CompanyName : </b>Smith &amp; Sons<br>", Details());
            View("treeViewCalendar", "\\Calendar", "Q&A session");
            Assert.EndsWith("<b>Location : </b>Room 4 &amp; 5<br><b>Subject : </b>Q&amp;A session<br>", Details());
            View("treeViewTask", "\\Tasks", "Review R&D budget");
            Assert.EndsWith("<b>Subject : </b>Review R&amp;D budget<br>", Details());
        }
    }
}
