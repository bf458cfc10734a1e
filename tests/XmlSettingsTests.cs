/*
 * Runs two XmlSettings instances against one temporary file. It checks the defaults for absent
 * keys and that saves by either instance survive in the file.
 */
using System;
using System.IO;
using PokeRclock.Classes.Helper;
using Xunit;

namespace PokeRclock.Tests
{
    public class XmlSettingsTests
    {
        [Fact]
        public void SavedKeysAreReadByAnotherInstanceAndAbsentKeysGiveTheDefault()
        {
            // Mono takes ApplicationData from XDG_CONFIG_HOME, so the real settings stay untouched.
            string configHome = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // This is set before any instance exists, since the constructor fixes the file path.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);

            XmlSettings mainWindowSettings = new XmlSettings();
            XmlSettings dialogSettings = new XmlSettings();
            Assert.False(mainWindowSettings.KeyExists("language"));
            Assert.Null(mainWindowSettings.GetKey("language", null));
            Assert.Equal("true", mainWindowSettings.GetKey("playfive", "true"));

            mainWindowSettings.SaveKey("language", "cs-CZ");
            dialogSettings.SaveKey("playfive", "False");
            // Each SaveKey reloads the file first, so this second save keeps the playfive value
            // the other instance wrote.
            mainWindowSettings.SaveKey("language", "en-US");

            XmlSettings next = new XmlSettings();
            Assert.True(next.KeyExists("language"));
            Assert.Equal("en-US", next.GetKey("language"));
            Assert.Equal("False", next.GetKey("playfive", "true"));
            Assert.True(File.Exists(Path.Combine(configHome, "PokeRclock", "settings.xml")));
            // Removes the temporary folder and the settings file made by the saves.
            Directory.Delete(configHome, true);
        }
    }
}
