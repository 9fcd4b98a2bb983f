/*
 * Binds the settings to one file path: assigning a non-empty FileName, including through the
 * constructor, loads that file at once, and Save writes back to it.
 */
#region Using namespaces

using System;

#endregion

namespace MiscLib.CustomSettings
{
    public class XmlCustomSettings : CustomSettings
    {
        #region Fields
        private string filename;
        #endregion

        #region Constructors
        public XmlCustomSettings()
            : this(String.Empty)
        {
        }

        public XmlCustomSettings(string filename)
        {
            FileName = filename;
        }
        #endregion

        #region Properties
        public string FileName
        {
            get { return filename; }
            set
            {
                filename = value;
                // Each assignment of a non-empty path reloads, so unsaved changes are replaced by
                // the file's contents whenever it loads; a missing file leaves them as they were.
                if (IsValid)
                    Load();
            }
        }

        public bool IsValid
        {
            get { return (FileName != null && FileName != String.Empty); }
        }
        #endregion

        #region Methods
        public void Load()
        {
            if (!IsValid) throw new InvalidOperationException("Invalid filename");
            LoadFrom(FileName);
        }

        public void Save()
        {
            if (!IsValid)
                throw new InvalidOperationException("Invalid filename");
            SaveAs(FileName);
        }
        #endregion
    }
}
