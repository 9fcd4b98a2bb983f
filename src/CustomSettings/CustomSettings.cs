/*
 * Stores settings in memory as named sections of named parameters and converts them to and from an
 * XML document whose settings root holds section elements with param children. Typed getters go
 * through GetParameter without creating anything and fall back to the caller's default when the
 * section or parameter is missing; setters create both on demand. Saving builds the document with
 * CreateXmlDocument. Each load method first parses into an XmlDocument and only then calls
 * ParseXmlDocument, which clears the current contents and replays each entry through the virtual
 * SetString or SetData, so XML that fails to load leaves the settings untouched.
 */
#region Using namespaces

using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

#endregion

namespace MiscLib.CustomSettings
{
    public class CustomSettings
    {
        #region Fields
        /// <summary>
        /// Keyed by section name; protected so derived classes reach the same store that the load
        /// and save code uses.
        /// </summary>
        protected Dictionary<string, CustomSection> sections;
        #endregion

        #region Constructor
        public CustomSettings()
        {
            sections = new Dictionary<string, CustomSection>();
        }
        #endregion
                
        #region Properties
        /// <summary>
        /// Returns null for a missing section rather than creating it.
        /// </summary>
        public CustomSection this[string name]
        {
            get
            {
                return GetSection(name, false);
            }
        }
        #endregion

        #region Methods
        public void Clear()
        {
            sections.Clear();
        }

        public virtual bool SectionExists(string sectionName)
        {
            return sections.ContainsKey(sectionName);
        }

        public virtual bool ParameterExists(string sectionName, string parameterName)
        {
            CustomSection section;
            if (!sections.TryGetValue(sectionName, out section))
                return false;
            // Uses the section indexer, which only looks up, so checking existence never creates a
            // parameter.
            return (section != null && section[parameterName] != null);
        }

        public virtual void EraseSection(string sectionName)
        {
            // Removing a missing section does nothing; the result of Remove is discarded.
            sections.Remove(sectionName);
        }

        public virtual bool EraseParameter(string sectionName, string parameterName)
        {
            CustomSection section = this[sectionName];
            if (section != null)
                return section.EraseParameter(parameterName);
            return false;
        }

        public virtual string[] ReadSections()
        {
            string[] sectionArray = new string[sections.Keys.Count];
            sections.Keys.CopyTo(sectionArray, 0);
            return sectionArray;
        }

        public int GetInteger(string sectionName, string paramName)
        {
            return GetInteger(sectionName, paramName, 0);
        }

        public int GetInteger(string sectionName, string paramName, int defaultValue)
        {
            // Integers share the long storage, so a value saved with SetInteger reads back the
            // same through GetLong and the other way round.
            return (int)GetLong(sectionName, paramName, defaultValue);
        }
        
        public void SetInteger(string sectionName, string paramName, int value)
        {
            SetLong(sectionName, paramName, value);
        }

        public Int64 GetLong(string sectionName, string paramName)
        {
            return GetLong(sectionName, paramName, 0);
        }

        public Int64 GetLong(string sectionName, string paramName, Int64 defaultValue)
        {
            CustomParameter param = GetParameter(sectionName, paramName, false);
            // A parameter that exists but does not parse returns 0, not defaultValue; only a
            // missing section or parameter yields the default.
            if (param != null)
                return param.LongValue;
            else
                return defaultValue;
        }

        public virtual void SetLong(string sectionName, string paramName, Int64 value)
        {
            // Passing true creates the section and parameter if absent, so a setter always has an
            // object to write to.
            CustomParameter param = GetParameter(sectionName, paramName, true);
            param.LongValue = value;
        }

        public bool GetBool(string sectionName, string paramName)
        {
            return GetBool(sectionName, paramName, false);
        }

        public bool GetBool(string sectionName, string paramName, bool defaultValue)
        {
            // Booleans are stored as 1 or 0 and read as true only for values above 0: stored "2"
            // gives true, "-1" gives false, and unparsable text gives false even when defaultValue
            // is true, because it reads as 0.
            return (GetLong(sectionName, paramName, Convert.ToInt64(defaultValue)) > 0);
        }

        public void SetBool(string sectionName, string paramName, bool value)
        {
            SetLong(sectionName, paramName, Convert.ToInt64(value));
        }

        public float GetFloat(string sectionName, string paramName)
        {
            return GetFloat(sectionName, paramName, 0);
        }

        public float GetFloat(string sectionName, string paramName, float defaultValue)
        {
            // Floats share the double storage; the float default widens to double and the result
            // narrows back to float.
            return (float)GetDouble(sectionName, paramName, defaultValue);
        }

