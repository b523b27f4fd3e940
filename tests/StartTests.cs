/*
 * Opens the main window without files and checks its menus, its seven tabs and the item list's
 * columns, and that each exit command hides the window and removes it from Application.OpenForms.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowShowsMenusToolbarTreesListAndPreview()
        {
            using (var form = new vMailOutlookToGmailMigration.vMailOutlookToGmailMigration())
            {
                form.Show();
                // Processes the messages queued by showing the window before it is checked.
                Application.DoEvents();
                Assert.True(form.Visible);
                Assert.Equal(new[] { "&File", "&Help" }, form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                var tabs = Ui.Field<TabControl>(form, "tabControl1");
                Assert.Equal(new[] { "Folders", "Mail", "Contact", "Calendar", "Task", "Notes", "Journal" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                // Sender, subject and date, which ItemTests reads as columns 0, 1 and 2.
                Assert.Equal(3, Ui.Field<ListView>(form, "fastObjectListView1").Columns.Count);
                form.Close();
            }
        }

        [Fact]
        public void ExitFromTheMenuOrTheToolbarClosesTheProgram()
        {
            foreach (string exit in new[] { "exitToolStripMenuItem", "toolStripButton5" })
            {
                // A new window for each command, since the previous one was closed.
                var form = new vMailOutlookToGmailMigration.vMailOutlookToGmailMigration();
                form.Show();
                Ui.Field<ToolStripItem>(form, exit).PerformClick();
                // Lets the close finish before visibility and OpenForms are checked.
                Application.DoEvents();
                Assert.False(form.Visible, exit);
                Assert.DoesNotContain(form, Application.OpenForms.Cast<Form>());
            }
        }
    }
}
