/*
 * Holds the items of a structure along with its name and file path, and tracks whether it has
 * unsaved changes. Add and Remove raise CollectionChanged first, then set Changed and raise its
 * notification; Name and Changed also raise PropertyChanged on set, while FilePath raises nothing.
 * Because Add and Remove hide the base members, changes made through a Collection<T> reference,
 * Insert, Clear or the indexer raise no events and leave Changed alone. Nothing here sets Changed
 * back to false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace PokeRclock
{
    /// <summary>
    /// A named blind structure: its rounds, and the file it is saved in.
    /// </summary>
    public class Structure<T> : Collection<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        private string _name;
        private string _filePath = "";
        private bool _changed = false;

        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName ?? String.Empty));
        }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }

        public string Name
        {
            get { return _name; }
            set { 
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public bool Changed
        {
            get { return _changed; }
            set { 
                _changed = value;
                OnPropertyChanged("Changed");
            }
        }

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value;  }
        }

        public void Add(T round) 
        {
            base.Add(round);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, round));
            // The field is set and the notification raised by hand, with the same effect as going
            // through the Changed setter.
            _changed = true;
            OnPropertyChanged("Changed");
        }

        /// <summary>
        /// Uses the same order as Add: the collection event first, then Changed. A round that is
        /// not held raises nothing and leaves Changed alone.
        /// </summary>
        public void Remove(T round)
        {
            int index = IndexOf(round);
            if (index < 0) return;
            base.RemoveAt(index);
            // The index found before removal goes with the event, so listeners know which position
            // the item left.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, round, index));
            _changed = true;
            OnPropertyChanged("Changed");
        }

    }
}
