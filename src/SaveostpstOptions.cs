/*
 * Uploads the messages of the checked folders to a Gmail mailbox over IMAP while a modal progress
 * window is shown. The Migrate click keeps each scanned folder whose full path equals the FullPath
 * of a checked tree node. It then runs the upload on a thread-pool thread, which reports through
 * IProgressCallback and calls End to close the window so ShowDialog returns. Migrate takes the
 * host, port and SSL choice from the app settings. It rebuilds each folder's path below the first
 * personal namespace and appends every message as MIME, flagged Seen, dated by its delivery time.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;
using MimeKit;
using vsCommanApi;
using vsoftware;

namespace vMailOutlookToGmailMigration
{
    /// <summary>
    /// Uploads the items of the folders checked in treeView to a Gmail mailbox over IMAP, each
    /// folder to the IMAP folder of the same path below its file's root.
    /// </summary>
    public partial class SaveostpstOptions : Form
    {
        #region Field
        public string tempPath;
        /// <summary>
        /// A folder is migrated only when a node here has a FullPath equal to the folder's FullPath
        /// and that node is checked.
        /// </summary>
        public TreeView treeView;
        public ProductDetails pd;
        public string SoftwareAs;
        /// <summary>
        /// Maps a folder to its file: the folder path must start with the file path plus '\', or
        /// Migrate throws and the migration stops with that error.
        /// </summary>
        public List<sourceFileList> sourceFileListData;
        /// <summary>
        /// Null is treated as an empty list, so nothing is migrated.
        /// </summary>
        public List<clsFolderList> FolderList;
        #endregion

        public SaveostpstOptions()
        {
            InitializeComponent();
        }

        #region Event
        private void buttonMigrate_Click(object sender, EventArgs e)
        {
            string userName = textBoxGmail.Text.Trim();
            string password = textBoxPassword.Text;
            // Only the address is trimmed, so spaces in the password are sent as typed.
            if (userName == "" || password == "")
            {
                MessageBox.Show("Please enter the Gmail address and the password.");
                return;
            }
            List<clsFolderList> checkedFolders = new List<clsFolderList>();
            foreach (clsFolderList folder in FolderList ?? new List<clsFolderList>())
            {
                TreeNode node = FindNode(treeView.Nodes, folder.FullPath);
                if (node != null && node.Checked)
                {
                    checkedFolders.Add(folder);
                }
            }
            // Both are written by the worker and read only after ShowDialog returns, which happens
            // after End closes the window.
            int itemCount = 0;
            string error = null;
            ProgressWindow progressWindow = new ProgressWindow();
            // The work can be queued before ShowDialog because every ProgressWindow call waits
            // until the window has been shown.
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    itemCount = Migrate(checkedFolders, userName, password, progressWindow);
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }
                // Reached after success or failure; without it ShowDialog would never return.
                progressWindow.End();
            });
            progressWindow.ShowDialog(this);
            // On failure itemCount stays 0, and messages appended before the exception remain in
            // the mailbox.
            if (error != null)
            {
                MessageBox.Show(error);
                return;
            }
            MessageBox.Show(itemCount + " items migrated to " + userName);
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Procedure
        /// <summary>
        /// Depth-first, testing each node before its children; returns the first match, or null if
        /// none. Example: "a\b" is found among the children of "a" after "a" itself fails.
        /// </summary>
        private static TreeNode FindNode(TreeNodeCollection nodes, string fullPath)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode found = node.FullPath == fullPath ? node : FindNode(node.Nodes, fullPath);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private int Migrate(List<clsFolderList> folders, string userName, string password, IProgressCallback callback)
        {
            int itemCount = 0;
            using (ImapClient client = new ImapClient())
            {
                // bool.Parse and int.Parse throw if ImapSsl or ImapPort is missing or malformed;
                // the handler shows that message.
                bool ssl = bool.Parse(ConfigurationManager.AppSettings["ImapSsl"]);
                client.Connect(ConfigurationManager.AppSettings["ImapHost"], int.Parse(ConfigurationManager.AppSettings["ImapPort"]),
                    ssl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
                client.Authenticate(userName, password);
                // The bar is stepped to i before each folder, so with 3 folders it shows 0, 1, 2
                // of 3 and never reaches full.
                callback.Begin(0, folders.Count);
                for (int i = 0; i < folders.Count; i++)
                {
                    clsFolderList folder = folders[i];
                    // The trailing '\' stops file "C:\a.pst" from matching a folder of
                    // "C:\a.pst2".
                    sourceFileList file = sourceFileListData.Find(f => folder.FullPath.StartsWith(f.FilePath + "\\"));
                    // Example: file "C:\a.pst" and folder "C:\a.pst\Inbox\Work" give names
                    // ["Inbox", "Work"].
                    string[] names = folder.FullPath.Substring(file.FilePath.Length + 1).Split('\\');
                    callback.SetText("Please wait - Migrating [" + string.Join("\\", names) + "]");
                    callback.StepTo(i);
                    // Each level is looked up and created only if missing, so folders that share a
                    // parent reuse it.
                    IMailFolder mailFolder = client.GetFolder(client.PersonalNamespaces[0]);
                    foreach (string name in names)
                    {
                        IMailFolder subFolder;
                        try
                        {
                            subFolder = mailFolder.GetSubfolder(name);
                        }
                        catch (FolderNotFoundException)
                        {
                            subFolder = mailFolder.Create(name, true);
                        }
                        mailFolder = subFolder;
                    }
                    mailFolder.Open(FolderAccess.ReadWrite);
                    // Messages already loaded on the folder are used; otherwise they are read from
                    // the file.
                    foreach (MapiMessage message in folder.MessageList ?? new List<MapiMessage>(folder.folderInfo.EnumerateMapiMessages()))
                    {
                        // DeliveryTime is taken as UTC whatever its kind, and the same value
                        // becomes both the Date header and the IMAP internal date.
                        DateTimeOffset date = new DateTimeOffset(DateTime.SpecifyKind(message.DeliveryTime, DateTimeKind.Utc));
                        mailFolder.Append(new AppendRequest(ToMimeMessage(message, date), MessageFlags.Seen, date));
                        itemCount++;
                    }
                    mailFolder.Close();
                }
                client.Disconnect(true);
            }
            return itemCount;
        }

        /// <summary>
        /// The MIME form of a message: sender, recipients, subject, date, the body (HTML, RTF
        /// converted to HTML, else plain text) and the attachments.
        /// </summary>
        private static MimeMessage ToMimeMessage(MapiMessage message, DateTimeOffset date)
        {
            MimeMessage mimeMessage = new MimeMessage();
            // Null names and addresses become empty strings.
            mimeMessage.From.Add(new MailboxAddress(message.SenderName ?? "", message.SenderEmailAddress ?? ""));
            foreach (MapiRecipient recipient in message.Recipients)
            {
                MailboxAddress address = new MailboxAddress(recipient.DisplayName ?? "", recipient.EmailAddress ?? "");
                // Any recipient that is neither CC nor BCC goes to To.
                if (recipient.RecipientType == MapiRecipientType.MAPI_CC)
                {
                    mimeMessage.Cc.Add(address);
                }
                else if (recipient.RecipientType == MapiRecipientType.MAPI_BCC)
                {
                    mimeMessage.Bcc.Add(address);
                }
                else
                {
                    mimeMessage.To.Add(address);
                }
            }
            mimeMessage.Subject = message.Subject ?? "";
            mimeMessage.Date = date;
            BodyBuilder bodyBuilder = new BodyBuilder();
            if (message.BodyType == BodyContentType.Html)
            {
                bodyBuilder.HtmlBody = message.BodyHtml;
            }
            else if (message.BodyType == BodyContentType.Rtf)
            {
                bodyBuilder.HtmlBody = RtfPipe.Rtf.ToHtml(message.BodyRtf);
            }
            else
            {
                bodyBuilder.TextBody = message.Body ?? "";
            }
            foreach (MapiAttachment attachment in message.Attachments)
            {
                // Attachments without binary data are skipped; a null file name becomes
                // "attachment".
                if (attachment.BinaryData != null)
                {
                    bodyBuilder.Attachments.Add(attachment.FileName ?? "attachment", attachment.BinaryData);
                }
            }
            mimeMessage.Body = bodyBuilder.ToMessageBody();
            return mimeMessage;
        }
        #endregion
    }
}
