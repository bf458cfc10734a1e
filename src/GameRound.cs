/*
 * A plain holder for a duration and a round string; its properties read and write the fields
 * directly and raise no events.
 */
namespace PokeRclock
{
    public class GameRound
    {
        private int _duration = 0;
        private string _roundString = null;

        public int Duration { get => _duration; set => _duration = value; }
        public string RoundString { get => _roundString; set => _roundString = value; }
    }
}
