/*
 * A fixed-size modal dialog with one text box, filled by the constructor and titled with the given
 * text. OK and Cancel set the dialog result, and as AcceptButton and CancelButton they answer
 * Enter and Escape. After the dialog closes, the caller reads the entry through one of three
 * getters, and each one parses the current text on every read.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace JalroRen
{
    /// <summary>
    /// Asks for one value, shown with its title and current value; the caller reads it back as an
    /// integer, a real or text.
    /// </summary>
    public class PromptForValueForm : Form
    {
        private TextBox valueTextBox;
        private Button okButton;
        private Button cancelButton;

        public PromptForValueForm(string title, string value)
        {
            InitializeComponent();
            this.Text = title;
            valueTextBox.Text = value;
        }

        /// <summary>
        /// The entry as an integer; 0 for text that is not an integer.
        /// </summary>
        public int IValue
        {
            get
            {
                int value;
                // The text is trimmed and parsed with the current culture, so " 42 " gives 42; an
                // overflowing entry such as "99999999999" also fails TryParse and gives 0.
                return int.TryParse(valueTextBox.Text.Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out value) ? value : 0;
            }
        }

        /// <summary>
        /// The entry as a real; 0 for text that is not a number.
        /// </summary>
        public float FValue
        {
            get
            {
                float value;
                // NumberStyles.Float accepts an exponent, so "1e3" gives 1000.
                return float.TryParse(valueTextBox.Text.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out value) ? value : 0;
            }
        }

        public string SValue
        {
            // Returns the text as typed, without the trimming that the numeric getters apply.
            get { return valueTextBox.Text; }
        }

        private void InitializeComponent()
        {
            this.valueTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // valueTextBox
            // 
            this.valueTextBox.Location = new Point(12, 12);
            this.valueTextBox.Name = "valueTextBox";
            this.valueTextBox.Size = new Size(260, 20);
            this.valueTextBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(116, 44);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(197, 44);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // PromptForValueForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(284, 79);
            this.Controls.Add(this.valueTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PromptForValueForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
