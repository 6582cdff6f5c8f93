/*
 * A clickable indicator that draws one of two embedded icons depending on a boolean state. Both
 * SetState and a mouse click only change the field and invalidate the control. Drawing and
 * StateChangedEvent therefore happen later, in the Paint handler. Hovering shows a balloon tooltip
 * with the relay name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ProAction;
using System.Reflection;

namespace JalroRen
{
    public class LEDUserControl : UserControl
    {
        /// <summary>
        /// Lit/unlit state that the Paint handler reads to choose the icon.
        /// </summary>
        private bool on;
        private string relayName;
        private IContainer components;
        private ToolTip toolTip;

        public event StateChangedEventHandler StateChangedEvent;

        public LEDUserControl()
        {
            InitializeComponent();
            on = false;
            relayName = "";
        }

        public void SetState(bool on)
        {
            this.on = on;
            // Invalidate only schedules a repaint, and the state event is raised from Paint.
            this.Invalidate();
        }

        public bool GetState()
        {
            return on;
        }

        public string RelayName
        {
            get { return relayName; }
            set { this.relayName = value; }
        }

        public delegate void StateChangedEventHandler(object sender, RelayStateChangedEventArgs e);

        /// <summary>
        /// Runs on every repaint, so subscribers get the current state each time the control is
        /// redrawn, not only when it changes.
        /// </summary>
        private void LEDUserControl_Paint(object sender, PaintEventArgs e)
        {
            Stream myStream;
            if (on)
            {
                myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("JalroRen.Icons.circle_red_16.ico");
            }
            else
            {
                myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("JalroRen.Icons.circle_red_16_d.ico");
            }
            Icon icon = new Icon(myStream);
            myStream.Dispose();
            // The icon is scaled into the client rectangle, which is 13 by 13 at the initial size.
            e.Graphics.DrawIcon(icon, this.ClientRectangle);
            icon.Dispose();

            // raise event
            if (StateChangedEvent != null)
            {
                StateChangedEvent(this, new RelayStateChangedEventArgs(on));
            }
        }

        private void LEDUserControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Toggles without raising the event directly; the repaint reports the new state.
            on = !on;
            this.Invalidate();
        }

        private void LEDUserControl_MouseHover(object sender, EventArgs e)
        {
            ShowToolTip();
        }

        public void ShowToolTip()
        {
            // The offsets place the tooltip relative to the control's top-left corner, and it
            // hides after 2000 ms.
            toolTip.Show(relayName, this, -12, -45, 2000);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the ToolTip, so disposing it also releases the tooltip.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.toolTip = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            this.toolTip.ShowAlways = true;
            // 
            // LEDUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "LEDUserControl";
            this.Size = new Size(13, 13);
            this.Paint += new PaintEventHandler(this.LEDUserControl_Paint);
            this.MouseClick += new MouseEventHandler(this.LEDUserControl_MouseClick);
            this.MouseHover += new EventHandler(this.LEDUserControl_MouseHover);
            this.ResumeLayout(false);
        }
    }
}
