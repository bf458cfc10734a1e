using System;
using System.IO;
using System.Xml;

namespace PokeRclock.Classes.Helper
{
    /// <summary>
    /// Key/value settings kept as elements of ApplicationData\PokeRclock\settings.xml, e.g.
    /// &lt;settings&gt;&lt;language&gt;cs-CZ&lt;/language&gt;&lt;/settings&gt;. The file is read on
    /// every call, so several instances see each other's saves at once.
    /// </summary>
    public class XmlSettings
    {
        private string filePath;

        public XmlSettings()
        {
            string appDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            filePath = Path.Combine(Path.Combine(appDir, "PokeRclock"), "settings.xml");
        }

        /// <summary>
        /// An absent key gives defaultValue.
        /// </summary>
        public string GetKey(string key, string defaultValue = null)
        {
            XmlElement element = load().DocumentElement[key];
            return element == null ? defaultValue : element.InnerText;
        }

        public bool KeyExists(string key)
        {
            return load().DocumentElement[key] != null;
        }

        /// <summary>
        /// Writes the file at once, making the folder and the file when they are missing.
        /// </summary>
        public void SaveKey(string key, string value)
        {
            XmlDocument xmlDoc = load();
            XmlElement element = xmlDoc.DocumentElement[key];
            if (element == null)
            {
                element = xmlDoc.CreateElement(key);
                xmlDoc.DocumentElement.AppendChild(element);
            }
            element.InnerText = value;
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            xmlDoc.Save(filePath);
        }

        private XmlDocument load()
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (File.Exists(filePath))
            {
                xmlDoc.Load(filePath);
            }
            else
            {
                xmlDoc.AppendChild(xmlDoc.CreateElement("settings"));
            }
            return xmlDoc;
        }
    }
}
