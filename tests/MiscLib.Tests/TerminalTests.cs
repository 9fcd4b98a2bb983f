/*
 * Tests TerminalSendDataControl. Text or hex typed into its box is sent as bytes through the
 * SendData event, and each new distinct send fills the next of eight quick buttons, A to H, whose
 * caption shows it and whose click repeats it. Each test gets a fresh control and an empty list
 * because xUnit creates one instance per test. The list sent records every event argument in the
 * order raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiscLib.Terminal;
using Xunit;

namespace MiscLib.Tests
{
    public class TerminalTests
    {
        private readonly TerminalSendDataControl bar = new TerminalSendDataControl();
        private readonly List<SendDataEventArgs> sent = new List<SendDataEventArgs>();

        public TerminalTests()
        {
            bar.SendData += (s, e) => sent.Add((SendDataEventArgs)e);
        }

        private T Child<T>(string name) where T : Control => Ui.Child<T>(bar, name);

        private void Type(string text) => Child<TextBox>("Txb_SendData").Text = text;

        private void PressReturn()
        {
            // Calls the protected OnKeyDown through reflection, so a Return key reaches the box's
            // KeyDown handlers without a real keyboard.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Child<TextBox>("Txb_SendData"), new object[] { new KeyEventArgs(Keys.Return) });
        }

        /// <summary>
        /// Captions of the quick buttons A to H, in order; unused buttons read ....
        /// </summary>
        private string[] Captions => "ABCDEFGH".Select(c => Child<Button>("Btn_Send" + c).Text).ToArray();

        [Fact]
        public void TextAndHexSendsRaiseSendDataAndFillQuickButtons()
        {
            Type("AT");
            Child<CheckBox>("chb_SendCR").Checked = true;
            Child<CheckBox>("chb_SendLF").Checked = true;
            Child<Button>("Btn_Send").PerformClick();
            // AT with CR and LF gives 0x41 0x54 0x0D 0x0A, the ASCII bytes followed by the line
            // ending.
            Assert.Equal(new byte[] { 0x41, 0x54, 0x0D, 0x0A }, sent[0].Data);
            Assert.Equal(TerminalDataModes.Text, sent[0].Mode);

            bar.DataMode = TerminalDataModes.Hex;
            // Hex mode reads space-separated pairs in either case, so 01 A0 ff gives 0x01 0xA0
            // 0xFF, and the button caption shows them in upper case.
            Type("01 A0 ff");
            PressReturn();
            Assert.Equal(new byte[] { 0x01, 0xA0, 0xFF }, sent[1].Data);
            Assert.Equal(new[] { "AT\r\n", "01 A0 FF", "...", "...", "...", "...", "...", "..." }, Captions);

            // A repeat finds its button instead of taking the next one.
            PressReturn();
            Assert.Equal("...", Captions[2]);

            // Text that is not hex sends nothing and takes no button.
            Type("zz");
            PressReturn();
            Type("ABC");
            PressReturn();
            // The count of three includes the repeated 01 A0 ff send; neither zz nor ABC was sent.
            Assert.Equal(3, sent.Count);
            Assert.Equal("...", Captions[2]);
        }

        [Fact]
        public void QuickButtonResendsItsStoredSend()
        {
            Type("ping");
            Child<Button>("Btn_Send").PerformClick();
            Type("other");
            // Btn_SendA raises the stored ping arguments even though the box now holds other: the
            // very same object is raised again.
            Child<Button>("Btn_SendA").PerformClick();
            Assert.Equal(2, sent.Count);
            Assert.Same(sent[0], sent[1]);
            Assert.Equal("ping", System.Text.Encoding.ASCII.GetString(sent[1].Data));
            // The empty quick button B sends nothing.
            Child<Button>("Btn_SendB").PerformClick();
            Assert.Equal(2, sent.Count);
        }

        [Fact]
        public void SendsAreEqualByModeAndBytesOnly()
        {
            // Equality ignores SendDT. The same mode and bytes compare equal and give equal hash
            // codes, while a different mode or a different byte does not compare equal.
            var a = new SendDataEventArgs { Data = new byte[] { 1, 2 }, Mode = TerminalDataModes.Hex, SendDT = DateTime.Now };
            var b = new SendDataEventArgs { Data = new byte[] { 1, 2 }, Mode = TerminalDataModes.Hex, SendDT = DateTime.MinValue };
            Assert.Equal(a, b);
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            Assert.NotEqual(a, new SendDataEventArgs { Data = new byte[] { 1, 2 }, Mode = TerminalDataModes.Text });
            Assert.NotEqual(a, new SendDataEventArgs { Data = new byte[] { 1, 3 }, Mode = TerminalDataModes.Hex });
        }
    }
}
