using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Controls;

namespace PokeRclock
{
    /// <summary>
    /// Structure is a type parameter that hides the Structure class. Add and Remove hide the base
    /// members, so only calls made on this type raise CollectionChanged.
    /// </summary>
    class Structures<Structure>: Collection<Structure>, INotifyCollectionChanged
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }

        public void Add(Structure structure)
        {
            base.Add(structure);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, structure));
        }

        public void Remove (Structure structure)
        {
            int index = IndexOf(structure);
            if (index < 0) return;
            base.RemoveAt(index);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, structure, index));
        }

    }
}
