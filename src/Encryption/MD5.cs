using System.IO;
using MiscLib.Encoding;

namespace MiscLib.Encryption
{
    /// <summary>
    /// MD5 of a stream or a file as lowercase hex text, the form an update catalogue lists.
    /// </summary>
    public static class MD5
    {
        /// <summary>
        /// Hashes from the stream's current position to its end.
        /// </summary>
        public static string Compute(Stream SS)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                return HexEncoding.ToString(md5.ComputeHash(SS), false).ToLowerInvariant();
            }
        }

        public static string ComputeFromFile(string FileName)
        {
            using (FileStream fs = File.OpenRead(FileName))
            {
                return Compute(fs);
            }
        }
    }
}
