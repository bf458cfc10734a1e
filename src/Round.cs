/*
 * Holds one level of a blind structure: small and big blind, an ante kept as text, and the level's
 * duration and break duration. Each setter raises PropertyChanged for its own name. BlindString
 * builds display text from the fields, showing blinds of 1000 or more in thousands with a k
 * suffix.
 */
using System;
using System.ComponentModel;
 

namespace PokeRclock
{
    public class Round : INotifyPropertyChanged, IEditableObject
    {
        private int _smallBlind;
        private int _bigBlind;
        private string _ante;
        private int _duration;
        private int _breakDuration;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            // A null name becomes an empty string, which WPF bindings take as every property
            // having changed.
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName ?? String.Empty));
        }

        public Round(int smallBlind, int bigBlind, string ante, int duration, int breakDuration)
        {
            _smallBlind = smallBlind;
            _bigBlind = bigBlind;
            _duration = duration;
            _breakDuration = breakDuration;
            _ante = ante;
        }

        /// <summary>
        /// The ante stays null here, so BlindString shows no ante line until one is set.
        /// </summary>
        public Round()
        {
            _smallBlind = 0;
            _bigBlind = 0;
            _duration = 0;
            _breakDuration = 0;
        }

        public int SmallBlind
        {
            get { return _smallBlind; }
            set { 
                _smallBlind = value;
                OnPropertyChanged("SmallBlind");
                // Only a big blind still at 0 is derived: setting small blind 50 on a new Round
                // gives big blind 100, but later setting it to 75 keeps 100.
                if (_bigBlind == 0){
                    _bigBlind = 2 * _smallBlind;
                    OnPropertyChanged("BigBlind");
                }
            }
        }

        public int BigBlind
        {
            get { return _bigBlind; }
            set { 
                _bigBlind = value;
                OnPropertyChanged("BigBlind");
            }
        }

        public string Ante
        {
            get { return _ante; }
            set { 
                _ante = value;
                OnPropertyChanged("Ante"); 
            }
        }
            
        

        public int Duration
        {
            get { return _duration; }
            set { 
                _duration = value;
                OnPropertyChanged("Duration");
            }
        }


        public int BreakDuration
        {
            get { return _breakDuration; }
            set { 
                _breakDuration = value;
                OnPropertyChanged("BreakDuration");
            }
        }

        public string BlindString
        {
            get
            {
                string blindString = "";
                if (!String.IsNullOrEmpty(_ante))
                    blindString = String.Concat("Ante ", _ante, "\n");
                // With ante "25" and blinds 500 and 1000 the result is "Ante 25", a line break,
                // then "500/1k"; a null or empty ante adds no line.
                blindString = String.Concat(blindString, ConvertBlinds(_smallBlind), "/", ConvertBlinds(_bigBlind));
                return blindString;
            }
        }

        private string ConvertBlinds(int blind)
        {
            string convertedBlind = "";
            if (blind >= 1000)
            {
                // Dividing by 1000f keeps fractions, so 1500 shows as 1.5k and 2000 as 2k; the
                // float is formatted with the current culture.
                convertedBlind = String.Concat(blind / 1000f, "k");
            }
            else
            {
                convertedBlind = blind.ToString();
            }

            return convertedBlind;
        }

        public void BeginEdit()
        {
        }

        public void CancelEdit()
        {
        }

        public void EndEdit()
        {
        }
    }
}
