/*
 * A fixed-size modal dialog whose text box holds the path. Browse fills the box from a file
 * dialog, and OK or Cancel close the dialog with the matching result; Enter and Escape also reach
 * them. ToolPath returns the text as it stands, whether typed or browsed, and does not check that
 * the file exists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalroRen
{
    /// <summary>
    /// Asks for the path of an external editor's executable, typed or chosen with Browse.
    /// </summary>
    public class ToolPathForm : Form
    {
        private Label pathLabel;
        private TextBox pathTextBox;
        private Button browseButton;
        private Button okButton;
        private Button cancelButton;

        public ToolPathForm()
        {
            InitializeComponent();
        }

        public string ToolPath
        {
            get { return pathTextBox.Text; }
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Editor Executable";
                dlg.Filter = "Programs (*.exe)|*.exe|All files (*.*)|*.*";
                // Cancelling the file dialog leaves the typed path unchanged.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    pathTextBox.Text = dlg.FileName;
                }
            }
        }

        private void InitializeComponent()
        {
            this.pathLabel = new Label();
            this.pathTextBox = new TextBox();
            this.browseButton = new Button();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Location = new Point(12, 9);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Text = "Path of the editor program:";
            // 
            // pathTextBox
            // 
            this.pathTextBox.Location = new Point(12, 28);
            this.pathTextBox.Name = "pathTextBox";
            this.pathTextBox.Size = new Size(330, 20);
            this.pathTextBox.TabIndex = 0;
            // 
            // browseButton
            // 
            this.browseButton.Location = new Point(348, 26);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new Size(75, 23);
            this.browseButton.TabIndex = 1;
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new EventHandler(this.browseButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(267, 60);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(348, 60);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            // 
            // ToolPathForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(435, 95);
            this.Controls.Add(this.pathLabel);
            this.Controls.Add(this.pathTextBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ToolPathForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Editor Path";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
