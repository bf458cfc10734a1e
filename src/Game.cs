/*
 * Runs a poker tournament clock and keeps its money and chip figures, reporting every change
 * through PropertyChanged so bound views update. init must run first: it creates the one-second
 * timer and loads the first round, and start, stop and IsInProgress all use that timer. Each tick
 * counts down the current round and moves to the next round when it reaches zero. The timer
 * events, nextRound, prevRound, reloadRound and the RoundTime setter all keep _eta, _roundTime and
 * _timeToBreak consistent for the round at _roundIndex. Cost, chip, count and player setters call
 * recalculate, which rebuilds the chip totals, the prize pool and each payout's prize money.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;

namespace PokeRclock
{
    /// <summary>
    /// Class that handles all aspects of running a poker game.
    /// </summary>
    public class Game : INotifyPropertyChanged, ICloneable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation; a null name becomes the empty
            // string, which WPF treats as "all properties changed".
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName ?? string.Empty));
        }
        /// <summary>
        /// Both player counts start at 2; _roundIndex selects the entry in _gameRounds that every
        /// round-based property reads.
        /// </summary>
        private int _playerEntry = 2, _currentPlayers = 2, _roundIndex;
        private string _name, _roundString = "";
        private float _buyinCost, _rebuyCost, _addonCost, _guaranteeCost;
        /// <summary>
        /// The time fields are in seconds: _eta is what is left of the current round, _roundTime is
        /// what has elapsed in it, _totalTime counts every tick since init, and _timeToBreak is the
        /// countdown to the next round named "BREAK".
        /// </summary>
        private int _buyinChips, _rebuyChips, _addonChips, _totalChips, _totalTime, _eta, _roundTime, _timeToBreak;
        private double _avgStack, _prizePool, _displayPrizePool;
        private int _rebuysCount, _addonsCount;
        private bool _rebuys, _addon;
        private List<GameRound> _gameRounds;
        private Payouts _payouts;
        /// <summary>
        /// Null until init runs, so start, stop and IsInProgress throw before then.
        /// </summary>
        DispatcherTimer gameTimer;

        /// <summary>
        /// Creates a new instance of the Game Class with empty rounds and payouts
        /// </summary>
        public Game()
        {
            _gameRounds = new List<GameRound>();
            _payouts = new Payouts();
        }

        /// <summary>
        /// Calculates the time remaining until the next break
        /// </summary>
        public void calculateTimeToBreak()
        {
            // The sum starts from the time left in the current round and adds whole durations of
            // the following rounds, stopping before the first "BREAK". With _eta 120 and next
            // rounds 600, 600, BREAK this gives 1320; with no break ahead it runs to the last
            // round.
            int time = _eta;
            for (int i = _roundIndex + 1; i < _gameRounds.Count; i++)
            {
                if (_gameRounds[i].RoundString == "BREAK")
                    break;
                time += _gameRounds[i].Duration;
            }
            _timeToBreak = time;
            OnPropertyChanged("TimeToBreak");
        }

        /// <summary>
        /// Clones the object
        /// </summary>
        /// <returns>The copy of the game object</returns>
        public object Clone()
        {
            // The copy is shallow: it shares the rounds list, the payouts, the timer and the
            // current PropertyChanged subscribers with the original.
            return MemberwiseClone();
        }

        /// <summary>
        /// Initializes the game. Sets the current round index to 0, creates the timer and calculates the time to break
        /// </summary>
        public void init()
        {
            _roundIndex = 0;
            // DispatcherTimer raises Tick on the dispatcher thread, so gameTimer_Tick can raise
            // notifications for bound UI directly.
            gameTimer = new DispatcherTimer();
            gameTimer.Tick += new EventHandler(gameTimer_Tick);
            gameTimer.Interval = new TimeSpan(0, 0, 1);

            _totalTime = 0;
            _roundTime = 0;

            // Needs at least one round; an empty list throws here.
            _eta = _gameRounds[_roundIndex].Duration;
            _roundString += _gameRounds[_roundIndex].RoundString;
            _currentPlayers = _playerEntry;
            calculateTimeToBreak();


            OnPropertyChanged("TimeString");
            OnPropertyChanged("RoundString");
            OnPropertyChanged("RoundDuration");
            OnPropertyChanged("TimeToBreak");

        }

        /// <summary>
        /// Stop the game
        /// </summary>
        public void stop()
        {
            gameTimer.Stop();
            OnPropertyChanged("IsInProgress");
        }

        /// <summary>
        /// Start the game
        /// </summary>
        public void start()
        {
            // Acts as a toggle: calling it while the clock runs pauses it.
            if (!gameTimer.IsEnabled)
                gameTimer.Start();
            else
                gameTimer.Stop();
            OnPropertyChanged("IsInProgress");
        }

        #region Properties

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public List<GameRound> GameRounds
        {
            // Replacing the list raises no notification and leaves _roundIndex unchecked;
            // reloadRound clamps the index to the new list.
            get { return _gameRounds; }
            set
            {
                _gameRounds = value;
            }
        }

        public float GuaranteeCost
        {
            get { return _guaranteeCost; }
            set
            {
                _guaranteeCost = value;
                OnPropertyChanged("GuaranteeCost");
                recalculate();
            }
        }

        public float BuyinCost
        {
            get { return _buyinCost; }
            set
            {
                _buyinCost = value;
                OnPropertyChanged("BuyinCost");
                recalculate();
            }
        }

        public int BuyinChips
        {
            get { return _buyinChips; }
            set
            {
                _buyinChips = value;
                OnPropertyChanged("BuyinChips");
                recalculate();
            }
        }

        public bool Rebuys
        {
            get { return _rebuys; }
            set
            {
                _rebuys = value;
                OnPropertyChanged("Rebuys");
                recalculate();
            }
        }

        public float RebuyCost
        {
            get { return _rebuyCost; }
            set
            {
                _rebuyCost = value;
                OnPropertyChanged("RebuyCost");
                recalculate();
            }
        }

        public int RebuyChips
        {
            get { return _rebuyChips; }
            set
            {
                _rebuyChips = value;
                // RebuyChips, AddonCost and AddonChips raise no notification of their own;
                // bindings see the change only through the totals recalculate updates.
                recalculate();
            }
        }

        public bool Addon
        {
            get { return _addon; }
            set
            {
                _addon = value;
                OnPropertyChanged("Addon");
                recalculate();
            }
        }

        public float AddonCost
        {
            get { return _addonCost; }
            set
            {
                _addonCost = value;
                recalculate();
            }
        }

        public int AddonChips
        {
            get { return _addonChips; }
            set
            {
                _addonChips = value;
                recalculate();
            }
        }

        public int PlayerEntry
        {
            get { return _playerEntry; }
            set
            {
                _playerEntry = value;
                // The player count feeds both TotalChips and the prize pool, while CurrentPlayers
                // only affects AvgStack.
                recalculate();
                OnPropertyChanged("PlayerEntry");
            }
        }

        public int CurrentPlayers
        {
            get { return _currentPlayers; }
            set
            {
                _currentPlayers = value;
                recalculate();
                OnPropertyChanged("CurrentPlayers");
            }
        }

        public Payouts Payouts
        {
            get { return _payouts; }
            set { _payouts = value; }
        }

        public int TotalChips
        {
            get { return _totalChips; }
            set
            {
                _totalChips = value;
                OnPropertyChanged("TotalChips");
            }
        }

        public double AvgStack
        {
            get { return _avgStack; }
            set
            {
                _avgStack = value;
                OnPropertyChanged("AvgStack");
            }
        }

        public double PrizePool
        {
            get { return _prizePool; }
            set
            {
                _prizePool = value;
                OnPropertyChanged("PrizePool");
            }
        }
        public double DisplayPrizePool
        {
            get { return _displayPrizePool; }
            set
            {
                _displayPrizePool = value;
                OnPropertyChanged("DisplayPrizePool");
            }
        }

        public int RebuysCount
        {
            get { return _rebuysCount; }
            set
            {
                _rebuysCount = value;
                recalculate();
                OnPropertyChanged("RebuysCount");
            }
        }

        public int AddonsCount
        {
            get { return _addonsCount; }
            set
            {
                _addonsCount = value;
                recalculate();
                OnPropertyChanged("AddonsCount");
            }
        }

        public string TimeString
        {
            get
            {
                // Seconds are turned into a DateTime to format them, so an hour or more shows its
                // hours too; a negative _eta makes this constructor throw.
                DateTime time = new DateTime((new TimeSpan(0, 0, _eta)).Ticks);
                return time.ToString(_eta < 3600 ? "mm:ss" : "H:mm:ss");
            }
        }

        public string TotalTime
        {
            get
            {
                DateTime time = new DateTime((new TimeSpan(0, 0, _totalTime)).Ticks);
                // The hour is taken from a DateTime, so totals of a day or more wrap: 90000
                // seconds shows as 01:00:00.
                return time.ToString("HH:mm:ss");
            }
        }

        public string TimeToBreak
        {
            get
            {
                // A negative _timeToBreak makes this DateTime constructor throw.
                DateTime time = new DateTime((new TimeSpan(0, 0, _timeToBreak)).Ticks);
                return time.ToString("HH:mm:ss");
            }
        }

        public string RoundString
        {
            // Reads the round list, not _roundString, so the setter has no effect on what this
            // returns.
            get { return _gameRounds[_roundIndex].RoundString; }
            set
            {
                _roundString = value;
            }
        }

        public string NextRoundString
        {
            get
            {
                try
                {
                    // On the last round the index is past the end; the exception is caught and the
                    // current round's name is shown instead.
                    return _gameRounds[_roundIndex + 1].RoundString;
                }
                catch
                {
                    return _gameRounds[_roundIndex].RoundString;
                }
            }
            set
            {
            }
        }

        public int RoundTime
        {
            get { return _roundTime; }
            set
            {
                _roundTime = value;
                // The remaining time is derived from the elapsed time: a 900-second round set to
                // 300 leaves an _eta of 600.
                _eta = _gameRounds[_roundIndex].Duration - value;
                calculateTimeToBreak();
                OnPropertyChanged("RoundTime");
                OnPropertyChanged("TimeString");
                OnPropertyChanged("TimeToBreak");
            }
        }

        public int RoundDuration
        {
            get { return _gameRounds[_roundIndex].Duration - 1; }
        }

        public bool IsInProgress
        {
            get { return gameTimer.IsEnabled; }
        }
        #endregion

        /// <summary>
        /// Recalculate Average Stack, Total Chips and Prizepool
        /// </summary>
        public void recalculate()
        {
            int totalRebuyChips = 0;
            int totalAddonChips = 0;
            double totalPrize = 0;

            double totalCostRebuy = 0;
            double totalCostAddon = 0;
            // Rebuys and add-ons only count while their switches are on, whatever their counts
            // hold.
            if (_rebuys)
            {
                totalRebuyChips = _rebuysCount * _rebuyChips;
                totalCostRebuy = _rebuysCount * _rebuyCost;
            }
            if (_addon)
            {
                totalAddonChips = _addonsCount * _addonChips;
                totalCostAddon = _addonsCount * _addonCost;
            }
            // TotalChips is set before AvgStack because AvgStack reads the new _totalChips.
            // Example: 10 entries of 1000 chips plus 4 rebuys of 1000 gives 14000, and 7 players
            // left gives an average of 2000.
            TotalChips = _playerEntry * _buyinChips + totalRebuyChips + totalAddonChips;
            // Integer division: 10000 chips over 3 players gives 3333, not 3333.33. With no
            // players left there is no stack to average.
            AvgStack = _currentPlayers == 0 ? 0 : _totalChips/_currentPlayers;
            // With 10 entries at 20 and 4 rebuys at 20 the total is 280; a guarantee of 500 lifts
            // the prize pool to 500.
            totalPrize = _playerEntry * _buyinCost + totalCostAddon + totalCostRebuy;
            if (totalPrize < _guaranteeCost)
                PrizePool = _guaranteeCost;
            else
                PrizePool = totalPrize;
            // Each payout gets its percent of the prize pool, so a 50 percent payout of 500 gets
            // 250. DisplayPrizePool matches the pool only when the percents add up to 100, and it
            // raises a notification on each addition.
            DisplayPrizePool = 0;
            foreach (Payout p in _payouts)
            {

                p.PrizeMoney = _prizePool*p.Percent/100;
                DisplayPrizePool += p.PrizeMoney;
            }
        }

        /// <summary>
        /// If the index doesn't exist after edit then default to last and reload again
        /// </summary>
        public void reloadRound()
        {
            // After an edit that removed rounds the index moves to the last round; an empty list
            // leaves it at -1 and the next line throws.
            if (_roundIndex > _gameRounds.Count - 1)
                _roundIndex = _gameRounds.Count - 1;
            // Remaining time is only clamped when the round got shorter than it; otherwise the
            // countdown is kept. The elapsed time follows, so both add up to the duration.
            if (_eta > GameRounds[_roundIndex].Duration)
            {
                // Example: 400 seconds left and the round cut to 300 gives an _eta of 300 and
                // elapsed 0; a round of 900 with 400 left gives elapsed 500.
                _eta = GameRounds[_roundIndex].Duration;
                _roundTime = 0;
            }
            else
                _roundTime = GameRounds[_roundIndex].Duration - _eta;
            calculateTimeToBreak();
            OnPropertyChanged("RoundDuration");
            OnPropertyChanged("RoundTime");
            OnPropertyChanged("TimeString");
            OnPropertyChanged("RoundString");
            OnPropertyChanged("NextRoundString");
            OnPropertyChanged("TimeToBreak");
        }

        /// <summary>
        /// Goes to the next round, resets the timer to the full duration and calculates the next time to break
        /// </summary>
        public void nextRound()
        {
            // On the last round the index stays, so the final round restarts from its full
            // duration.
            if (_roundIndex + 1 <= _gameRounds.Count - 1)
                _roundIndex++;
            // Elapsed round time is reset, but _totalTime keeps counting across rounds.
            _eta = GameRounds[_roundIndex].Duration;
            _roundTime = 0;
            calculateTimeToBreak();
            OnPropertyChanged("RoundDuration");
            OnPropertyChanged("RoundTime");
            OnPropertyChanged("TimeString");
            OnPropertyChanged("RoundString");
            OnPropertyChanged("NextRoundString");
        }

        /// <summary>
        /// Goes to the previous round, resets the timer to the full duration and calculates the next time to break
        /// </summary>
        public void prevRound()
        {
            // On the first round the index stays, so this only restarts that round.
            if (_roundIndex - 1 >= 0)
                _roundIndex--;
            _eta = GameRounds[_roundIndex].Duration;
            _roundTime = 0;
            calculateTimeToBreak();
            OnPropertyChanged("RoundDuration");
            OnPropertyChanged("RoundTime");
            OnPropertyChanged("TimeString");
            OnPropertyChanged("RoundString");
            OnPropertyChanged("NextRoundString");
        }

        /// <summary>
        /// The timer object that handles the time and alert functions
        /// </summary>
        private void gameTimer_Tick(object sender, EventArgs e)
        {
            // _timeToBreak is counted down here directly rather than recomputed; nextRound
            // recomputes it when the round changes.
            _eta--;
            _totalTime++;
            _roundTime++;
            _timeToBreak--;
            OnPropertyChanged("RoundTime");
            OnPropertyChanged("TotalTime");
            OnPropertyChanged("TimeString");
            OnPropertyChanged("TimeToBreak");
            // When _eta reaches zero the next round is loaded, and the sound notification depends
            // on whether that new round is named "BREAK". These names have no matching property
            // here, so only a listener that checks the name reacts.
            if (_eta == 0)
            {
                nextRound();
                if (RoundString == "BREAK")
                    OnPropertyChanged("BreakPlay");
                else
                    OnPropertyChanged("LongPlay");
                
            }
            
            // This uses the _eta after any round change, so it fires every second while 5 to 1
            // seconds remain, and also right after switching to a round of 5 seconds or less.
            if (_eta <= 5)
                OnPropertyChanged("ShortPlay");
            if (_eta == 60)
                OnPropertyChanged("SixtyPlay");
        }
    }
}
