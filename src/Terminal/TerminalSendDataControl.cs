/*
 * A Windows Forms control that turns the typed line into bytes and raises SendData with them. Text
 * mode sends the line as ASCII, with an optional CR and LF added. Hex mode parses the line as hex
 * and sends nothing if it does not parse. Each payload sent is stored in the first of eight preset
 * buttons whose Tag does not yet hold one, unless an earlier button's payload already compares
 * equal. Clicking a filled preset button raises its stored payload again.
 */
using System;
using System.Windows.Forms;
using System.Text;
using MiscLib;
using MiscLib.BinaryBuffer;

namespace MiscLib.Terminal
{
    public class TerminalSendDataControl : UserControl
    {
        private CheckBox chb_SendCR;
        private CheckBox chb_SendLF;
        private Button Btn_Send;
        private Label lblSend;
        private TextBox Txb_SendData;

        private TableLayoutPanel Tlp_Buttons;
        private Button Btn_SendH;
        private Button Btn_SendG;
        private Button Btn_SendF;
        private Button Btn_SendE;
        private Button Btn_SendD;
        private Button Btn_SendC;
        private Button Btn_SendA;
        private Button Btn_SendB;

        /// <summary>
        /// Write-only. It enables or disables the text box and the main Send button; the eight
        /// preset buttons keep their state.
        /// </summary>
        public bool Buttons
        {
            set
            {
                Txb_SendData.Enabled = value;
                Btn_Send.Enabled = value;
            }
        }

        /// <summary>
        /// Read only when a send is built, so changing the mode affects the next send and not the
        /// payloads already stored in the preset buttons.
        /// </summary>
        private TerminalDataModes _DataMode = TerminalDataModes.Text;

        public TerminalDataModes DataMode
        {
            get
            {
                return _DataMode;
            }
            set
            {
                _DataMode = value;
            }
        }

        public event EventHandler SendData;

        /// <summary>
        /// Subscribers get the event first, and only then is a preset button filled.
        /// </summary>
        private protected void OnSendData(SendDataEventArgs EA)
        {
            // Senddata raisen
            if (SendData != null)
            {
                SendData(this, EA);
            }

            // Text der evtl. 1 vorhandenen SenddataButten setzen
            for (int i=0; i<Tlp_Buttons.ColumnCount; i++)
            {
                // Columns 0 to 7 hold buttons A to H, so presets fill from left to right. Once all
                // eight hold a payload, new payloads are not stored.
                if (Tlp_Buttons.GetControlFromPosition(i, 0) is Button B)
                {
                    if (B.Tag is SendDataEventArgs C)
                    {
                        // An equal payload already on a button stops the search, so the same data
                        // is not stored twice. This holds only when the equal one comes before the
                        // first empty button.
                        if (C.Equals(EA))
                        {
                            break; // for
                        }
                    }
                    else
                    {
                        B.Tag = EA;
                        B.Text = EA.ToString();
                        break; // for
                    }
                }
            }
        }

        // =======================
        // Private C&C
        // =======================

        private bool KeyHandled = false;

        /// <summary>
        /// In hex mode, text that does not parse raises no event.
        /// </summary>
        private void SendDataCommand()
        {
            // Daten senden
            SendDataEventArgs EA = new SendDataEventArgs();
            // Example: "AT" with both boxes checked becomes "AT\r\n", which gives the bytes 0x41
            // 0x54 0x0D 0x0A. ASCII encoding turns any non-ASCII character into '?'.
            if (_DataMode == TerminalDataModes.Text)
            {
                string SendText = Txb_SendData.Text;
                if (chb_SendCR.Checked)
                {
                    SendText += "\r";
                }
                if (chb_SendLF.Checked)
                {
                    SendText += "\n";
                }
                EA.Data = System.Text.Encoding.ASCII.GetBytes(SendText);
            }
            else
            {
                try
                {
                    // In hex mode the CR and LF boxes are ignored.
                    EA.Data = MiscLib.BinaryBuffer.ByteArrayConvert.HexStringToByteArray(Txb_SendData.Text);
                }
                catch (Exception ex) when (ex is FormatException || ex is ArgumentOutOfRangeException)
                {
                    // Text that is not hex, or of odd length, sends nothing.
                    return;
                }
            }
            // The time and mode are stamped once here. A preset button replays this same object
            // later, with its original time and mode.
            EA.SendDT = DateTime.Now;
            EA.Mode = _DataMode;
            OnSendData(EA);
        }

