/*
 * Checks that XmlCustomSettings stores typed values by section and name in an XML file and reads
 * them back, that the text from SaveAsString loads into a plain CustomSettings, and how LoadFrom
 * handles a missing or malformed file.
 */
using System;
using System.IO;
using System.Xml;
using MiscLib.CustomSettings;
using Xunit;

namespace MiscLib.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void XmlSettingsRoundTripThroughFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                var settings = new XmlCustomSettings(file);
                settings.SetInteger("Main", "Count", 42);
                settings.SetDouble("Main", "Ratio", 1.5);
                settings.SetBool("Main", "On", true);
                settings.SetString("Other", "Name", "abc");
                // The bytes include 255 to cover the top of the byte range in the stored form.
                settings.SetData("Other", "Blob", new byte[] { 1, 2, 255 });
                settings.Save();

                // A second instance reads the same path, so every value checked below comes from
                // the saved file.
                var loaded = new XmlCustomSettings(file);
                Assert.Equal(42, loaded.GetInteger("Main", "Count"));
                Assert.Equal(1.5, loaded.GetDouble("Main", "Ratio"));
                Assert.True(loaded.GetBool("Main", "On"));
                Assert.Equal("abc", loaded.GetString("Other", "Name"));
                Assert.Equal(new byte[] { 1, 2, 255 }, loaded.GetData("Other", "Blob"));

                // The XML text from the file-backed settings loads into the base class, so both
                // read the same format.
                var fromString = new CustomSettings.CustomSettings();
                fromString.LoadFromString(settings.SaveAsString());
                Assert.Equal("abc", fromString.GetString("Other", "Name"));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void MissingFileKeepsContentsAndMalformedXmlThrows()
        {
            var settings = new CustomSettings.CustomSettings();
            settings.SetString("S", "P", "kept");
            // A path that does not exist leaves the existing values in place.
            settings.LoadFrom(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"));
            Assert.Equal("kept", settings.GetString("S", "P"));

            string bad = Path.GetTempFileName();
            try
            {
                File.WriteAllText(bad, "<settings><section name=\"S\">");
                // Truncated XML throws XmlException, and S/P still keeps its earlier value
                // afterwards.
                Assert.Throws<XmlException>(() => settings.LoadFrom(bad));
                Assert.Equal("kept", settings.GetString("S", "P"));
            }
            finally { File.Delete(bad); }
        }
    }
}
