/*
 * Checks the model types on their own: Round's blind text and big blind, the change flag and
 * removal events of Structure and Structures, and the numbering and percent total of Payouts.
 */
using System.Collections.Specialized;
using Xunit;

namespace PokeRclock.Tests
{
    public class ModelTests
    {
        [Fact]
        public void RoundShowsAnteAndBlindsInThousands()
        {
            // 1000 is written as 1k, and a non-empty ante adds its own line before the blinds; an
            // empty ante adds none.
            Assert.Equal("Ante 25\n500/1k", new Round(500, 1000, "25", 20, 0).BlindString);
            Assert.Equal("100/200", new Round(100, 200, "", 20, 0).BlindString);

            Round round = new Round();
            round.SmallBlind = 50;
            Assert.Equal(100, round.BigBlind);
            // A small blind of 50 gives a big blind of 100, and raising it to 75 leaves that 100
            // in place.
            round.SmallBlind = 75;
            Assert.Equal(100, round.BigBlind);
        }

        [Fact]
        public void StructureAddAndRemoveMarkItChanged()
        {
            Structure<Round> structure = new Structure<Round>();
            Round round = new Round(100, 200, "", 20, 0);
            structure.Add(round);
            Assert.True(structure.Changed);

            structure.Add(new Round(200, 400, "", 20, 0));
            structure.Changed = false;
            int removedAt = -1;
            // OldStartingIndex gives where the removed round was, which is 0 here.
            structure.CollectionChanged += (s, e) => removedAt = e.OldStartingIndex;
            structure.Remove(round);
            Assert.True(structure.Changed);
            Assert.Equal(0, removedAt);
            Assert.Single(structure);

            // A round that is not there removes nothing: no event, and nothing to save.
            structure.Changed = false;
            removedAt = -1;
            structure.Remove(round);
            Assert.False(structure.Changed);
            Assert.Equal(-1, removedAt);

            Structures<Structure<Round>> structures = new Structures<Structure<Round>>();
            structures.Add(new Structure<Round>());
            structures.Add(structure);
            NotifyCollectionChangedEventArgs removed = null;
            structures.CollectionChanged += (s, e) => removed = e;
            // A new empty structure matches neither entry, not even the empty one, so nothing is
            // removed and no event is raised.
            structures.Remove(new Structure<Round>());
            Assert.Null(removed);
            structures.Remove(structure);
            Assert.Equal(1, removed.OldStartingIndex);
        }

        [Fact]
        public void PayoutsAreNumberedFromOneAndSumTheirPercent()
        {
            Payouts payouts = new Payouts();
            payouts.Add(new Payout(50));
            payouts.Add(new Payout(30));
            payouts.Add(new Payout(20));
            Assert.Equal(3, payouts[2].Position);
            // 50 + 30 + 20 = 100; dropping the 20 leaves 80.
            Assert.Equal(100, payouts.totalPercent());

            payouts.RemoveAt(2);
            Assert.Equal(80, payouts.totalPercent());

            // The places left after removing the first are renumbered, and a new one follows them.
            payouts.RemoveAt(0);
            payouts.Add(new Payout(20));
            Assert.Equal(1, payouts[0].Position);
            Assert.Equal(2, payouts[1].Position);
        }
    }
}