        // =======================
        // Designer Area
        // =======================

        public TerminalSendDataControl()
        {
            InitializeComponent();
        }

        private void Btn_Send_Click(object sender, EventArgs e)
        {
            SendDataCommand();
        }

        private void Txb_SendData_KeyDown(object sender, KeyEventArgs e)
        {
            // The assignment stores whether this KeyDown was Return, so the KeyPress that follows
            // for the same key can be swallowed too. The Enter character then never reaches the
            // text box. The flag is set again on every KeyDown.
            if (KeyHandled = (e.KeyCode == Keys.Return))
            {
                e.Handled = true;
                SendDataCommand();
            }
        }

        private void Txb_SendData_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Uses the flag set by the KeyDown just before it; for any key other than Return it is
            // false, and typing goes through normally.
            e.Handled = KeyHandled;
        }

        /// <summary>
        /// All eight preset handlers work alike. Before its first fill a button's Tag is not a
        /// SendDataEventArgs, so a click does nothing. After that, the click sends the stored
        /// payload through OnSendData.
        /// </summary>
        private void Btn_SendA_Click(object sender, EventArgs e)
        {
            if (sender is Button B)
            {
                if (B.Tag is SendDataEventArgs EA)
                {
                    OnSendData(EA);
                }
            }
        }

        private void Btn_SendB_Click(object sender, EventArgs e)
        {
            if (sender is Button B)
            {
                if (B.Tag is SendDataEventArgs EA)
                {
                    OnSendData(EA);
                }
            }
        }

        private void Btn_SendC_Click(object sender, EventArgs e)
        {
            if (sender is Button B)
            {
                if (B.Tag is SendDataEventArgs EA)
                {
                    OnSendData(EA);
                }
            }
        }

        private void Btn_SendD_Click(object sender, EventArgs e)
        {
            if (sender is Button B)
            {
                if (B.Tag is SendDataEventArgs EA)
                {
                    OnSendData(EA);
                }
            }
        }

        private void Btn_SendE_Click(object sender, EventArgs e)
        {
            if (sender is Button B)
            {
                if (B.Tag is SendDataEventArgs EA)
                {
                    OnSendData(EA);
                }
            }
        }

        private void Btn_SendF_Click(object sender, EventArgs e)
        {
            if (sender is Button B)
            {
                if (B.Tag is SendDataEventArgs EA)
                {
                    OnSendData(EA);
                }
            }
        }

        private void Btn_SendG_Click(object sender, EventArgs e)
        {
            if (sender is Button B)
            {
                if (B.Tag is SendDataEventArgs EA)
                {
                    OnSendData(EA);
                }
            }
        }

