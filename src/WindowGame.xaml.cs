/*
 * Connects a running Game to this window. Setting Game makes the game the binding source and
 * subscribes to its property changes, which the handler turns into sounds. The buttons forward to
 * the game's round, player, rebuy and add-on members. Alert choices are read from XmlSettings on
 * each alert. The main window is shown again both for editing the structure and on closing, and
 * its Repause button is visible only in the first case.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Media;
using PokeRclock.Classes.Helper;

namespace PokeRclock
{
    /// <summary>
    /// Interaction logic for WindowGame.xaml: shows the running game, drives its clock and plays
    /// its alerts.
    /// </summary>
    public partial class WindowGame : Window
    {
        private WindowMain windowMain;
        private Game game;
        private XmlSettings xmlSettings = new XmlSettings();
        /// <summary>
        /// One player is shared by all alerts, so opening a new sound replaces the one still
        /// playing.
        /// </summary>
        private MediaPlayer mediaPlayer = new MediaPlayer();
        private string beepSound;

        public WindowGame(WindowMain windowMain)
        {
            InitializeComponent();
            this.windowMain = windowMain;
            // The short alerts use the beep shipped next to the executable.
            beepSound = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sounds", "beep.wav");
        }

        public Game Game
        {
            get { return game; }
            set
            {
                game = value;
                // Bindings in the XAML read the game's properties through this DataContext.
                DataContext = game;
                game.PropertyChanged += game_PropertyChanged;
            }
        }

        /// <summary>
        /// The settings are read when the alert fires, so a change in the Sounds dialog counts at
        /// once.
        /// </summary>
        private void game_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ShortPlay":
                    // Both beeps default to on, because with no saved key "true" is parsed.
                    // Convert.ToBoolean reads a saved "True" or "False" without regard to case.
                    if (Convert.ToBoolean(xmlSettings.GetKey("playfive", "true")))
                        play(beepSound);
                    break;
                case "SixtyPlay":
                    if (Convert.ToBoolean(xmlSettings.GetKey("playsixty", "true")))
                        play(beepSound);
                    break;
                case "LongPlay":
                    // With no sound chosen, GetKey returns null, and play then does nothing
                    // because File.Exists is false.
                    play(xmlSettings.GetKey("levelsound"));
                    break;
                case "BreakPlay":
                    play(xmlSettings.GetKey("breaksound"));
                    break;
            }
        }

        private void play(string file)
        {
            if (!File.Exists(file))
                return;
            // Uri needs an absolute path, so a relative setting is first resolved against the
            // current directory.
            mediaPlayer.Open(new Uri(Path.GetFullPath(file)));
            mediaPlayer.Play();
        }

        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            game.start();
        }

        private void btnPrevRound_Click(object sender, RoutedEventArgs e)
        {
            game.prevRound();
        }

        private void btnNextRound_Click(object sender, RoutedEventArgs e)
        {
            game.nextRound();
        }

        private void btnPlayerOut_Click(object sender, RoutedEventArgs e)
        {
            // The count never drops below one.
            if (game.CurrentPlayers > 1)
                game.CurrentPlayers--;
        }

        private void btnRebuy_Click(object sender, RoutedEventArgs e)
        {
            game.RebuysCount++;
        }

        private void btnAddon_Click(object sender, RoutedEventArgs e)
        {
            game.AddonsCount++;
        }

        /// <summary>
        /// The main window comes back with Continue, which reloads the edited rounds into this game.
        /// </summary>
        private void btnStructure_Click(object sender, RoutedEventArgs e)
        {
            // Only this path makes Repause visible; closing hides it again.
            windowMain.btnRepause.Visibility = Visibility.Visible;
            windowMain.Show();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            game.stop();
            // The handler is detached after stopping, so the closed window no longer plays alerts
            // if the game raises changes later.
            game.PropertyChanged -= game_PropertyChanged;
            windowMain.btnRepause.Visibility = Visibility.Hidden;
            windowMain.Show();
        }
    }
}
