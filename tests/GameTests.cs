/*
 * Tests Game through its public members: the running clock with its alerts, round navigation and
 * reloading after an edit, and the prize pool sums.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using Xunit;

namespace PokeRclock.Tests
{
    public class GameTests
    {
        private static Game gameWith(params GameRound[] rounds)
        {
            Game game = new Game();
            game.GameRounds.AddRange(rounds);
            game.init();
            return game;
        }

        private static GameRound round(int duration, string roundString)
        {
            return new GameRound { Duration = duration, RoundString = roundString };
        }

        [Fact]
        public void ClockAdvancesThroughBreakAndRaisesAlerts()
        {
            // Two seconds of play plus one of break reach the 61-second round after three seconds.
            // One second later 60 seconds remain, which is when SixtyPlay is expected, giving a
            // total of 00:00:04.
            Game game = gameWith(round(2, "100/200"), round(1, "BREAK"), round(61, "200/400"));
            Assert.Equal("00:00:02", game.TimeToBreak);

            List<string> raised = new List<string>();
            DispatcherFrame frame = new DispatcherFrame();
            game.PropertyChanged += (s, e) =>
            {
                raised.Add(e.PropertyName);
                if (e.PropertyName == "SixtyPlay")
                    frame.Continue = false;
            };
            // If SixtyPlay never comes, the timeout ends the wait after 15 seconds, so a stuck
            // clock fails the asserts instead of hanging.
            DispatcherTimer timeout = new DispatcherTimer { Interval = TimeSpan.FromSeconds(15) };
            timeout.Tick += (s, e) => frame.Continue = false;
            timeout.Start();
            game.start();
            // PushFrame runs this thread's dispatcher until a handler clears Continue, so timer
            // ticks are handled while the test waits.
            Dispatcher.PushFrame(frame);
            game.stop();
            timeout.Stop();

            Assert.Equal("200/400", game.RoundString);
            Assert.Equal("01:00", game.TimeString);
            Assert.Equal("00:00:04", game.TotalTime);
            Assert.Equal("00:01:00", game.TimeToBreak);
            Assert.Contains("ShortPlay", raised);
            int breakPlay = raised.IndexOf("BreakPlay");
            Assert.True(breakPlay >= 0 && breakPlay < raised.IndexOf("LongPlay"));
            Assert.Single(raised, "LongPlay");
        }

        [Fact]
        public void LevelNavigationAndSliderKeepWithinTheRounds()
        {
            Game game = gameWith(round(600, "100/200"), round(300, "BREAK"), round(900, "200/400"));

            // The slider at 120 s leaves 600 - 120 = 480 s, shown as 08:00, and the break is that
            // far off.
            game.RoundTime = 120;
            Assert.Equal("08:00", game.TimeString);
            Assert.Equal("00:08:00", game.TimeToBreak);

            game.prevRound();
            Assert.Equal("100/200", game.RoundString);
            Assert.Equal("10:00", game.TimeString);

            game.nextRound();
            // Three steps from the first round overrun the last, which stays current and is also
            // reported as next.
            game.nextRound();
            game.nextRound();
            Assert.Equal("200/400", game.RoundString);
            Assert.Equal("200/400", game.NextRoundString);
            Assert.Equal("15:00", game.TimeString);

            // Continue after an edit that dropped the current round moves to the new last one.
            game.GameRounds.RemoveAt(2);
            game.reloadRound();
            Assert.Equal("BREAK", game.RoundString);
            Assert.Equal("05:00", game.TimeString);
            Assert.Equal(299, game.RoundDuration);
        }

        [Fact]
        public void PrizePoolCountsRebuysAndAddonsOnlyWhenOnWithGuaranteeAsFloor()
        {
            Game game = new Game();
            game.Payouts.Add(new Payout(60));
            game.Payouts.Add(new Payout(30));
            game.BuyinCost = 10;
            game.BuyinChips = 1000;
            game.PlayerEntry = 10;
            game.CurrentPlayers = 7;
            game.GuaranteeCost = 500;
            // Ten entries at 10 give 100, under the 500 guarantee, so 500 is used. The first place
            // takes 60% = 300, and the display total is the 90% both places share.
            Assert.Equal(500, game.PrizePool);
            Assert.Equal(300, game.Payouts[0].PrizeMoney);
            Assert.Equal(450, game.DisplayPrizePool);

            game.GuaranteeCost = 50;
            game.RebuyCost = 20;
            game.RebuyChips = 500;
            game.RebuysCount = 2;
            game.AddonCost = 5;
            game.AddonChips = 2000;
            game.AddonsCount = 4;
            // Rebuys and add-ons are counted but ignored while their flags are off, so the pool is
            // still 100 and the chips are 10 × 1000.
            Assert.Equal(100, game.PrizePool);
            Assert.Equal(10000, game.TotalChips);

            game.Rebuys = true;
            game.Addon = true;
            game.RebuyCost = 25;
            // With both on: 100 + 2 × 25 + 4 × 5 = 170, and 10000 + 2 × 500 + 4 × 2000 = 19000
            // chips. 19000 / 7 players gives 2714, and 30% of 170 is 51.
            Assert.Equal(170, game.PrizePool);
            Assert.Equal(19000, game.TotalChips);
            Assert.Equal(2714, game.AvgStack);
            Assert.Equal(51, game.Payouts[1].PrizeMoney);
        }
    }
}
