using System;
using System.Linq;
using MiscLib.BinaryBuffer;

namespace MiscLib.Terminal
{
    /// <summary>
    /// One send of the terminal send bar. Two sends are equal when Mode and the Data bytes match,
    /// whenever they were sent, so a repeated send finds the quick button that holds it.
    /// </summary>
    public class SendDataEventArgs : EventArgs
    {
        public byte[] Data { get; set; } = new byte[0];

        public DateTime SendDT { get; set; }

        public TerminalDataModes Mode { get; set; }

        public override bool Equals(object obj)
        {
            return obj is SendDataEventArgs other && Mode == other.Mode && ByteArrayConvert.ByteArrayCompare(Data, other.Data);
        }

        public override int GetHashCode()
        {
            return Data.Aggregate((int)Mode, (hash, b) => hash * 31 + b);
        }

        /// <summary>
        /// The caption of a quick button: the text as sent, or the bytes as hex in Hex mode.
        /// </summary>
        public override string ToString()
        {
            if (Mode == TerminalDataModes.Hex)
                return ByteArrayConvert.ByteArrayToHexString(Data).TrimEnd();
            return System.Text.Encoding.ASCII.GetString(Data);
        }
    }
}
