/*
 * Types a sentence into TestCryptionForm and checks that the hash, encrypted and decrypted boxes
 * follow it, and that the cipher text does not reveal the plain text. It also checks that text
 * which is not valid cipher text decrypts to an empty box.
 */
using System.Windows.Forms;
using MiscLib.Encryption;
using Xunit;

namespace MiscLib.Tests
{
    public class CryptionTests
    {
        [Fact]
        public void TypingASentenceFillsHashEncryptedAndDecryptedBoxes()
        {
            using (var form = new TestCryptionForm())
            {
                TextBox Box(string name) => Ui.Child<TextBox>(form, name);
                Box("Txb_Sentence").Text = "Grüße, world";

                Assert.Equal("Grüße, world", Box("Txb_DecryptSentence").Text);
                Assert.NotEqual("", Box("Txb_EncryptSentence").Text);
                Assert.DoesNotContain("world", Box("Txb_EncryptSentence").Text);
                // SHA-256 of the UTF-8 bytes of "abc"
                Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", StringCryption.HashString("abc"));
                // A 32-byte SHA-256 hash prints as 64 hex digits.
                Assert.Equal(64, Box("Txb_HashSentence").Text.Length);

                Box("Txb_EncryptSentence").Text = "not encrypted";
                Assert.Equal("", Box("Txb_DecryptSentence").Text);
                Box("Txb_EncryptSentence").Text = System.Convert.ToBase64String(new byte[40]);
                Assert.Equal("", Box("Txb_DecryptSentence").Text);
            }
        }
    }
}
