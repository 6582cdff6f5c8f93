/*
 * Shows OptionSettings as a two-column grid: its readable and writable properties as text, then
 * one row per auxiliary format index and relay index. Each row keeps its starting text in its Tag.
 * On OK, changed rows become deferred setter actions chosen by the row name's prefix, and these
 * run only after every conversion succeeds. Cancel closes through the button's DialogResult and
 * writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace JalroRen
{
    /// <summary>
    /// Edits every option setting as a row of name and value: the settings' properties, then the
    /// auxiliary formats and the relay names. OK writes the changed values into the settings;
    /// Cancel leaves them as they were.
    /// </summary>
    public class OptionForm : Form
    {
        private const string AuxiliaryFormat = "AuxiliaryFormat";
        private const string RelayName = "RelayName";

        private OptionSettings optionSettings;
        private DataGridView settingsDataGridView;
        private Button okButton;
        private Button cancelButton;

        public OptionForm(ref OptionSettings optionSettings)
        {
            InitializeComponent();
            this.optionSettings = optionSettings;

            foreach (PropertyInfo property in EditableProperties())
            {
                // Formats with the current culture, the same culture okButton_Click parses with,
                // so shown values read back unchanged.
                AddRow(property.Name, Convert.ToString(property.GetValue(optionSettings, null), CultureInfo.CurrentCulture));
            }
            // Indexes run from 1 through the maximum inclusive; okButton_Click parses the numeric
            // suffix of each row name back into the index.
            for (int i = 1; i <= OptionSettings.MAX_AUXILIARY_FORMAT; i++)
            {
                AddRow(AuxiliaryFormat + i.ToString(), optionSettings.GetAuxiliaryFormat(i));
            }
            for (int i = 1; i <= OptionSettings.MAX_RELAY; i++)
            {
                AddRow(RelayName + i.ToString(), optionSettings.GetRelayName(i));
            }
        }

        private static PropertyInfo[] EditableProperties()
        {
            // Properties that cannot be both read and written are left out, since every row is
            // shown and may be written back.
            return Array.FindAll(typeof(OptionSettings).GetProperties(), p => p.CanRead && p.CanWrite);
        }

        private void AddRow(string name, string value)
        {
            int row = settingsDataGridView.Rows.Add(name, value);
            // The original text tells which values the user changed.
            settingsDataGridView.Rows[row].Tag = value;
        }

        /// <summary>
        /// Writes only the changed values, so an untouched setting does not mark the settings
        /// dirty. A value that does not convert to its setting's type keeps the form open and
        /// writes nothing: every value is converted before any is written.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited so its text is in the cell value before the
            // comparison.
            settingsDataGridView.EndEdit();
            List<Action> changes = new List<Action>();
            try
            {
                foreach (DataGridViewRow row in settingsDataGridView.Rows)
                {
                    string name = (string)row.Cells[0].Value;
                    string value = Convert.ToString(row.Cells[1].Value) ?? string.Empty;
                    if (value == (string)row.Tag) continue;

                    // Prefixed names go to the indexed setters, for example "RelayName12" yields
                    // index 12; any other name is looked up as a property.
                    if (name.StartsWith(AuxiliaryFormat))
                    {
                        int index = int.Parse(name.Substring(AuxiliaryFormat.Length));
                        // index and value are declared inside the loop body, so each lambda
                        // captures its own row's values.
                        changes.Add(() => optionSettings.SetAuxiliaryFormat(index, value));
                    }
                    else if (name.StartsWith(RelayName))
                    {
                        int index = int.Parse(name.Substring(RelayName.Length));
                        changes.Add(() => optionSettings.SetRelayName(index, value));
                    }
                    else
                    {
                        PropertyInfo property = typeof(OptionSettings).GetProperty(name);
                        // Converting here, before any write, means a value such as "abc" for an
                        // int property throws into the catch and nothing is applied.
                        object converted = Convert.ChangeType(value, property.PropertyType, CultureInfo.CurrentCulture);
                        changes.Add(() => property.SetValue(optionSettings, converted, null));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Invalid Value:\r\n\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // DialogResult stays unset, so the dialog stays open for correction.
                return;
            }

            // Setting DialogResult to OK closes the modal form.
            foreach (Action change in changes) change();
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.settingsDataGridView = new DataGridView();
            this.okButton = new Button();
            this.cancelButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // settingsDataGridView
            // 
            this.settingsDataGridView.AllowUserToAddRows = false;
            this.settingsDataGridView.AllowUserToDeleteRows = false;
            this.settingsDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.settingsDataGridView.ColumnCount = 2;
            this.settingsDataGridView.Columns[0].HeaderText = "Setting";
            this.settingsDataGridView.Columns[0].ReadOnly = true;
            this.settingsDataGridView.Columns[0].Width = 180;
            this.settingsDataGridView.Columns[1].HeaderText = "Value";
            this.settingsDataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.settingsDataGridView.Location = new Point(12, 12);
            this.settingsDataGridView.Name = "settingsDataGridView";
            this.settingsDataGridView.RowHeadersVisible = false;
            this.settingsDataGridView.Size = new Size(560, 400);
            this.settingsDataGridView.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new Point(416, 424);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(497, 424);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // OptionForm
            // 
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(584, 459);
            this.Controls.Add(this.settingsDataGridView);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Name = "OptionForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
