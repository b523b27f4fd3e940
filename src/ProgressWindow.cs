using System;
using System.Threading;
using System.Windows.Forms;

namespace vsoftware
{
    /// <summary>
    /// A small modal window with a label and a progress bar. Every call is safe from a worker
    /// thread: it waits until the window exists, then runs on the UI thread. End closes it.
    /// </summary>
    public class ProgressWindow : Form, IProgressCallback
    {
        private readonly Label labelText = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly ManualResetEvent shown = new ManualResetEvent(false);

        public ProgressWindow()
        {
            Text = "Please wait";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ClientSize = new System.Drawing.Size(420, 70);
            labelText.SetBounds(10, 8, 400, 20);
            progressBar.SetBounds(10, 34, 400, 22);
            Controls.Add(labelText);
            Controls.Add(progressBar);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            shown.Set();
        }

        private void Run(MethodInvoker action)
        {
            shown.WaitOne();
            Invoke(action);
        }

        public void Begin(int minimum, int maximum)
        {
            Run(delegate { progressBar.Minimum = minimum; progressBar.Maximum = Math.Max(minimum, maximum); progressBar.Value = minimum; });
        }

        public void SetText(string text)
        {
            Run(delegate { labelText.Text = text; });
        }

        public void StepTo(int val)
        {
            Run(delegate { progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, val)); });
        }

        public void End()
        {
            Run(delegate { Close(); });
        }
    }
}
