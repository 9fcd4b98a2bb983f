namespace MiscLib.Update
{
    /// <summary>
    /// One file of the update catalogue (updater.xml).
    /// </summary>
    public class UpdateFileEntry
    {
        /// <summary>
        /// Path relative to the base directory, '/' separated.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Lowercase hex, as MiscLib.Encryption.MD5 gives it.
        /// </summary>
        public string MD5Hash { get; set; }

        public long Size { get; set; }

        /// <summary>
        /// Once downloaded, the file is moved over the one in the base directory.
        /// </summary>
        public bool UpdateImmediately { get; set; }
    }
}
