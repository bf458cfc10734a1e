/*
 * Keeps a list of structures and reports each add and removal to CollectionChanged listeners;
 * unlike Structure it keeps no name, file path or change flag.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Controls;

namespace PokeRclock
{
    /// <summary>
    /// Add and Remove hide the base members, so only calls made on this type raise
    /// CollectionChanged.
    /// </summary>
    class Structures<T>: Collection<T>, INotifyCollectionChanged
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }

        public void Add(T structure)
        {
            base.Add(structure);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, structure));
        }

        public void Remove (T structure)
        {
            int index = IndexOf(structure);
            // An item not in the list is ignored and raises no event; when equal items repeat,
            // only the first is removed.
            if (index < 0) return;
            base.RemoveAt(index);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, structure, index));
        }

    }
}
