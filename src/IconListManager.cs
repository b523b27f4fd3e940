using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace vMailOutlookToGmailMigration
{
    /// <summary>
    /// Keeps one icon per file extension in an ImageList, taken from the file's associated icon.
    /// </summary>
    public class IconListManager
    {
        private readonly ImageList _imageList;
        private readonly Dictionary<string, int> _extensionList = new Dictionary<string, int>();

        public IconListManager(ImageList imageList)
        {
            _imageList = imageList;
        }

        /// <summary>Returns the image index of the icon for the file's extension, adding it once.</summary>
        public int AddFileIcon(string filePath)
        {
            string extension = Path.GetExtension(filePath).ToLower();
            int index;
            if (!_extensionList.TryGetValue(extension, out index))
            {
                _imageList.Images.Add(Icon.ExtractAssociatedIcon(filePath));
                index = _imageList.Images.Count - 1;
                _extensionList.Add(extension, index);
            }
            return index;
        }
    }
}