        private void Btn_SendH_Click(object sender, EventArgs e)
        {
            if (sender is Button B)
            {
                if (B.Tag is SendDataEventArgs EA)
                {
                    OnSendData(EA);
                }
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Frees the designer container only when disposing from code, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // ReSharper disable once FunctionComplexityOverflow
        private void InitializeComponent()
        {
            this.chb_SendCR = new System.Windows.Forms.CheckBox();
            this.chb_SendLF = new System.Windows.Forms.CheckBox();
            this.Btn_Send = new System.Windows.Forms.Button();
            this.lblSend = new System.Windows.Forms.Label();
            this.Txb_SendData = new System.Windows.Forms.TextBox();
            this.Tlp_Buttons = new System.Windows.Forms.TableLayoutPanel();
            this.Btn_SendH = new System.Windows.Forms.Button();
            this.Btn_SendG = new System.Windows.Forms.Button();
            this.Btn_SendF = new System.Windows.Forms.Button();
            this.Btn_SendE = new System.Windows.Forms.Button();
            this.Btn_SendD = new System.Windows.Forms.Button();
            this.Btn_SendC = new System.Windows.Forms.Button();
            this.Btn_SendA = new System.Windows.Forms.Button();
            this.Btn_SendB = new System.Windows.Forms.Button();
            this.Tlp_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // chb_SendCR
            // 
            this.chb_SendCR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chb_SendCR.AutoSize = true;
            this.chb_SendCR.Location = new System.Drawing.Point(720, 8);
            this.chb_SendCR.Name = "chb_SendCR";
            this.chb_SendCR.Size = new System.Drawing.Size(41, 17);
            this.chb_SendCR.TabIndex = 22;
            this.chb_SendCR.Text = "CR";
            this.chb_SendCR.UseVisualStyleBackColor = true;
            // 
            // chb_SendLF
            // 
            this.chb_SendLF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chb_SendLF.AutoSize = true;
            this.chb_SendLF.Location = new System.Drawing.Point(767, 8);
            this.chb_SendLF.Name = "chb_SendLF";
            this.chb_SendLF.Size = new System.Drawing.Size(38, 17);
            this.chb_SendLF.TabIndex = 21;
            this.chb_SendLF.Text = "LF";
            this.chb_SendLF.UseVisualStyleBackColor = true;
            // 
            // Btn_Send
            // 
            this.Btn_Send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Send.Location = new System.Drawing.Point(811, 4);
            this.Btn_Send.Name = "Btn_Send";
            this.Btn_Send.Size = new System.Drawing.Size(75, 23);
            this.Btn_Send.TabIndex = 20;
            this.Btn_Send.Text = "Send";
            this.Btn_Send.Click += new System.EventHandler(this.Btn_Send_Click);
            // 
            // lblSend
            // 
            this.lblSend.AutoSize = true;
            this.lblSend.Location = new System.Drawing.Point(3, 9);
            this.lblSend.Name = "lblSend";
            this.lblSend.Size = new System.Drawing.Size(61, 13);
            this.lblSend.TabIndex = 18;
            this.lblSend.Text = "Send &Data:";
            // 
            // Txb_SendData
            // 
            this.Txb_SendData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txb_SendData.Location = new System.Drawing.Point(70, 6);
            this.Txb_SendData.Name = "Txb_SendData";
            this.Txb_SendData.Size = new System.Drawing.Size(644, 20);
            this.Txb_SendData.TabIndex = 19;
            this.Txb_SendData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txb_SendData_KeyDown);
            this.Txb_SendData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txb_SendData_KeyPress);
            // 
            // Tlp_Buttons
            // 
            this.Tlp_Buttons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Tlp_Buttons.ColumnCount = 8;
            this.Tlp_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.Tlp_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.Tlp_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.Tlp_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.Tlp_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.Tlp_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.Tlp_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.Tlp_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.Tlp_Buttons.Controls.Add(this.Btn_SendH, 7, 0);
            this.Tlp_Buttons.Controls.Add(this.Btn_SendG, 6, 0);
            this.Tlp_Buttons.Controls.Add(this.Btn_SendF, 5, 0);
            this.Tlp_Buttons.Controls.Add(this.Btn_SendE, 4, 0);
            this.Tlp_Buttons.Controls.Add(this.Btn_SendD, 3, 0);
            this.Tlp_Buttons.Controls.Add(this.Btn_SendC, 2, 0);
            this.Tlp_Buttons.Controls.Add(this.Btn_SendA, 0, 0);
            this.Tlp_Buttons.Controls.Add(this.Btn_SendB, 1, 0);
            this.Tlp_Buttons.Location = new System.Drawing.Point(3, 32);
            this.Tlp_Buttons.Name = "Tlp_Buttons";
            this.Tlp_Buttons.RowCount = 1;
            this.Tlp_Buttons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Tlp_Buttons.Size = new System.Drawing.Size(883, 30);
            this.Tlp_Buttons.TabIndex = 23;
            // 
            // Btn_SendH
            // 
            this.Btn_SendH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Btn_SendH.Location = new System.Drawing.Point(773, 3);
            this.Btn_SendH.Name = "Btn_SendH";
            this.Btn_SendH.Size = new System.Drawing.Size(107, 24);
            this.Btn_SendH.TabIndex = 7;
            this.Btn_SendH.Text = "...";
            this.Btn_SendH.UseVisualStyleBackColor = true;
            this.Btn_SendH.Click += new System.EventHandler(this.Btn_SendH_Click);
            // 
            // Btn_SendG
            // 
            this.Btn_SendG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Btn_SendG.Location = new System.Drawing.Point(663, 3);
            this.Btn_SendG.Name = "Btn_SendG";
            this.Btn_SendG.Size = new System.Drawing.Size(104, 24);
            this.Btn_SendG.TabIndex = 6;
            this.Btn_SendG.Text = "...";
            this.Btn_SendG.UseVisualStyleBackColor = true;
            this.Btn_SendG.Click += new System.EventHandler(this.Btn_SendG_Click);
            // 
            // Btn_SendF
            // 
            this.Btn_SendF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Btn_SendF.Location = new System.Drawing.Point(553, 3);
            this.Btn_SendF.Name = "Btn_SendF";
            this.Btn_SendF.Size = new System.Drawing.Size(104, 24);
            this.Btn_SendF.TabIndex = 5;
            this.Btn_SendF.Text = "...";
            this.Btn_SendF.UseVisualStyleBackColor = true;
            this.Btn_SendF.Click += new System.EventHandler(this.Btn_SendF_Click);
            // 
            // Btn_SendE
            // 
            this.Btn_SendE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Btn_SendE.Location = new System.Drawing.Point(443, 3);
            this.Btn_SendE.Name = "Btn_SendE";
            this.Btn_SendE.Size = new System.Drawing.Size(104, 24);
            this.Btn_SendE.TabIndex = 4;
            this.Btn_SendE.Text = "...";
            this.Btn_SendE.UseVisualStyleBackColor = true;
            this.Btn_SendE.Click += new System.EventHandler(this.Btn_SendE_Click);
            // 
            // Btn_SendD
            // 
            this.Btn_SendD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Btn_SendD.Location = new System.Drawing.Point(333, 3);
            this.Btn_SendD.Name = "Btn_SendD";
            this.Btn_SendD.Size = new System.Drawing.Size(104, 24);
            this.Btn_SendD.TabIndex = 3;
            this.Btn_SendD.Text = "...";
            this.Btn_SendD.UseVisualStyleBackColor = true;
            this.Btn_SendD.Click += new System.EventHandler(this.Btn_SendD_Click);
            // 
            // Btn_SendC
            // 
            this.Btn_SendC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Btn_SendC.Location = new System.Drawing.Point(223, 3);
            this.Btn_SendC.Name = "Btn_SendC";
            this.Btn_SendC.Size = new System.Drawing.Size(104, 24);
            this.Btn_SendC.TabIndex = 2;
            this.Btn_SendC.Text = "...";
            this.Btn_SendC.UseVisualStyleBackColor = true;
            this.Btn_SendC.Click += new System.EventHandler(this.Btn_SendC_Click);
            // 
            // Btn_SendA
            // 
            this.Btn_SendA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Btn_SendA.Location = new System.Drawing.Point(3, 3);
            this.Btn_SendA.Name = "Btn_SendA";
            this.Btn_SendA.Size = new System.Drawing.Size(104, 24);
            this.Btn_SendA.TabIndex = 0;
            this.Btn_SendA.Text = "...";
            this.Btn_SendA.UseVisualStyleBackColor = true;
            this.Btn_SendA.Click += new System.EventHandler(this.Btn_SendA_Click);
            // 
            // Btn_SendB
            // 
            this.Btn_SendB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Btn_SendB.Location = new System.Drawing.Point(113, 3);
            this.Btn_SendB.Name = "Btn_SendB";
            this.Btn_SendB.Size = new System.Drawing.Size(104, 24);
            this.Btn_SendB.TabIndex = 1;
            this.Btn_SendB.Text = "...";
            this.Btn_SendB.UseVisualStyleBackColor = true;
            this.Btn_SendB.Click += new System.EventHandler(this.Btn_SendB_Click);
            // 
            // TerminalSendDataControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tlp_Buttons);
            this.Controls.Add(this.chb_SendCR);
            this.Controls.Add(this.chb_SendLF);
            this.Controls.Add(this.Btn_Send);
            this.Controls.Add(this.lblSend);
            this.Controls.Add(this.Txb_SendData);
            this.Name = "TerminalSendDataControl";
            this.Size = new System.Drawing.Size(889, 67);
            this.Tlp_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
