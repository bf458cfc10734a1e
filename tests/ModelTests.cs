using Xunit;

namespace PokeRclock.Tests
{
    public class ModelTests
    {
        [Fact]
        public void RoundShowsAnteAndBlindsInThousands()
        {
            Assert.Equal("Ante 25\n500/1k", new Round(500, 1000, "25", 20, 0).BlindString);
            Assert.Equal("100/200", new Round(100, 200, "", 20, 0).BlindString);

            Round round = new Round();
            round.SmallBlind = 50;
            Assert.Equal(100, round.BigBlind);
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

            structure.Changed = false;
            structure.Remove(round);
            Assert.True(structure.Changed);
            Assert.Empty(structure);
        }

        [Fact]
        public void PayoutsAreNumberedFromOneAndSumTheirPercent()
        {
            Payouts payouts = new Payouts();
            payouts.Add(new Payout(50));
            payouts.Add(new Payout(30));
            payouts.Add(new Payout(20));
            Assert.Equal(3, payouts[2].Position);
            Assert.Equal(100, payouts.totalPercent());

            payouts.RemoveAt(2);
            Assert.Equal(80, payouts.totalPercent());
        }
    }
}
