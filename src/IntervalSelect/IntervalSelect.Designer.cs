namespace MiscLib.IntervalSelect
{
    partial class IntervalSelect
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntervalSelect));
            this.Btn_Prev = new System.Windows.Forms.Button();
            this.Btn_Next = new System.Windows.Forms.Button();
            this.Dtp_Start = new System.Windows.Forms.DateTimePicker();
            this.Dtp_Stop = new System.Windows.Forms.DateTimePicker();
            this.Cmb_Interval = new System.Windows.Forms.ComboBox();
            this.Tmr_Main = new System.Windows.Forms.Timer(this.components);
            this.Cmb_Type = new System.Windows.Forms.ComboBox();
            this.Tlp_Main = new System.Windows.Forms.TableLayoutPanel();
            this.Tlp_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // Btn_Prev
            // 
            this.Btn_Prev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Prev.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Prev.Image")));
            this.Btn_Prev.Location = new System.Drawing.Point(705, 3);
            this.Btn_Prev.Name = "Btn_Prev";
            this.Btn_Prev.Size = new System.Drawing.Size(24, 22);
            this.Btn_Prev.TabIndex = 0;
            this.Btn_Prev.UseVisualStyleBackColor = true;
            this.Btn_Prev.Click += new System.EventHandler(this.Btn_Prev_Click);
            // 
            // Btn_Next
            // 
            this.Btn_Next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Next.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Next.Image")));
            this.Btn_Next.Location = new System.Drawing.Point(736, 3);
            this.Btn_Next.Name = "Btn_Next";
            this.Btn_Next.Size = new System.Drawing.Size(24, 22);
            this.Btn_Next.TabIndex = 1;
            this.Btn_Next.UseVisualStyleBackColor = true;
            this.Btn_Next.Click += new System.EventHandler(this.Btn_Next_Click);
            // 
            // Dtp_Start
            // 
            this.Dtp_Start.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.Dtp_Start.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Dtp_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Dtp_Start.Location = new System.Drawing.Point(243, 3);
            this.Dtp_Start.Name = "Dtp_Start";
            this.Dtp_Start.Size = new System.Drawing.Size(225, 20);
            this.Dtp_Start.TabIndex = 2;
            this.Dtp_Start.ValueChanged += new System.EventHandler(this.Dtp_Start_ValueChanged);
            // 
            // Dtp_Stop
            // 
            this.Dtp_Stop.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.Dtp_Stop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Dtp_Stop.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Dtp_Stop.Location = new System.Drawing.Point(474, 3);
            this.Dtp_Stop.Name = "Dtp_Stop";
            this.Dtp_Stop.Size = new System.Drawing.Size(225, 20);
            this.Dtp_Stop.TabIndex = 3;
            this.Dtp_Stop.ValueChanged += new System.EventHandler(this.Dtp_Stop_ValueChanged);
            // 
            // Cmb_Interval
            // 
            this.Cmb_Interval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Cmb_Interval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_Interval.FormattingEnabled = true;
            this.Cmb_Interval.Location = new System.Drawing.Point(123, 3);
            this.Cmb_Interval.Name = "Cmb_Interval";
            this.Cmb_Interval.Size = new System.Drawing.Size(114, 21);
            this.Cmb_Interval.TabIndex = 4;
            this.Cmb_Interval.SelectedIndexChanged += new System.EventHandler(this.Cmb_Interval_SelectedIndexChanged);
            // 
            // Tmr_Main
            // 
            this.Tmr_Main.Tick += new System.EventHandler(this.Tmr_Last_Tick);
            // 
            // Cmb_Type
            // 
            this.Cmb_Type.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Cmb_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_Type.FormattingEnabled = true;
            this.Cmb_Type.Location = new System.Drawing.Point(3, 3);
            this.Cmb_Type.Name = "Cmb_Type";
            this.Cmb_Type.Size = new System.Drawing.Size(114, 21);
            this.Cmb_Type.TabIndex = 5;
            this.Cmb_Type.SelectedIndexChanged += new System.EventHandler(this.Cmb_Type_SelectedIndexChanged);
            // 
            // Tlp_Main
            // 
            this.Tlp_Main.ColumnCount = 6;
            this.Tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.Tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.Tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.Tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.Tlp_Main.Controls.Add(this.Cmb_Type, 0, 0);
            this.Tlp_Main.Controls.Add(this.Btn_Next, 5, 0);
            this.Tlp_Main.Controls.Add(this.Dtp_Stop, 3, 0);
            this.Tlp_Main.Controls.Add(this.Btn_Prev, 4, 0);
            this.Tlp_Main.Controls.Add(this.Cmb_Interval, 1, 0);
            this.Tlp_Main.Controls.Add(this.Dtp_Start, 2, 0);
            this.Tlp_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tlp_Main.Location = new System.Drawing.Point(0, 0);
            this.Tlp_Main.Name = "Tlp_Main";
            this.Tlp_Main.RowCount = 1;
            this.Tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Tlp_Main.Size = new System.Drawing.Size(763, 28);
            this.Tlp_Main.TabIndex = 6;
            // 
            // IntervalSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tlp_Main);
            this.MinimumSize = new System.Drawing.Size(0, 28);
            this.Name = "IntervalSelect";
            this.Size = new System.Drawing.Size(763, 28);
            this.Tlp_Main.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button Btn_Prev;
        private System.Windows.Forms.Button Btn_Next;
        public System.Windows.Forms.DateTimePicker Dtp_Start;
        public System.Windows.Forms.DateTimePicker Dtp_Stop;
        private System.Windows.Forms.ComboBox Cmb_Interval;
        private System.Windows.Forms.Timer Tmr_Main;
        private System.Windows.Forms.ComboBox Cmb_Type;
        private System.Windows.Forms.TableLayoutPanel Tlp_Main;
    }
}
