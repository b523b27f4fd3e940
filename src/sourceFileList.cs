using System.Collections.Generic;

namespace vMailOutlookToGmailMigration
{
    /// <summary>
    /// One chosen PST/OST file and, once it is scanned, its folders.
    /// </summary>
    public class sourceFileList
    {
        public string FilePath { get; set; }
        public List<clsFolderList> FolderList { get; set; }
    }
}
