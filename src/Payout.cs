/*
 * Describes one paid place in a payout table: its position, percentage share, points and prize
 * money. Only Percent and PrizeMoney raise PropertyChanged, so bound views refresh for those but
 * not when Position or Points are set. The IEditableObject methods are empty, so grid edits apply
 * at once and CancelEdit restores nothing.
 */
using System.ComponentModel;

namespace PokeRclock
{
    public class Payout: INotifyPropertyChanged, IEditableObject
    {
        private int _position = 0;
        private int _percent = 0;
        private int _points = 0;
        private double _prizeMoney = 0;

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        /// <summary>
        /// The field is set directly, so the starting percent raises no PropertyChanged.
        /// </summary>
        public Payout(int percent)
        {
            _percent = percent;
        }

        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public int Percent
        {
            get { return _percent; }
            set { 
                _percent = value;
                NotifyPropertyChanged("Percent");
            }
        }
        public int Points
        {
            get { return _points; }
            set { _points = value; }
        }

        public double PrizeMoney
        {
            get => _prizeMoney;
            set { 
                _prizeMoney = value;
                NotifyPropertyChanged("PrizeMoney");
            }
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