        public void SetFloat(string sectionName, string paramName, float value)
        {
            SetDouble(sectionName, paramName, value);
        }

        public double GetDouble(string sectionName, string paramName)
        {
            return GetDouble(sectionName, paramName, 0);
        }

        public double GetDouble(string sectionName, string paramName, double defaultValue)
        {
            CustomParameter param = GetParameter(sectionName, paramName, false);
            if (param != null)
                return param.DoubleValue;
            else
                return defaultValue;
        }

        public virtual void SetDouble(string sectionName, string paramName, double value)
        {
            CustomParameter param = GetParameter(sectionName, paramName, true);
            param.DoubleValue = value;
        }

        public string GetString(string sectionName, string paramName)
        {
            return GetString(sectionName, paramName, String.Empty);
        }

        public string GetString(string sectionName, string paramName, string defaultValue)
        {
            CustomParameter param = GetParameter(sectionName, paramName, false);
            // A parameter created only through SetData returns its initial empty text here, not
            // defaultValue.
            if (param != null)
                return param.Value;
            else
                return defaultValue;
        }

        public virtual void SetString(string sectionName, string paramName, string value)
        {
            CustomParameter param = GetParameter(sectionName, paramName, true);
            param.Value = value;
        }

        public Guid GetGuid(string sectionName, string paramName, Guid defaultValue)
        {
            CustomParameter param = GetParameter(sectionName, paramName, false);
            if (param != null)
            {
                try
                {
                    // Text that the Guid constructor rejects, including the empty text of a
                    // data-only parameter, falls back to defaultValue.
                    return new Guid(param.Value);
                }
                catch
                {
                    return defaultValue;
                }
            }
            else
                return defaultValue;
        }

        public virtual void SetGuid(string sectionName, string paramName, Guid value)
        {
            CustomParameter param = GetParameter(sectionName, paramName, true);
            // Stored in the default Guid string format, which the Guid constructor in GetGuid
            // accepts.
            param.Value = value.ToString();
        }

        public byte[] GetData(string sectionName, string paramName)
        {
            return GetData(sectionName, paramName, null);
        }

        public byte[] GetData(string sectionName, string paramName, byte[] defaultValue)
        {
            CustomParameter param = GetParameter(sectionName, paramName, false);
            // A parameter that holds only text returns null here, not defaultValue.
            if (param != null)
                return param.Data;
            else
                return defaultValue;
        }

        public virtual void SetData(string sectionName, string paramName, byte[] value)
        {
            CustomParameter param = GetParameter(sectionName, paramName, true);
            // Data is kept beside Value rather than replacing it; on save a non-null Data takes
            // precedence and marks the param as binary.
            param.Data = value;
        }
        #endregion

        #region Internal methods
        private CustomSection GetSection(string sectionName, bool createNew)
        {
            CustomSection section;
            if (sections.TryGetValue(sectionName, out section))
                return section;
            if (createNew)
            {
                section = new CustomSection(sectionName);
                sections.Add(sectionName, section);
                return section;
            }
            return null;
        }

        private CustomParameter GetParameter(string sectionName, string paramName, bool createNew)
        {
            // The same createNew flag governs both levels, so a read never leaves an empty section
            // behind.
            CustomSection section = GetSection(sectionName, createNew);
            if (section != null)
                return section.GetParameter(paramName, createNew);
            else
                return null;
        }

        private static XmlNode NextElement(XmlNode node)
        {
            // Steps past comments, whitespace and other non-element siblings, returning null at
            // the end of the list.
            do
                node = node.NextSibling;
            while (node != null && node.NodeType != XmlNodeType.Element);
            return node;
        }
        #endregion

