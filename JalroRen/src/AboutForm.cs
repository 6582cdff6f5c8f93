/*
 * Shows a fixed-size dialog with the product name and version; its one OK button both accepts and
 * cancels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalroRen
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class AboutForm : Form
    {
        private Label productLabel;
        private Button okButton;

        public AboutForm()
        {
            // Must run first, because it creates productLabel, which the next lines fill in.
            InitializeComponent();
            this.Text = "About " + Application.ProductName;
            productLabel.Text = Application.ProductName + "\r\nVersion " + Application.ProductVersion;
        }

        private void InitializeComponent()
        {
            this.productLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // productLabel
            // 
            this.productLabel.Location = new Point(12, 12);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new Size(440, 40);
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(377, 60);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(464, 95);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
