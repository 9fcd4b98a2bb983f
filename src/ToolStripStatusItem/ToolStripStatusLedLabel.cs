/*
 * A status-strip label that shows a number after a prefix and briefly lights an "on" image
 * whenever the number changes. Setting Value updates Text with the number as formatted by
 * Misc.Bytes2String and the tooltip with the raw number, switches Image to OnImage and restarts
 * BlinkTimer. When the timer ticks, Handler_Tick shows OffImage and stops the timer, so each
 * change gives one blink lasting BlinkInterval milliseconds. The timer belongs to the components
 * container, which Dispose releases.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace MiscLib.ToolStripStatusItem
{
    public class ToolStripStatusLedLabel : ToolStripStatusLabel
    {
        public Image OnImage
        {
            get;
            set;
        }

        public Image OffImage
        {
            get;
            set;
        }

        /// <summary>
        /// Milliseconds that OnImage stays shown after a change; zero or a negative value disables
        /// blinking and leaves Image untouched.
        /// </summary>
        public int BlinkInterval
        {
            get;
            set;
        }

        public string Prefix
        {
            get;
            set;
        }

        private int _Value;

        public int Value
        {
            get 
            {
                return _Value;
            }
            set 
            {
                // Assigning the current value does nothing, so there is no text update and no
                // blink; because _Value starts at 0, setting 0 first is ignored.
                if (value != Value)
                {
                    _Value = value;
                    Text = Prefix + MiscLib.Miscellaneous.Misc.Bytes2String(value);
                    // The tooltip shows the unformatted number; for example, Prefix "Rx: " and
                    // value 2048 give "Rx: 2048".
                    ToolTipText = string.Format("{0}{1}", Prefix, value);

                    if (BlinkInterval > 0)
                    {
                        Image = OnImage;

                        // Stopping before setting Interval restarts the countdown, so rapid
                        // changes keep the LED lit until BlinkInterval after the last change.
                        BlinkTimer.Stop();
                        BlinkTimer.Interval = BlinkInterval;
                        BlinkTimer.Start();
                    }
                }
            }
        }




        private readonly Timer BlinkTimer;

        private System.ComponentModel.IContainer components;

        private void Handler_Tick(object sender, EventArgs e)
        {
            Image = OffImage;
            // Stopping here makes each blink a single shot rather than a repeating toggle.
            BlinkTimer.Stop();
        }

        public ToolStripStatusLedLabel()
        {
            // InitializeComponent must run first because it creates components, which the timer
            // joins so that disposing the label also disposes the timer.
            InitializeComponent();

            BlinkTimer = new Timer(components);
            BlinkTimer.Tick += new EventHandler(Handler_Tick);
        }

        public ToolStripStatusLedLabel(System.ComponentModel.IContainer container)
        {

            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();

            BlinkTimer = new Timer(components);
            BlinkTimer.Tick += new EventHandler(Handler_Tick);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
