/*
 * Window for trying out StringCryption by hand. Typing in the sentence box updates its length
 * label and writes the hash and the encrypted text. Writing the encrypted box's text fires its own
 * TextChanged, which decrypts into the third box, so one keystroke can refresh every output box.
 * The Encrypt and Decrypt buttons rerun single steps of that chain on demand.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiscLib.Encryption
{
    public class TestCryptionForm : Form
    {
        private TextBox Txb_Sentence;
        private Button Btn_Encrypt;
        private TextBox Txb_EncryptSentence;
        private Label Lbl_SentenceLength;
        private Label Lbl_EncryptSentenceLength;
        private Button Btn_Decrypt;
        private TextBox Txb_DecryptSentence;
        private Label Lbl_DecryptSentenceLength;
        private TextBox Txb_HashSentence;
        private Label Lbl_Sentence;
        private Label Lbl_HashSentence;
        private Label Lbl_EncryptSentence;
        private Label Lbl_DecryptSentence;
        private IContainer components = null;

        public TestCryptionForm()
        {
            InitializeComponent();
        }

        private void EncryptSentence(String InputStr)
        {
            Txb_EncryptSentence.Text = StringCryption.EncryptUserString(InputStr);
        }

        private void DecryptSentence(String InputStr)
        {
            Txb_DecryptSentence.Text = StringCryption.DecryptUserString(InputStr);
        }

        private void HashSentence(String InputStr)
        {
            Txb_HashSentence.Text = StringCryption.HashString(InputStr);
        }

        /// <summary>
        /// Hashing runs before encryption. The encryption's write then triggers decryption, so the
        /// round trip shows at once.
        /// </summary>
        private void Txb_Sentence_TextChanged(object sender, EventArgs e)
        {
            Lbl_SentenceLength.Text = String.Format("Leght = {0}", Txb_Sentence.Text.Length);
            HashSentence(Txb_Sentence.Text);
            EncryptSentence(Txb_Sentence.Text);
        }

        private void Btn_Encrypt_Click(object sender, EventArgs e)
        {
            EncryptSentence(Txb_Sentence.Text);
        }

        /// <summary>
        /// Fires for both code writes and hand edits, so pasted ciphertext is decrypted too.
        /// </summary>
        private void Txb_EncryptSentence_TextChanged(object sender, EventArgs e)
        {
            Lbl_EncryptSentenceLength.Text = String.Format("Leght = {0}", Txb_EncryptSentence.Text.Length);
            DecryptSentence(Txb_EncryptSentence.Text);
        }

        private void Btn_Decrypt_Click(object sender, EventArgs e)
        {
            DecryptSentence(Txb_EncryptSentence.Text);
        }

        private void Txb_DecryptSentence_TextChanged(object sender, EventArgs e)
        {
            Lbl_DecryptSentenceLength.Text = String.Format("Lenght = {0}", Txb_DecryptSentence.Text.Length);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All event wiring lives here: three TextChanged handlers and two Click handlers. The hash
        /// box has no handler, so editing it changes nothing else.
        /// </summary>
        private void InitializeComponent()
        {
            this.Txb_Sentence = new TextBox();
            this.Btn_Encrypt = new Button();
            this.Txb_EncryptSentence = new TextBox();
            this.Lbl_SentenceLength = new Label();
            this.Lbl_EncryptSentenceLength = new Label();
            this.Btn_Decrypt = new Button();
            this.Txb_DecryptSentence = new TextBox();
            this.Lbl_DecryptSentenceLength = new Label();
            this.Txb_HashSentence = new TextBox();
            this.Lbl_Sentence = new Label();
            this.Lbl_HashSentence = new Label();
            this.Lbl_EncryptSentence = new Label();
            this.Lbl_DecryptSentence = new Label();
            this.SuspendLayout();
            // Txb_Sentence
            this.Txb_Sentence.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Txb_Sentence.Location = new Point(101, 41);
            this.Txb_Sentence.Name = "Txb_Sentence";
            this.Txb_Sentence.Size = new Size(525, 20);
            this.Txb_Sentence.TabIndex = 0;
            this.Txb_Sentence.TextChanged += new EventHandler(this.Txb_Sentence_TextChanged);
            // Btn_Encrypt
            this.Btn_Encrypt.Location = new Point(101, 80);
            this.Btn_Encrypt.Name = "Btn_Encrypt";
            this.Btn_Encrypt.Size = new Size(75, 23);
            this.Btn_Encrypt.TabIndex = 1;
            this.Btn_Encrypt.Text = "Encrypt";
            this.Btn_Encrypt.UseVisualStyleBackColor = true;
            this.Btn_Encrypt.Click += new EventHandler(this.Btn_Encrypt_Click);
            // Txb_EncryptSentence
            this.Txb_EncryptSentence.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Txb_EncryptSentence.Location = new Point(101, 148);
            this.Txb_EncryptSentence.Name = "Txb_EncryptSentence";
            this.Txb_EncryptSentence.Size = new Size(525, 20);
            this.Txb_EncryptSentence.TabIndex = 2;
            this.Txb_EncryptSentence.TextChanged += new EventHandler(this.Txb_EncryptSentence_TextChanged);
            // Lbl_SentenceLength
            this.Lbl_SentenceLength.AutoSize = true;
            this.Lbl_SentenceLength.Location = new Point(98, 64);
            this.Lbl_SentenceLength.Name = "Lbl_SentenceLength";
            this.Lbl_SentenceLength.Size = new Size(40, 13);
            this.Lbl_SentenceLength.TabIndex = 3;
            this.Lbl_SentenceLength.Text = "Lenght";
            // Lbl_EncryptSentenceLength
            this.Lbl_EncryptSentenceLength.AutoSize = true;
            this.Lbl_EncryptSentenceLength.Location = new Point(98, 171);
            this.Lbl_EncryptSentenceLength.Name = "Lbl_EncryptSentenceLength";
            this.Lbl_EncryptSentenceLength.Size = new Size(40, 13);
            this.Lbl_EncryptSentenceLength.TabIndex = 4;
            this.Lbl_EncryptSentenceLength.Text = "Lenght";
            // Btn_Decrypt
            this.Btn_Decrypt.Location = new Point(101, 187);
            this.Btn_Decrypt.Name = "Btn_Decrypt";
            this.Btn_Decrypt.Size = new Size(75, 23);
            this.Btn_Decrypt.TabIndex = 1;
            this.Btn_Decrypt.Text = "Decrypt";
            this.Btn_Decrypt.UseVisualStyleBackColor = true;
            this.Btn_Decrypt.Click += new EventHandler(this.Btn_Decrypt_Click);
            // Txb_DecryptSentence
            this.Txb_DecryptSentence.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Txb_DecryptSentence.Location = new Point(101, 240);
            this.Txb_DecryptSentence.Name = "Txb_DecryptSentence";
            this.Txb_DecryptSentence.Size = new Size(525, 20);
            this.Txb_DecryptSentence.TabIndex = 2;
            this.Txb_DecryptSentence.TextChanged += new EventHandler(this.Txb_DecryptSentence_TextChanged);
            // Lbl_DecryptSentenceLength
            this.Lbl_DecryptSentenceLength.AutoSize = true;
            this.Lbl_DecryptSentenceLength.Location = new Point(98, 263);
            this.Lbl_DecryptSentenceLength.Name = "Lbl_DecryptSentenceLength";
            this.Lbl_DecryptSentenceLength.Size = new Size(40, 13);
            this.Lbl_DecryptSentenceLength.TabIndex = 5;
            this.Lbl_DecryptSentenceLength.Text = "Lenght";
            // Txb_HashSentence
            this.Txb_HashSentence.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Txb_HashSentence.Location = new Point(101, 122);
            this.Txb_HashSentence.Name = "Txb_HashSentence";
            this.Txb_HashSentence.Size = new Size(525, 20);
            this.Txb_HashSentence.TabIndex = 6;
            // Lbl_Sentence
            this.Lbl_Sentence.AutoSize = true;
            this.Lbl_Sentence.Location = new Point(42, 44);
            this.Lbl_Sentence.Name = "Lbl_Sentence";
            this.Lbl_Sentence.Size = new Size(53, 13);
            this.Lbl_Sentence.TabIndex = 7;
            this.Lbl_Sentence.Text = "Sentence";
            // Lbl_HashSentence
            this.Lbl_HashSentence.AutoSize = true;
            this.Lbl_HashSentence.Location = new Point(20, 125);
            this.Lbl_HashSentence.Name = "Lbl_HashSentence";
            this.Lbl_HashSentence.Size = new Size(75, 13);
            this.Lbl_HashSentence.TabIndex = 8;
            this.Lbl_HashSentence.Text = "Hask SHA256";
            // Lbl_EncryptSentence
            this.Lbl_EncryptSentence.AutoSize = true;
            this.Lbl_EncryptSentence.Location = new Point(3, 151);
            this.Lbl_EncryptSentence.Name = "Lbl_EncryptSentence";
            this.Lbl_EncryptSentence.Size = new Size(92, 13);
            this.Lbl_EncryptSentence.TabIndex = 9;
            this.Lbl_EncryptSentence.Text = "Encrypt Sentence";
            // Lbl_DecryptSentence
            this.Lbl_DecryptSentence.AutoSize = true;
            this.Lbl_DecryptSentence.Location = new Point(2, 243);
            this.Lbl_DecryptSentence.Name = "Lbl_DecryptSentence";
            this.Lbl_DecryptSentence.Size = new Size(93, 13);
            this.Lbl_DecryptSentence.TabIndex = 10;
            this.Lbl_DecryptSentence.Text = "Decrypt Sentence";
            // TestCryptionForm
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(638, 312);
            this.Controls.Add(this.Lbl_DecryptSentence);
            this.Controls.Add(this.Lbl_EncryptSentence);
            this.Controls.Add(this.Lbl_HashSentence);
            this.Controls.Add(this.Lbl_Sentence);
            this.Controls.Add(this.Txb_HashSentence);
            this.Controls.Add(this.Lbl_DecryptSentenceLength);
            this.Controls.Add(this.Lbl_EncryptSentenceLength);
            this.Controls.Add(this.Lbl_SentenceLength);
            this.Controls.Add(this.Txb_DecryptSentence);
            this.Controls.Add(this.Txb_EncryptSentence);
            this.Controls.Add(this.Btn_Decrypt);
            this.Controls.Add(this.Btn_Encrypt);
            this.Controls.Add(this.Txb_Sentence);
            this.Name = "TestCryptionForm";
            this.Text = "TestCryptionForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
