namespace MiscLib.Calendars
{
    partial class DateTimeEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateTimeEditForm));
            this.Lbl_DateTime = new System.Windows.Forms.Label();
            this.Dtp_DateTime = new System.Windows.Forms.DateTimePicker();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Lbl_DateTime
            // 
            this.Lbl_DateTime.AutoSize = true;
            this.Lbl_DateTime.Location = new System.Drawing.Point(12, 24);
            this.Lbl_DateTime.Name = "Lbl_DateTime";
            this.Lbl_DateTime.Size = new System.Drawing.Size(53, 13);
            this.Lbl_DateTime.TabIndex = 0;
            this.Lbl_DateTime.Text = "DateTime";
            // 
            // Dtp_DateTime
            // 
            this.Dtp_DateTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.Dtp_DateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Dtp_DateTime.Location = new System.Drawing.Point(15, 40);
            this.Dtp_DateTime.Name = "Dtp_DateTime";
            this.Dtp_DateTime.Size = new System.Drawing.Size(213, 20);
            this.Dtp_DateTime.TabIndex = 1;
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Cancel.Location = new System.Drawing.Point(153, 86);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Btn_Cancel.TabIndex = 2;
            this.Btn_Cancel.Text = "Cancel";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // Btn_OK
            // 
            this.Btn_OK.Location = new System.Drawing.Point(72, 86);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(75, 23);
            this.Btn_OK.TabIndex = 3;
            this.Btn_OK.Text = "OK";
            this.Btn_OK.UseVisualStyleBackColor = true;
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // DateTimeEditForm
            // 
            this.AcceptButton = this.Btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Btn_Cancel;
            this.ClientSize = new System.Drawing.Size(240, 121);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Dtp_DateTime);
            this.Controls.Add(this.Lbl_DateTime);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(256, 160);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(256, 160);
            this.Name = "DateTimeEditForm";
            this.Text = "DateTime Edit";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Lbl_DateTime;
        private System.Windows.Forms.DateTimePicker Dtp_DateTime;
        private System.Windows.Forms.Button Btn_Cancel;
        private System.Windows.Forms.Button Btn_OK;
    }
}
