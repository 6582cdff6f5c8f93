using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalroRen
{
    /// <summary>
    /// The standstill mark of the indicator display: MainForm shows it while the scale is at
    /// standstill and hides it while the scale is in motion.
    /// </summary>
    public class StandstillUserControl : UserControl
    {
        public StandstillUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Draws the mark as a filled bar between two end ticks.
        /// </summary>
        private void StandstillUserControl_Paint(object sender, PaintEventArgs e)
        {
            int w = ClientSize.Width - 1;
            int h = ClientSize.Height - 1;
            e.Graphics.DrawLine(Pens.Black, 0, 0, 0, h);
            e.Graphics.DrawLine(Pens.Black, w, 0, w, h);
            e.Graphics.FillRectangle(Brushes.Black, 2, h / 2 - 1, w - 3, 3);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // StandstillUserControl
            // 
            this.Name = "StandstillUserControl";
            this.Size = new Size(20, 9);
            this.Paint += new PaintEventHandler(this.StandstillUserControl_Paint);
            this.ResumeLayout(false);
        }
    }
}
