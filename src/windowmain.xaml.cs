/*
 * Drives the setup window of a poker tournament clock. It keeps blind structures as XML files
 * under the user's application-data folder and lets the user edit their rounds, players and
 * payouts before starting or resuming the game window. At startup, structures are listed by name
 * only; a structure's rounds are read when it is selected. Edits set the structure's Changed flag,
 * and pending changes are written whenever the selection moves, a new structure is made, or a
 * tournament is started or resumed. Before a start, the selected rounds are expanded into timed
 * game rounds, with a break entry after any round that has one. This window hides while the game
 * window runs and refuses to close while that window is visible.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml;

using PokeRclock.Classes.Helper;

namespace PokeRclock
{
    /// <summary>
    /// Interaction logic for WindowMain.xaml
    /// </summary>
    public partial class WindowMain : Window
    {
        #region members
        /// <summary>
        /// Reused by loadStructures and loadStructure for each file they parse; saveXMLChanges
        /// builds its own local document instead.
        /// </summary>
        private XmlDocument xmlDoc;
        private string appDir;
        /// <summary>
        /// Bound as the list box's items; holds every structure found on disk plus any made in this
        /// session.
        /// </summary>
        private Structures<Structure<Round>> structures;
        /// <summary>
        /// The structure whose rounds the grid shows and whose pending edits get saved. It starts
        /// as an empty structure, so the round and save handlers never meet null before the first
        /// selection.
        /// </summary>
        private Structure<Round> lastSelected;
        private Game game;
        private WindowGame windowGame;
        /// <summary>
        /// Persistent key/value settings holding the two sound paths and the chosen language.
        /// </summary>
        private XmlSettings xmlSettings;

        private string defaultLevelSound;
        private string defaultBreakSound;
        #endregion

        #region constructors
        public WindowMain()
        {
            // Structures and settings live in a PokeRclock subfolder of the user's roaming
            // application-data folder, which is created on first run.
            appDir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            appDir = Path.Combine(appDir, "PokeRclock");
            if (!Directory.Exists(appDir))
            {
                Directory.CreateDirectory(appDir);
            }

            //test, if both sound files, default settings settings are set
            xmlSettings = new XmlSettings();
            // The default sounds sit in a Sounds folder next to the executable's first module.
            string exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            defaultLevelSound = Path.Combine(exeDir, "Sounds");
            defaultLevelSound = Path.Combine(defaultLevelSound, "beeplong.wav");
            defaultBreakSound = Path.Combine(exeDir, "Sounds");
            defaultBreakSound = Path.Combine(defaultBreakSound, "break.wav");
            // Defaults are written only when a key is absent, so a sound the user picked earlier
            // is kept.
            if (!xmlSettings.KeyExists("levelsound"))
            {
                xmlSettings.SaveKey("levelsound", defaultLevelSound);
            }
            if (!xmlSettings.KeyExists("breaksound"))
            {
                xmlSettings.SaveKey("breaksound", defaultBreakSound);
            }



            // A saved language is used as it is. Without one, the system culture is tried, and if
            // loading it throws, en-US is loaded instead.
            string language = xmlSettings.GetKey("language", null);
            if (language == null)
            {
                try
                {
                    loadDictionary(CultureInfo.CurrentCulture.Name);
                }
                catch
                {
                    loadDictionary("en-US");
                }
            }
            else
            {
                loadDictionary(language);
            }
            // The dictionary is merged before the XAML loads, so the window's resources resolve in
            // the chosen language.
            InitializeComponent();


            // There one line of code needed to wire the language tags
            FrameworkElement.LanguageProperty.OverrideMetadata(
                      typeof(FrameworkElement),
                      new FrameworkPropertyMetadata(
                          System.Windows.Markup.XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));

            // A new game starts with one payout of 100 percent. Both the game and the payout are
            // watched so that the add-payout button and the percent total stay current.
            game = new Game();
            game.Name = this.FindResource("TournamentName").ToString();
            game.PropertyChanged += game_PropertyChanged;
            Payout payout = new Payout(100);
            payout.PropertyChanged += payout_PropertyChanged;
            game.Payouts.Add(payout);
            tabItem2.DataContext = game;

            // Only names and paths are read here. Selecting the first structure raises
            // listBox1_SelectionChanged, which loads its rounds into the grid.
            structures = new Structures<Structure<Round>>();
            lastSelected = new Structure<Round>();
            loadStructures();
            listBox1.ItemsSource = structures;
            if (listBox1.Items.Count > 0)
            {
                listBox1.SelectedIndex = 0;
            }

            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            btnRepause.Visibility = Visibility.Hidden;
        }
        #endregion

        #region methods
        /// <summary>
        /// Reads each .xml file in the structures subfolder and adds a structure holding just its
        /// name and path. If the folder does not exist, the list stays empty, and a file that fails
        /// to load or has no name element is skipped silently.
        /// </summary>
        private void loadStructures()
        {
            Structure<Round> s;
            string[] fileEntries = new string[0];
            try
            {
                fileEntries = Directory.GetFiles(appDir + "\\structures\\", "*.xml");
            }
            catch {}
            foreach (string filePath in fileEntries)
            {
                try
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.Load(filePath);
                    // The path starts with //, so the first structure/name element anywhere in the
                    // document is taken.
                    XmlNode name = xmlDoc.DocumentElement.SelectSingleNode("//structure/name");
                    s = new Structure<Round>();
                    s.Name = name.InnerText;
                    s.FilePath = filePath;
                    structures.Add(s);
                }
                catch { }
            }
        }

        /// <summary>
        /// Replaces the structure's rounds with the round elements from its file. Each attribute is
        /// read on its own: an absent or non-numeric sb, bb, duration or breakduration becomes 0,
        /// and an absent ante becomes empty, so a bad attribute never drops a round. If loading
        /// fails partway, the structure keeps whatever was added before the failure.
        /// </summary>
        private void loadStructure(Structure<Round> struc)
        {
            try
            {
                xmlDoc = new XmlDocument();
                xmlDoc.Load(struc.FilePath);
                // The only caller passes the list's selected item, so the clear on the next line
                // and the adds below act on the same structure.
                XmlNodeList roundNodes = xmlDoc.DocumentElement.SelectNodes("rounds/round");
                ((Structure<Round>)listBox1.SelectedItem).Clear();

                Round r;
                foreach (XmlNode rn in roundNodes)
                {
                    int sb = 0;
                    int bb = 0;
                    string ante = "";
                    int dur = 0;
                    int breakduration = 0;
                    try { sb = Int32.Parse(rn.Attributes["sb"].Value); }
                    catch { }
                    try { bb = Int32.Parse(rn.Attributes["bb"].Value); }
                    catch { }
                    try { ante = rn.Attributes["ante"].Value; }
                    catch { }
                    try { dur = Int32.Parse(rn.Attributes["duration"].Value); }
                    catch { }
                    try { breakduration = Int32.Parse(rn.Attributes["breakduration"].Value); }
                    catch { }

                    r = new Round(sb, bb, ante, dur, breakduration);
                    // Each loaded round reports edits through round_PropertyChanged, which marks
                    // the shown structure as changed.
                    r.PropertyChanged += round_PropertyChanged;
                    struc.Add(r);
                    // Changed is cleared after each add, so a freshly loaded structure is left
                    // unmarked.
                    struc.Changed = false;
                }
            }
            catch
            {

            }
        }
        #endregion

        #region eventhandlers
        /// <summary>
        /// Saves the structure being left, then loads and shows the newly selected one.
        /// </summary>
        private void listBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection, as happens during a removal, changes nothing; the grid keeps
            // its previous source.
            if (listBox1.SelectedIndex < 0)
            {
                return;
            }
            // This save runs before the name box is updated below. saveStructureChanges takes the
            // name from the box, which at this point still shows the structure being left.
            if (lastSelected != null && lastSelected.Changed)
            {
                saveStructureChanges(lastSelected);
            }
            if (((Structure<Round>)listBox1.SelectedItem).FilePath != null)
            { //when structure is not new
                loadStructure((Structure<Round>)listBox1.SelectedItem);
            }
            lastSelected = (Structure<Round>)listBox1.SelectedItem;
            dataGrid1.ItemsSource = (Structure<Round>)listBox1.SelectedItem;
            tbStructureName.Text = ((Structure<Round>)listBox1.SelectedItem).Name;
        }

        /// <summary>
        /// Appends a round with every value 0 to the selected structure and marks the structure
        /// changed, so the round is written on the next save even if left untouched.
        /// </summary>
        private void btnAddRound_Click(object sender, RoutedEventArgs e)
        {
            if (listBox1.SelectedItem == null) return;
            if (((Structure<Round>)listBox1.SelectedItem).Count == 0)
            { //first round, cause reset disable blind text-changed event
                dataGrid1.IsEnabled = false;
                dataGrid1.IsEnabled = true;
            }
            Round r = new Round(0, 0, "", 0, 0);
            // Edits to the new round mark its structure as changed, as for loaded rounds.
            r.PropertyChanged += round_PropertyChanged;
            ((Structure<Round>)listBox1.SelectedItem).Add(r);
            ((Structure<Round>)listBox1.SelectedItem).Changed = true;
        }

        /// <summary>
        /// Removes the grid's selected round, then reselects the row now at the same position, or
        /// the nearest row above it.
        /// </summary>
        private void btnDeleteSelRound_Click(object sender, RoutedEventArgs e)
        {
            if (listBox1.SelectedItem == null) return;
            var index = dataGrid1.SelectedIndex;
            ((Structure<Round>)listBox1.SelectedItem).Remove((Round)dataGrid1.SelectedItem);
            ((Structure<Round>)listBox1.SelectedItem).Changed = true;
            //now try to set selected to deleted round higher, if exist
            for (int i = index; i > -1; i--)
            {
                // Indexing past the end throws, and the loop then tries the row above. For
                // example, removing the last of three rows (index 2) fails at 2 and selects index
                // 1.
                try
                {
                    var item = dataGrid1.Items[i];
                    dataGrid1.SelectedItem = item;
                    dataGrid1.ScrollIntoView(item);
                    break;
                }
                catch { continue; }
            }
        }

        private void round_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The grid shows lastSelected's rounds, also when the list's selection was cleared.
            lastSelected.Changed = true;
        }

        /// <summary>
        /// Saves pending edits first, then adds a structure with no file path and selects it. The
        /// new structure is marked changed so it gets a file the next time it is saved, even if
        /// never edited. Because it has no path, the selection handler does not try to load it.
        /// </summary>
        private void btnNewStructure_Click(object sender, RoutedEventArgs e)
        {
            if (lastSelected != null && lastSelected.Changed)
            {
                saveStructureChanges(lastSelected);
            }
            Structure<Round> s = new Structure<Round>();
            s.Name = "Nová";
            s.FilePath = null;
            structures.Add(s);
            s.Changed = true;
            listBox1.SelectedItem = s; 
        }

        /// <summary>
        /// Writes the structure's name and rounds as a fresh XML document that replaces its file. A
        /// structure without a path first gets one in the structures folder, named by the current
        /// time to the millisecond (17 digits) plus .xml. The folder is created if absent; a
        /// failure there is ignored and then shows up as an exception from Save.
        /// </summary>
        private void saveXMLChanges(Structure<Round> structure)
        {
            if (structure.FilePath == null)
            {
                DateTime d = DateTime.Now;
                string filename = d.ToString("yyyyMMddHHmmssfff");
                structure.FilePath = Path.Combine(appDir, "structures\\" + filename + ".xml");
            }
            //create xml koument
            var xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.AppendChild(xmldecl);
            XmlElement root = xmlDoc.CreateElement("structure");
            xmlDoc.AppendChild(root);
            XmlElement name = xmlDoc.CreateElement("name");
            name.InnerText = structure.Name;
            root.AppendChild(name);
            XmlElement rounds = xmlDoc.CreateElement("rounds");
            root.AppendChild(rounds);
            // The attribute names must match those read in loadStructure.
            foreach (Round r in structure)
            {
                XmlElement round = xmlDoc.CreateElement("round");
                round.SetAttribute("sb", r.SmallBlind.ToString());
                round.SetAttribute("bb", r.BigBlind.ToString());
                round.SetAttribute("ante", r.Ante);
                round.SetAttribute("duration", r.Duration.ToString());
                round.SetAttribute("breakduration", r.BreakDuration.ToString());
                rounds.AppendChild(round);
            }
            //kdyby to náhodou nemělo struktury, udělá to nemělo složky
            if (!Directory.Exists(Path.Combine(appDir, "structures")))
            {
                try
                {
                    Directory.CreateDirectory(Path.Combine(appDir, "structures"));
                }
                catch { }
            }
            xmlDoc.Save(structure.FilePath);
        }
            
        /// <summary>
        /// Deletes the selected structure's file, if it has one, ignoring any error, and drops the
        /// structure from the list.
        /// </summary>
        private void btnDelSelStructure_Click(object sender, RoutedEventArgs e)
        {
            if (listBox1.SelectedItem == null) return;
            try
            {
                if (((Structure<Round>)listBox1.SelectedItem).FilePath != null)
                {
                    File.Delete(((Structure<Round>)listBox1.SelectedItem).FilePath);
                }
            }
            catch
            { }

            ((Structure<Round>)listBox1.SelectedItem).Changed = false;
            // Changed was cleared just before this, so the selection change that follows does not
            // save the removed structure and write its file again.
            structures.Remove((Structure<Round>)listBox1.SelectedItem);
            // If structures remain, the first is selected; otherwise the grid and name box are
            // emptied here, since no selection change will do it.
            if (listBox1.Items.Count > 0)
            {
                listBox1.SelectedIndex = 0;
            }
            else
            {
                dataGrid1.ItemsSource = null;
                tbStructureName.Text = "";
            }
        }

        /// <summary>
        /// The structure is marked changed only when the text differs from its stored name, so the
        /// selection handler's own setting of the box marks nothing.
        /// </summary>
        private void tbStructureName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (listBox1.SelectedItem == null)
            {
                return;
            }
            if (((Structure<Round>)listBox1.SelectedItem).Name != tbStructureName.Text)
            {
                ((Structure<Round>)listBox1.SelectedItem).Changed = true;
            }
        }

        /// <summary>
        /// Clears the flag and copies the name box into the structure before writing. Every caller
        /// passes lastSelected, so the flag and name set here belong to the structure that gets
        /// written.
        /// </summary>
        private void saveStructureChanges(Structure<Round> s)
        {
            lastSelected.Changed = false;
            lastSelected.Name = tbStructureName.Text;
            //save
            saveXMLChanges(s);
        }

        /// <summary>
        /// Adds a payout of 0 percent, and disables further adds once the number of payouts reaches
        /// the player count. With 4 players, adding the fourth payout disables the button.
        /// </summary>
        private void btnAddPayout_Click(object sender, RoutedEventArgs e)
        {
            Payout payout = new Payout(0);
            payout.PropertyChanged += payout_PropertyChanged;
            game.Payouts.Add(payout);
            if (game.Payouts.Count >= game.PlayerEntry)
            {
                btnAddPayout.IsEnabled = false;
            }
        }

        /// <summary>
        /// Drops the last payout, re-enables adding while payouts are below the player count, and
        /// refreshes the percent total and the game's figures.
        /// </summary>
        private void btnDeletePayout_Click(object sender, RoutedEventArgs e)
        {
            if (game.Payouts.Count == 0)
            {
                return;
            }
            game.Payouts.RemoveAt(game.Payouts.Count - 1);
            btnAddPayout.IsEnabled = game.Payouts.Count < game.PlayerEntry;
            lbTotalPercent.Content = game.Payouts.totalPercent();
            game.recalculate();
        }

        /// <summary>
        /// Player count was changed
        /// </summary>
        void game_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // More players than paid places allow another place again; fewer or as many do not.
            if (e.PropertyName == "PlayerEntry")
            {
                btnAddPayout.IsEnabled = game.PlayerEntry > game.Payouts.Count;
            }
        }

        /// <summary>
        /// Any percent edit refreshes the total shown and has the game recalculate.
        /// </summary>
        private void payout_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Percent")
            {
                lbTotalPercent.Content = game.Payouts.totalPercent();
                game.recalculate();
            }
        }

        private void btnPlayerDown_Click(object sender, RoutedEventArgs e)
        {
            // One player is the least, as the players input accepts.
            if (game.PlayerEntry <= 1) return;
            // Entry and current players move together. If paid places now outnumber players, the
            // last payout is removed through the delete handler, which also refreshes the total: 3
            // players with 3 payouts become 2 players with 2 payouts.
            game.PlayerEntry--;
            game.CurrentPlayers--;
            if (game.Payouts.Count > game.PlayerEntry)
            {
                btnDeletePayout_Click(sender, e);
            }
        }

        /// <summary>
        /// There is no upper limit here; re-enabling the add-payout button is left to
        /// game_PropertyChanged.
        /// </summary>
        private void btnPlayerUp_Click(object sender, RoutedEventArgs e)
        {
            game.PlayerEntry++;
            game.CurrentPlayers++;
        }

        /// <summary>
        /// Checks run in order: the structure (a check that also saves pending edits), at least 2
        /// players, and payouts totalling at most 100 percent. The selected rounds then become game
        /// rounds, and a game window given this window is shown while this one hides.
        /// </summary>
        private void btnStartTournament_Click(object sender, RoutedEventArgs e)
        {
            if (!checkStructure())
            {
                return;
            }
            if (game.PlayerEntry < 2)
            {
                MessageBox.Show("Players entry is less then 2");
                return;
            }
            if (game.Payouts.totalPercent() > 100)
            {
                System.Windows.MessageBox.Show(this.FindResource("TotalPercentAllocationIsGreaterThan100").ToString());
                return;
            }
            loadGameRounds();
            windowGame = new WindowGame(this);
            windowGame.Game = game;
            windowGame.Game.init();
            windowGame.Show();
            this.Hide();
        }

        /// <summary>
        /// Returns false with a localized message at the first failed check: no selection, no rows,
        /// an empty name, or any round whose Duration is 0. Pending edits are saved only when all
        /// checks pass, so a started game uses the structure as written to disk.
        /// </summary>
        private bool checkStructure()
        {
            if (listBox1.SelectedItem == null)
            {
                System.Windows.MessageBox.Show(this.FindResource("StructureIsNotSelected").ToString());
                return false;
            }
            // Rows are counted on the grid, which shows the selected structure's rounds.
            if (dataGrid1.Items.Count == 0)
            {
                System.Windows.MessageBox.Show(this.FindResource("StructureDoesnContainRounds").ToString());
                return false;
            }
            if (tbStructureName.Text == "")
            {
                System.Windows.MessageBox.Show(this.FindResource("StructureNameMustBeSet").ToString());
                return false;
            }
            foreach (Round r in (Structure<Round>)listBox1.SelectedItem)
            {
                if (r.Duration == 0)
                {
                    System.Windows.MessageBox.Show(this.FindResource("RoundDurationIsNoSetInOneOrMoreRounds").ToString());
                    return false;
                }
            }
            if (lastSelected != null && lastSelected.Changed)
            {
                saveStructureChanges(lastSelected);
            }
            return true;
        }

        /// <summary>
        /// Discards any uncommitted cell edit whenever keyboard focus leaves the grid. The next two
        /// handlers do the same when the grid loses focus or the list gains it.
        /// </summary>
        private void dataGrid1_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            dataGrid1.CancelEdit();
        }

        private void dataGrid1_LostFocus(object sender, RoutedEventArgs e)
        {
            dataGrid1.CancelEdit();
        }

        private void listBox1_GotFocus(object sender, RoutedEventArgs e)
        {
            dataGrid1.CancelEdit();
        }

        /// <summary>
        /// Applies the chosen menu language at once and stores it; any item other than the two
        /// named falls back to en-US. The restart prompt is read from the newly merged dictionary,
        /// so it already appears in the chosen language.
        /// </summary>
        private void mi_Click(object sender, RoutedEventArgs e)
        {
            string culture;
            switch ((e.Source as MenuItem).Name)
            {
                case "miCzech": culture="cs-CZ"; break;
                case "miEnglish": culture="en-US"; break;
                default: culture = "en-US"; break;
                
            }
            loadDictionary(culture);
            xmlSettings.SaveKey("language", culture);
            MessageBox.Show(this.FindResource("PleaseRestartAppToTakeEffect").ToString());
        }

        /// <summary>
        /// Moves the merged dictionary whose source is Res\Lang\&lt;culture&gt;.xaml to the end of
        /// the application's merged dictionaries, which WPF searches first, so its keys take
        /// precedence. The collection is copied to a list before searching. A name that CultureInfo
        /// does not know makes the culture lines throw, which the constructor's fallback catches.
        /// </summary>
        private void loadDictionary(string dict)
        {
            List<ResourceDictionary> dictionaryList = new List<ResourceDictionary>();
            foreach (ResourceDictionary rd in Application.Current.Resources.MergedDictionaries)
            {
                dictionaryList.Add(rd);
            }
            string requestedCulture = "Res\\Lang\\" + dict + ".xaml";
            // The source text is compared as written, so the name must match the file name
            // exactly, letter case included.
            ResourceDictionary resourceDictionary = dictionaryList.FirstOrDefault(d => d.Source.OriginalString == requestedCulture);
            Application.Current.Resources.MergedDictionaries.Remove(resourceDictionary);
            Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
            //take effect for app
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(dict);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(dict);
        }

        /// <summary>
        /// Closing this window ends the whole application, not just this window.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Focus and select All text box content, if is IsEnabled
        /// </summary>
        private void tbRebuys_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                tbRebuys.Focus();
                tbRebuys.SelectAll();
            }
        }

        /// <summary>
        /// Focus and select All text box content, if is IsEnabled
        /// </summary>
        private void tbAddon_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                tbAddon.Focus();
                tbAddon.SelectAll();
            }
        }

        private void miQuit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// If the structure passes the checks, rebuilds the game rounds from it, including any
        /// edits, has the game reload its round, and hides this window again.
        /// </summary>
        private void btnRepause_Click(object sender, RoutedEventArgs e)
        {
            if (checkStructure())
            {
                loadGameRounds();
                game.reloadRound();
                this.Hide();
            }
        }

        /// <summary>
        /// Closing is refused while the game window is visible, so Window_Closed cannot shut the
        /// application down under a running game.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (windowGame != null && windowGame.IsVisible)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Rebuilds the game's round list from the selected structure. Each round's Duration and
        /// BreakDuration are multiplied by 60, and a break entry follows any round with a break.
        /// For example, Duration 15 and BreakDuration 5 give two entries, 900 and 300, the second
        /// labelled BREAK.
        /// </summary>
        private void loadGameRounds()
        {
            game.GameRounds.Clear();
            foreach (Round r in (Structure<Round>)listBox1.SelectedItem)
            {
                GameRound gr = new GameRound();
                gr.Duration = r.Duration * 60;
                gr.RoundString = r.BlindString;
                game.GameRounds.Add(gr);
                if (r.BreakDuration > 0)
                {
                    gr = new GameRound();
                    gr.Duration = r.BreakDuration * 60;
                    gr.RoundString = "BREAK";
                    game.GameRounds.Add(gr);
                }
            }
        }

        private void menuItemQuit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void menuItemAbout_Click(object sender, RoutedEventArgs e)
        {
            Version v = Assembly.GetExecutingAssembly().GetName().Version;
            string name = "Tomáš Beneš, 2022" + "\n";
            name += "clock.example" + "\n";
            // The version text drops its last two characters, which removes the final dot and
            // digit when the revision part is a single digit.
            name += "Verze: " + v.ToString().Remove(v.ToString().Length-2, 2);
            MessageBox.Show(name);
        }

        private void menuItemSoundSettings_Click(object sender, RoutedEventArgs e)
        {
            // The sound dialog is modal and owned by this window.
            WindowSoundSettings windowSoundSettings = new WindowSoundSettings();
            windowSoundSettings.Owner = this;
            windowSoundSettings.ShowDialog();
        }
        #endregion
    }
}
