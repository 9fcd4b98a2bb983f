/*
 * A TextBox that flashes its background when Text is assigned. The Text setter calls TimerRestart,
 * which paints HighlightBackColor and restarts a WinForms timer for HighlightTime milliseconds.
 * When that timer ticks, it stops itself and sets the background back to SystemColors.Window.
 * HighlightTypes picks the trigger: ChangeValue highlights only a different string, while NewValue
 * or any other value highlights every assignment. Both constructors must call InitializeComponent
 * before TimerInitialize, because the timer is created inside the components container.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing;

namespace MiscLib.Components.TextBoxs
{
    public class HighlightTextBox : TextBox
    {
        [Category("Highlight")]
        [Description("Type of Highlight")]
        [DefaultValue(HighlightTextBox_Types.NewValue)]
        public HighlightTextBox_Types HighlightTypes { get; set; }
        [Category("Highlight")]
        [Description("BackColor of Highlight")]
        [DefaultValue(typeof(Color), "Yellow")]
        public Color HighlightBackColor { get; set; }
        /// <summary>
        /// Used as the timer Interval in milliseconds; it must be at least 1, or setting Interval
        /// in TimerRestart throws ArgumentOutOfRangeException.
        /// </summary>
        [Category("Highlight")]
        [Description("Time of Highlight")]
        [DefaultValue(500)]
        public int HighlightTime { get; set; }
        public override string Text
        {
            get => base.Text; set
            {
                switch (HighlightTypes)
                {
                    case HighlightTextBox_Types.ChangeValue:
                        // base.Text has not been replaced yet, so Text still holds the old string;
                        // assigning "abc" over "abc" leaves the color as it is.
                        if (value != Text)
                        {
                            TimerRestart();
                        }
                        break;
                    case HighlightTextBox_Types.NewValue:
                    default:
                        TimerRestart(); break;
                }

                base.Text = value;
            }
        }
        private System.Windows.Forms.Timer _timer;
        /// <summary>
        /// Resets to SystemColors.Window, not to any BackColor that was set before the highlight.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            _timer.Stop();
            BackColor = SystemColors.Window;

        }
        private void TimerInitialize()
        {
            _timer = new System.Windows.Forms.Timer(components);
            _timer.Tick += _timer_Tick;
            // Sets the runtime values to match the DefaultValue attributes on both properties.
            HighlightBackColor = Color.Yellow;
            HighlightTime = 500;

        }
        /// <summary>
        /// Stopping first restarts the countdown, so repeated assignments keep the highlight on
        /// until HighlightTime after the last one.
        /// </summary>
        private void TimerRestart()
        {
            BackColor = HighlightBackColor;
            _timer.Stop();
            _timer.Interval = HighlightTime;
            _timer.Start();
        }
        private System.ComponentModel.IContainer components = null;
        public HighlightTextBox()
        {
            InitializeComponent();
            TimerInitialize();
        }
        public HighlightTextBox(System.ComponentModel.IContainer container)
        {
            // Adding this box to the container makes the container dispose it along with its other
            // components.
            container.Add(this);
            InitializeComponent();
            TimerInitialize();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
