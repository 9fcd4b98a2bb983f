/*
 * A WinForms DateTimePicker whose background switches to HighlightBackColor when Value is assigned
 * through this class, and which shows BackColor and BackDisabledColor in the designer's property
 * grid. HighlightBackColor starts as Yellow. Disposing releases the components container.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
namespace MiscLib.Components.DateTimePickers
{
    public class HighlightDateTimePicker : DateTimePicker
    {
        /// <summary>
        /// Backing field for BackDisabledColor; it holds Color.Empty until something assigns it.
        /// </summary>
        private Color _backDisabledColor;
        /// <summary>
        /// Overridden only to add Browsable(true); both accessors pass straight through to the base
        /// control.
        /// </summary>
        [Browsable(true)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }
        [Category("Appearance")]
        [Description("The background color of the component when disabled")]
        [Browsable(true)]
        public Color BackDisabledColor
        {
            get
            {
                return _backDisabledColor;
            }
            set
            {
                _backDisabledColor = value;
            }
        }

        /// <summary>
        /// DefaultValue only tells the designer which value needs no serializing; it does not set
        /// the property.
        /// </summary>
        [Category("Highlight")]
        [Description("BackColor of Highlight")]
        [DefaultValue(typeof(Color), "Yellow")]
        public Color HighlightBackColor { get; set; }
        /// <summary>
        /// Hides the base Value rather than overriding it, so an assignment through a
        /// DateTimePicker reference goes to base.Value and leaves the background unchanged.
        /// </summary>
        public new DateTime Value
        {
            get => base.Value; set
            {
                base.Value = value;
                BackColor = HighlightBackColor;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent creates the components container that Dispose later releases.
        /// </summary>
        public HighlightDateTimePicker()
        {
            InitializeComponent();
            // Matches the DefaultValue attribute above.
            HighlightBackColor = Color.Yellow;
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
