namespace vMailOutlookToGmailMigration
{
    /// <summary>
    /// One row of the item list; szNo is the item's index in its folder's message list.
    /// </summary>
    public class ExMailHeaderClass
    {
        public int szNo { get; set; }
        public string szFrom { get; set; }
        public string szSubject { get; set; }
        public string szDate { get; set; }
    }
}
