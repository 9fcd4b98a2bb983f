using System.Collections.Generic;
using System.IO;
using System.Linq;
using MiscLib.CustomSettings;
using MiscLib.Encryption;

namespace MiscLib.Update
{
    /// <summary>
    /// The entries of a saved updater.xml: one settings section per file, named by its relative
    /// path, with the parameters MD5, Size and UpdateImmediately.
    /// </summary>
    public class UpdateFileList
    {
        private readonly string baseDirectory;
        private readonly List<UpdateFileEntry> entries = new List<UpdateFileEntry>();

        public UpdateFileList(string fileName)
        {
            // The list is saved as BaseDirectory/Updater/updater.xml, so the base is two levels up.
            baseDirectory = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            XmlCustomSettings settings = new XmlCustomSettings(fileName);
            foreach (string section in settings.ReadSections())
            {
                entries.Add(new UpdateFileEntry
                {
                    FileName = section,
                    MD5Hash = settings.GetString(section, "MD5"),
                    Size = settings.GetLong(section, "Size"),
                    UpdateImmediately = settings.GetBool(section, "UpdateImmediately"),
                });
            }
        }

        public UpdateFileEntry[] ToArray()
        {
            return entries.ToArray();
        }

        /// <summary>
        /// The entries whose file under the base directory is missing or has another MD5.
        /// </summary>
        public UpdateFileEntry[] CheckFiles()
        {
            return entries.Where(entry =>
            {
                string path = Path.Combine(baseDirectory, entry.FileName);
                return !File.Exists(path) || MD5.ComputeFromFile(path) != entry.MD5Hash;
            }).ToArray();
        }
    }
}
