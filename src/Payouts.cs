/*
 * Keeps an ordered list of payouts whose Position values count from 1 in list order, notifies
 * listeners of adds and removals, and sums percentages and prize money over all entries.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace PokeRclock
{
    public class Payouts: Collection<Payout>, INotifyCollectionChanged
    {
        private int _total;

        public new void Add(Payout payout)
        {
            base.Add(payout);
            // Position is set after the base add, so Count already includes the new payout: the
            // third payout added gets Position 3.
            payout.Position = Count;
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, payout));
        }

        public new void RemoveAt(int index) 
        { 
            base.RemoveAt(index);
            // Only entries after the removed index shift; removing index 1 from four payouts
            // renumbers the old third and fourth to 2 and 3.
            for (int i = index; i < Count; i++) this[i].Position = i + 1;
            // Reset makes listeners rebuild from the whole list, with the renumbered positions.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);

        }

        /// <summary>
        /// An empty list gives 0; the sum restarts from zero on each call.
        /// </summary>
        public int totalPercent()
        {
            _total = 0;
            foreach(Payout p in this)
            {
                _total += p.Percent;
            }

            return _total;
        }

        public double totalPrizePool()
        {
            double total = 0.0;
            foreach(Payout p in this)
            {
                total += p.PrizeMoney;
            }

            return total;
        }

    }
}
