namespace vMailOutlookToGmailMigration
{
    partial class SaveostpstOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelGmail = new System.Windows.Forms.Label();
            this.textBoxGmail = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonMigrate = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelGmail
            //
            this.labelGmail.Location = new System.Drawing.Point(12, 18);
            this.labelGmail.AutoSize = true;
            this.labelGmail.Text = "Gmail address :";
            this.labelGmail.Name = "labelGmail";
            //
            // textBoxGmail
            //
            this.textBoxGmail.Location = new System.Drawing.Point(110, 15);
            this.textBoxGmail.Size = new System.Drawing.Size(260, 20);
            this.textBoxGmail.TabIndex = 0;
            this.textBoxGmail.Name = "textBoxGmail";
            //
            // labelPassword
            //
            this.labelPassword.Location = new System.Drawing.Point(12, 48);
            this.labelPassword.AutoSize = true;
            this.labelPassword.Text = "Password :";
            this.labelPassword.Name = "labelPassword";
            //
            // textBoxPassword
            //
            this.textBoxPassword.Location = new System.Drawing.Point(110, 45);
            this.textBoxPassword.Size = new System.Drawing.Size(260, 20);
            this.textBoxPassword.TabIndex = 1;
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.Name = "textBoxPassword";
            //
            // buttonMigrate
            //
            this.buttonMigrate.Location = new System.Drawing.Point(214, 80);
            this.buttonMigrate.Size = new System.Drawing.Size(75, 23);
            this.buttonMigrate.TabIndex = 2;
            this.buttonMigrate.Text = "Migrate";
            this.buttonMigrate.Name = "buttonMigrate";
            this.buttonMigrate.Click += new System.EventHandler(this.buttonMigrate_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(295, 80);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // SaveostpstOptions
            //
            this.AcceptButton = this.buttonMigrate;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 115);
            this.Controls.Add(this.labelGmail);
            this.Controls.Add(this.textBoxGmail);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonMigrate);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveostpstOptions";
            this.Text = "Migrate to Gmail";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelGmail;
        private System.Windows.Forms.TextBox textBoxGmail;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Button buttonMigrate;
        private System.Windows.Forms.Button buttonCancel;
    }
}
