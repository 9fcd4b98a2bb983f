/*
 * Plays a looping flame animation while a positive value is set. The write-only Value property
 * shows the picture box and starts a 250 ms timer for values above zero, and hides it and stops
 * the timer otherwise. Each tick advances FireStep through 1 to 9 and shows the image keyed Fire1
 * to Fire9, so one loop takes 2.25 seconds.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace MiscLib.DataValue
{
    /// <summary>
    /// Gif Animated Control with images FireX
    /// </summary>
    public class FireControl : UserControl
    {
        /// <summary>
        /// Number of the frame last shown, starting at 0 so the first tick shows Fire1; it keeps
        /// its place when the animation stops, so a restart continues from the next frame.
        /// </summary>
        private int FireStep;

        private IContainer components;
        private ImageList Iml_Fire;
        private PictureBox Pic_Fire;
        private Timer Tmr_Fire;

        #region Constructor, Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FireControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Control events

        /// <summary>
        /// Set Fire Value, 0, no fire, > 0 Fire control and fire Animated Gif
        /// </summary>
        public int Value
        {
            set
            {
                Tmr_Fire.Enabled = Pic_Fire.Visible = value > 0;
            }
        }

        /// <summary>
        /// Timer Event to load next Fire image, step 1 to 9.
        /// </summary>
        private void Tmr_Fire_Tick(object sender, System.EventArgs e)
        {
            // Wraps from 9 back to 1, matching the nine keys set on the image list.
            if (++FireStep > 9) FireStep = 1;

            Pic_Fire.Image = Iml_Fire.Images["Fire" + FireStep];
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FireControl));
            this.Iml_Fire = new System.Windows.Forms.ImageList(this.components);
            this.Pic_Fire = new System.Windows.Forms.PictureBox();
            this.Tmr_Fire = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Fire)).BeginInit();
            this.SuspendLayout();
            // 
            // Iml_Fire
            // 
            this.Iml_Fire.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Iml_Fire.ImageStream")));
            this.Iml_Fire.TransparentColor = System.Drawing.Color.Transparent;
            this.Iml_Fire.Images.SetKeyName(0, "Fire1");
            this.Iml_Fire.Images.SetKeyName(1, "Fire2");
            this.Iml_Fire.Images.SetKeyName(2, "Fire3");
            this.Iml_Fire.Images.SetKeyName(3, "Fire4");
            this.Iml_Fire.Images.SetKeyName(4, "Fire5");
            this.Iml_Fire.Images.SetKeyName(5, "Fire6");
            this.Iml_Fire.Images.SetKeyName(6, "Fire7");
            this.Iml_Fire.Images.SetKeyName(7, "Fire8");
            this.Iml_Fire.Images.SetKeyName(8, "Fire9");
            // 
            // Pic_Fire
            // 
            this.Pic_Fire.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pic_Fire.Image = ((System.Drawing.Image)(resources.GetObject("Pic_Fire.Image")));
            this.Pic_Fire.Location = new System.Drawing.Point(0, 0);
            this.Pic_Fire.Name = "Pic_Fire";
            this.Pic_Fire.Size = new System.Drawing.Size(367, 252);
            this.Pic_Fire.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic_Fire.TabIndex = 0;
            this.Pic_Fire.TabStop = false;
            // 
            // Tmr_Fire
            // 
            this.Tmr_Fire.Interval = 250;
            this.Tmr_Fire.Tick += new System.EventHandler(this.Tmr_Fire_Tick);
            // 
            // FireControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Pic_Fire);
            this.Name = "FireControl";
            this.Size = new System.Drawing.Size(367, 252);
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Fire)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