        #region Save/Load
        protected XmlDocument CreateXmlDocument(bool createXmlDecl)
        {
            // create document
            XmlDocument doc = new XmlDocument();
            // The declaration is only added for file output; SaveAsString passes false.
            if (createXmlDecl)
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", String.Empty));
            XmlNode root = doc.CreateElement("settings");
            doc.AppendChild(root);

            // create nodes
            foreach (string sectionName in ReadSections())
            {
                CustomSection section = this[sectionName];
                if (section != null)
                {
                    XmlNode nodeSection = doc.CreateElement("section");
                    XmlAttribute attr = doc.CreateAttribute("name");
                    attr.Value = section.Name;
                    nodeSection.Attributes.Append(attr);
                    foreach (string paramName in section.ReadParameters())
                    {
                        CustomParameter param = section[paramName];
                        if (param != null)
                        {
                            XmlNode nodeParam = doc.CreateElement("param");
                            XmlText text = doc.CreateTextNode(String.Empty);
                            attr = doc.CreateAttribute("name");
                            attr.Value = param.Name;
                            nodeParam.Attributes.Append(attr);
                            // Binary data is written as base64 text with a type attribute of
                            // "binary", which ParseXmlDocument checks to decode it back into Data;
                            // for example the bytes 1, 2, 3 become "AQID".
                            if (param.Data != null)
                            {
                                attr = doc.CreateAttribute("type");
                                attr.Value = "binary";
                                nodeParam.Attributes.Append(attr);
                                text.Value = Convert.ToBase64String(param.Data);
                            }
                            else text.Value = param.Value;
                            nodeParam.AppendChild(text);
                            nodeSection.AppendChild(nodeParam);
                        }
                    }
                    // An empty section is still written as an element, but reloading it creates
                    // nothing, because sections come into being only through the setters.
                    root.AppendChild(nodeSection);
                }
            }

            return doc;
        }

        public void SaveAs(string filename)
        {
            XmlDocument doc = CreateXmlDocument(true);
            doc.Save(filename);
        }

        public string SaveAsString()
        {
            XmlDocument doc = CreateXmlDocument(false);
            StringWriter sw = new StringWriter();
            doc.Save(sw);
            return sw.ToString();
        }

        protected void ParseXmlDocument(XmlDocument document)
        {
            // Clearing first makes a load replace, not merge with, what is in memory; the callers
            // reach this only after the XML has parsed.
            Clear();

            // Only children of a document element named settings, the root CreateXmlDocument
            // writes, are read, and any other root yields empty settings.
            XmlNode docElement = document["settings"];
            for (XmlNode nodeSection = (docElement != null) ? docElement.FirstChild : null; nodeSection != null; nodeSection = NextElement(nodeSection))
            {
                // The null-conditional skips a first child that is a text or comment node, which
                // has no attributes; later siblings are already filtered to elements by
                // NextElement.
                XmlAttribute attrSectionName = nodeSection.Attributes?["name"];
                if (attrSectionName != null)
                {
                    // Repeated section elements with the same name merge into one section, and a
                    // later param with an already used name is written onto the same parameter
                    // object.
                    string sectionName = attrSectionName.Value;

                    for (XmlNode nodeParam = nodeSection.FirstChild; nodeParam != null; nodeParam = NextElement(nodeParam))
                    {
                        XmlAttribute attrParamName = nodeParam.Attributes?["name"];
                        if (attrParamName != null)
                        {
                            string paramName = attrParamName.Value;
                            string data = nodeParam.InnerText;
                            XmlAttribute attrType = nodeParam.Attributes["type"];
                            // Only the exact lowercase value "binary" is decoded; any other type
                            // attribute loads as plain text.
                            if (attrType != null && attrType.Value == "binary")
                                SetData(sectionName, paramName, Convert.FromBase64String(data));
                            else
                                SetString(sectionName, paramName, data);
                        }
                    }
                }
            }
        }

        public void LoadFrom(string filename)
        {
            XmlDocument document = new XmlDocument();
            try
            {
                document.Load(filename);
            }
            catch (IOException)
            {
                // Only I/O failures, such as a missing file, return here; malformed XML throws
                // XmlException from Load to the caller, and in both cases Clear has not run.
                return;
            }
            ParseXmlDocument(document);
        }

        public void LoadFrom(Byte[] data)
        {
            MemoryStream stream = new MemoryStream(data);
            XmlDocument document = new XmlDocument();
            try
            {
                document.Load(stream);
            }
            catch
            {
                // Unlike the file overload, any exception from Load ends the call here with the
                // settings unchanged.
                return;
            }
            finally
            {
                try
                {
                    // Closed in finally so the stream is released on both the success and failure
                    // paths; an error while closing is ignored.
                    stream.Close();
                }
                catch
                {

                }
            }
            ParseXmlDocument(document);
        }

        public void LoadFromString(string xmldata)
        {
            // Drops any characters before the first '<': "  <settings/>" gives posRoot 2 and keeps
            // "<settings/>"; with no '<' the text is passed on unchanged and the LoadXml failure
            // returns early.
            int posRoot = xmldata.IndexOf('<');
            if (posRoot > 0)
                xmldata = xmldata.Substring(posRoot);

            XmlDocument document = new XmlDocument();
            try
            {
                document.LoadXml(xmldata);
            }
            catch
            {
                return;
            }
            ParseXmlDocument(document);
        }

        #endregion
    }
}
