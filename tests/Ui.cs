using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>
    /// Drives the program as a user would: reaches private handlers and fields by reflection and
    /// answers the modal windows it opens from a timer on the UI thread.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Any).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        public static string Data(string name)
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "data", name));
        }

        /// <summary>Once a window whose type name or title fits shows, hands it to answer; disposing the timer stops the wait.</summary>
        public static Timer WhenShown(string typeOrTitle, Action<Form> answer)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && (f.Text == typeOrTitle || f.GetType().Name == typeOrTitle));
                if (form != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    answer(form);
                }
            };
            timer.Start();
            return timer;
        }

        public static void Click(Form form, string buttonText)
        {
            form.Controls.OfType<Button>().First(b => b.Text == buttonText).PerformClick();
        }

        /// <summary>Opens the main window and, through File > Open, the given files.</summary>
        public static Form OpenFiles(params string[] files)
        {
            var form = new vMailOutlookToGmailMigration.vMailOutlookToGmailMigration();
            form.Show();
            Open(form, files);
            return form;
        }

        /// <summary>File > Open on the form, choosing the files, or Cancel when there are none.</summary>
        public static void Open(Form form, params string[] files)
        {
            WhenShown("Open", dialog =>
            {
                // The dialog takes quoted names relative to the folder it shows: go there first.
                ComboBox fileName = dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (files.Length == 0)
                {
                    Click(dialog, "Cancel");
                    return;
                }
                fileName.Text = Path.GetDirectoryName(files[0]);
                Click(dialog, "Open");
                fileName.Text = string.Join(" ", files.Select(f => "\"" + Path.GetFileName(f) + "\""));
                Click(dialog, "Open");
            });
            Call(form, "openToolStripMenuItem_Click", null, EventArgs.Empty);
        }

        public static TreeNode Node(TreeView tree, string path)
        {
            TreeNode node = null;
            foreach (string name in path.Split('\\'))
            {
                node = (node == null ? tree.Nodes : node.Nodes).Cast<TreeNode>().First(n => n.Text == name);
            }
            return node;
        }

        public static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }
    }
}
