/*
 * An exception type that adds nothing to Exception; it is built with no message or with a given
 * one.
 */
using System;
using System.Text;

namespace MiscLib.Encoding
{
    public class InvalidCRCException : Exception
    {
        public InvalidCRCException()
            : base()
        {
        }

        public InvalidCRCException(string message)
            : base(message)
        {
        }
    }
}
