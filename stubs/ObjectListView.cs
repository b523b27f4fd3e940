// Stand-in for ObjectListView (BrightIdeasSoftware; not served): a ListView in details view
// whose rows are model objects, each column showing the model's member named by its AspectName.
using System.Collections;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
    }

    public class FastObjectListView : ListView
    {
        public FastObjectListView()
        {
            View = View.Details;
            FullRowSelect = true;
            MultiSelect = false;
        }

        public object SelectedObject
        {
            get { return SelectedItems.Count > 0 ? SelectedItems[0].Tag : null; }
        }

        public void SetObjects(IEnumerable collection)
        {
            BeginUpdate();
            Items.Clear();
            if (collection != null)
            {
                foreach (object model in collection)
                {
                    ListViewItem row = null;
                    foreach (ColumnHeader column in Columns)
                    {
                        string text = Aspect(model, column as OLVColumn);
                        if (row == null) row = new ListViewItem(text); else row.SubItems.Add(text);
                    }
                    if (row == null) row = new ListViewItem(model.ToString());
                    row.Tag = model;
                    Items.Add(row);
                }
            }
            EndUpdate();
        }

        /// <summary>
        /// Only a plain property or field name is looked up here, so a dotted aspect such as
        /// "Address.City" shows empty text, whereas ObjectListView follows the dotted path.
        /// </summary>
        private static string Aspect(object model, OLVColumn column)
        {
            if (column == null || string.IsNullOrEmpty(column.AspectName)) return "";
            var type = model.GetType();
            var property = type.GetProperty(column.AspectName);
            object value = property != null ? property.GetValue(model, null) : type.GetField(column.AspectName)?.GetValue(model);
            return value == null ? "" : value.ToString();
        }
    }
}
