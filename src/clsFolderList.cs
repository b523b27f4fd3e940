using System.Collections.Generic;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;

namespace vMailOutlookToGmailMigration
{
    /// <summary>
    /// One folder of a scanned file: its full path (the file path, then the folder names joined
    /// with '\'), the folder itself, its node in a tree and, once read, its messages.
    /// </summary>
    public class clsFolderList
    {
        public string FullPath { get; set; }
        public FolderInfo folderInfo { get; set; }
        public TreeNode TreeNode { get; set; }
        public List<MapiMessage> MessageList { get; set; }
    }
}
