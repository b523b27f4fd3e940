/*
 * Each test starts with an IMAP mailbox reduced to INBOX, then drives one migration through the
 * program's windows, and reads the result back over IMAP. Migrate schedules the answers to every
 * modal window before triggering the click that opens it, because the click blocks until that
 * window closes. It returns the text of the message box so that a test can tell success, refusal
 * and a dialog left open apart.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;
using MimeKit;
using Xunit;

namespace tests
{
    /// <summary>
    /// Migrates through the toolbar's Save and the dialog's Migrate, against the IMAP stand-in
    /// (stubs/gmail-imap), and reads the mailbox back over IMAP.
    /// </summary>
    public class MigrationTests
    {
        /// <summary>
        /// The server accepts this pair; the tests pass "wrong" or "" as the password to be
        /// refused.
        /// </summary>
        const string User = "user@gmail.com", Password = "secret";
        static readonly string Sample = Ui.Data("sample.pst");

        /// <summary>
        /// This runs before every test. Folders are deleted longest name first, so "Top of Personal
        /// Folders/Inbox/Projects" goes before "Top of Personal Folders/Inbox", and only INBOX is
        /// kept.
        /// </summary>
        public MigrationTests()
        {
            using (ImapClient client = Connect())
            {
                foreach (IMailFolder folder in client.GetFolders(client.PersonalNamespaces[0]).OrderByDescending(f => f.FullName.Length))
                {
                    if (folder.FullName != "INBOX") folder.Delete();
                }
            }
        }

        static ImapClient Connect()
        {
            var client = new ImapClient();
            // The port comes from the ImapPort app setting, and int.Parse throws when it is
            // missing. The connection is plain, without TLS.
            client.Connect("127.0.0.1", int.Parse(ConfigurationManager.AppSettings["ImapPort"]), SecureSocketOptions.None);
            client.Authenticate(User, Password);
            return client;
        }

        static MimeMessage[] Messages(ImapClient client, string path)
        {
            IMailFolder folder = client.GetFolder(path);
            folder.Open(FolderAccess.ReadOnly);
            // Messages are fetched by index, 0 to Count-1, so the tests compare them in server
            // order against the order in the PST.
            return Enumerable.Range(0, folder.Count).Select(i => folder.GetMessage(i)).ToArray();
        }

        /// <summary>Opens sample.pst, shows the view, lets prepare uncheck folders, then migrates; returns the message shown.</summary>
        static string Migrate(string view, string password, Action<Form> prepare = null)
        {
            using (Form form = Ui.OpenFiles(Sample))
            {
                var tabs = Ui.Field<TabControl>(form, "tabControl1");
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(t => t.Text == view);
                prepare?.Invoke(form);
                // Set inside the nested callbacks and read after the blocking click returns.
                string message = null;
                Timer leftOpen = null;
                Ui.WhenShown("SaveostpstOptions", dialog =>
                {
                    Ui.Field<TextBox>(dialog, "textBoxGmail").Text = User;
                    Ui.Field<TextBox>(dialog, "textBoxPassword").Text = password;
                    // Registered before Migrate is clicked, for the same reason: the message box
                    // is modal too.
                    Ui.WhenShown("MessageBoxForm", box =>
                    {
                        message = Ui.Field<string>(box, "msgbox_text");
                        box.Close();
                        // The dialog closes itself after a migration; after an error it stays open.
                        leftOpen = Ui.WhenShown("SaveostpstOptions", open => { message += " (dialog left open)"; open.Close(); });
                    });
                    Ui.Click(dialog, "Migrate");
                });
                Ui.Call(form, "toolStripButton2_Click", null, EventArgs.Empty);
                // After a success the dialog is already gone, so this wait never fires; disposing
                // it stops it from catching a later window. It stays null if no message box ever
                // appeared.
                leftOpen?.Dispose();
                form.Close();
                return message;
            }
        }

        [Fact]
        public void TheCheckedMailFoldersAreUploadedWithTheirItems()
        {
            // 5 is the 3 Inbox messages plus 1 in Projects plus 1 in Sent Items; Deleted Items is
            // empty.
            Assert.Equal("5 items migrated to user@gmail.com", Migrate("Mail", Password));
            using (ImapClient client = Connect())
            {
                // IMAP folder names join the tree path below the file node with '/'.
                MimeMessage[] inbox = Messages(client, "Top of Personal Folders/Inbox");
                Assert.Equal(new[] { "Quarterly report", "Lunch on Friday", "Meeting notes" }, inbox.Select(m => m.Subject));
                MimeMessage report = inbox[0];
                Assert.Equal("alice@example.com", report.From.Mailboxes.Single().Address);
                Assert.Equal(new[] { "bob@example.com" }, report.To.Mailboxes.Select(m => m.Address));
                Assert.Equal(new[] { "carol@example.com" }, report.Cc.Mailboxes.Select(m => m.Address));
                // The sent date must arrive as 09:30 with a zero UTC offset.
                Assert.Equal(new DateTimeOffset(2024, 3, 5, 9, 30, 0, TimeSpan.Zero), report.Date);
                MimePart attachment = (MimePart)report.Attachments.Single();
                Assert.Equal("report.txt", attachment.FileName);
                Assert.Equal("Revenue: 100\nCosts: 60\n", ((TextPart)attachment).Text);
                Assert.Contains("Shall we meet at <b>noon</b>?", inbox[1].HtmlBody);
                Assert.Contains("<strong>meeting</strong>", inbox[2].HtmlBody);
                Assert.Equal(new[] { "plan.txt", "budget.csv" }, Messages(client, "Top of Personal Folders/Inbox/Projects").Single().Attachments.Select(a => a.ContentDisposition.FileName));
                Assert.Equal("Re: Quarterly report", Messages(client, "Top of Personal Folders/Sent Items").Single().Subject);
                Assert.Empty(Messages(client, "Top of Personal Folders/Deleted Items"));
            }
        }

        [Fact]
        public void AnUncheckedFolderIsLeftOut()
        {
            // 4 is the 5 items of a full run minus the single Projects message.
            Assert.Equal("4 items migrated to user@gmail.com", Migrate("Mail", Password, form =>
            {
                var mails = Ui.Field<TreeView>(form, "treeViewMails");
                Ui.Node(mails, Sample + "\\Top of Personal Folders\\Inbox\\Projects").Checked = false;
            }));
            using (ImapClient client = Connect())
            {
                Assert.Equal(3, Messages(client, "Top of Personal Folders/Inbox").Length);
                // An unchecked folder is not even created on the server.
                Assert.Throws<FolderNotFoundException>(() => client.GetFolder("Top of Personal Folders/Inbox/Projects"));
            }
        }

        [Fact]
        public void ARefusedLoginUploadsNothingAndLeavesTheDialogOpen()
        {
            Assert.Equal("Authentication failed. (dialog left open)", Migrate("Mail", "wrong"));
            using (ImapClient client = Connect())
            {
                Assert.Equal(new[] { "INBOX" }, client.GetFolders(client.PersonalNamespaces[0]).Select(f => f.FullName));
            }
        }

        [Fact]
        public void WithoutAnAddressOrPasswordNothingIsSent()
        {
            // The address is still filled in here; an empty password alone brings this message.
            Assert.Equal("Please enter the Gmail address and the password. (dialog left open)", Migrate("Mail", ""));
            using (ImapClient client = Connect())
            {
                Assert.Equal(new[] { "INBOX" }, client.GetFolders(client.PersonalNamespaces[0]).Select(f => f.FullName));
            }
        }

        [Fact]
        public void TheContactViewMigratesTheContacts()
        {
            // The Contact tab migrates only contacts, each stored with its display name as the
            // subject.
            Assert.Equal("2 items migrated to user@gmail.com", Migrate("Contact", Password));
            using (ImapClient client = Connect())
            {
                Assert.Equal(new[] { "Grace Hopper", "Alan Turing" }, Messages(client, "Top of Personal Folders/Contacts").Select(m => m.Subject));
            }
        }
    }
}
