using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using PokeRclock.Classes.Helper;

namespace PokeRclock
{
    /// <summary>
    /// Interaction logic for WindowSoundSettings.xaml
    /// </summary>
    public partial class WindowSoundSettings : Window
    {
        private XmlSettings xmlSettings;

        /// <summary>
        /// Constructor for settings window and gets the old settings from XML
        /// </summary>
        public WindowSoundSettings()
        {
            InitializeComponent();

            xmlSettings = new XmlSettings();
            // Missing keys fall back to "true", so both alerts start enabled until the user clears
            // them; an unparsable stored value makes Convert.ToBoolean throw here.
            chbPlay5.IsChecked = Convert.ToBoolean(xmlSettings.GetKey("playfive", "true"));
            chbPlay60.IsChecked = Convert.ToBoolean(xmlSettings.GetKey("playsixty", "true"));
            // No default is given for the sound paths, so a fresh settings file yields whatever
            // GetKey returns for an absent key.
            tbLevelSound.Text = xmlSettings.GetKey("levelsound");
            tbBreakSound.Text = xmlSettings.GetKey("breaksound");
        }

        /// <summary>
        /// Save settings for window
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Settings are written on every close, including when nothing changed; IsChecked is
            // bool?, so a null state would be saved as an empty string and later fail to parse.
            xmlSettings.SaveKey("playfive", chbPlay5.IsChecked.ToString());
            xmlSettings.SaveKey("playsixty", chbPlay60.IsChecked.ToString());
            xmlSettings.SaveKey("levelsound", tbLevelSound.Text);
            xmlSettings.SaveKey("breaksound", tbBreakSound.Text);
        }

        /// <summary>
        /// Open dialog to select which level ending sound to play
        /// </summary>
        private void btnLevelSound_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // DefaultExt is appended only when the typed name has no extension; the filter index
            // starts on MP3.
            dlg.DefaultExt = "*.mp3";
            dlg.Filter = "MP3|*.mp3|WAV|*.wav";

            // ShowDialog returns bool?, and only an explicit true means a file was chosen; cancel
            // leaves the old path untouched.
            Nullable<bool> result = dlg.ShowDialog();
            if (result == true)
            {
                tbLevelSound.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Open dialog to select which break ending sound to play.
        /// </summary>
        private void btnBreakSound_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = "*.mp3";
            dlg.Filter = "MP3|*.mp3|WAV|*.wav";

            Nullable<bool> result = dlg.ShowDialog();
            if (result == true)
            {
                tbBreakSound.Text = dlg.FileName;
            }
        }
    }
}
