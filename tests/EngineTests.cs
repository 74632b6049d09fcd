/*
 * Pins each engine's scores on small histories whose last item is the latest spin. AssertScores
 * compares all three dozens to six decimal places.
 */
using System.Collections.Generic;
using System.Linq;
using doze.Engines;
using doze.Models;
using Xunit;

namespace doze.Tests
{
    public class EngineTests
    {
        private static List<SpinResult> History(params int[] dozens)
        {
            return dozens.Select(d => new SpinResult { Dozen = d }).ToList();
        }

        private static void AssertScores(Dictionary<int, double> scores, double d1, double d2, double d3)
        {
            Assert.Equal(d1, scores[1], 6);
            Assert.Equal(d2, scores[2], 6);
            Assert.Equal(d3, scores[3], 6);
        }

        [Fact]
        public void MarkovCountsWhatFollowedTheLastDozen()
        {
            // The last spin is 2, and earlier 2s were followed by 3, 3 and 1, which gives 1/3, 0
            // and 2/3.
            AssertScores(MarkovEngine.Calculate(History(2, 3, 2, 3, 2, 1, 2)), 1.0 / 3, 0, 2.0 / 3);
        }

        [Fact]
        public void MomentumWeighsRecentSpinsOverTheWindow()
        {
            AssertScores(MomentumEngine.Calculate(History(3, 1, 2), 2), 1.0 / 3, 2.0 / 3, 0);
            // Weights rise with recency. With a window of 2, the spins 1 and 2 get weights 1 and 2
            // out of 3, and the full window over 1, 2, 3 gives 1/6, 2/6 and 3/6.
            AssertScores(MomentumEngine.Calculate(History(1, 2, 3)), 1.0 / 6, 1.0 / 3, 0.5);
        }

        [Fact]
        public void CurrentStreakCountIsTheLastRunLength()
        {
            Assert.Equal(3, new StreakEngine().GetCurrentStreakCount(History(1, 2, 2, 2)));
        }

        [Fact]
        public void StreakScoreIsRunOverSixCappedAtOne()
        {
            AssertScores(new StreakEngine().Calculate(History(1, 2, 2, 2)), 0, 0.5, 0);
            // A run of 3 gives 3/6; a run of 7 would give 7/6 but is capped at 1.
            AssertScores(new StreakEngine().Calculate(History(3, 3, 3, 3, 3, 3, 3)), 0, 0, 1.0);
        }

        [Fact]
        public void VolatilityIsTheShareOfChanges()
        {
            // Three of the four transitions change dozen, so the result is 75 on a percent scale.
            Assert.Equal(75.0, new VolatilityEngine().Calculate(History(1, 1, 2, 3, 1)), 6);
        }

        [Fact]
        public void ZScoreNormalisesWithTheMostUnderDrawnAtZero()
        {
            // Counts of 3, 2 and 1 map to 2/3, 1/3 and 0.
            AssertScores(new ZScoreEngine().Calculate(History(1, 1, 1, 2, 2, 3)), 2.0 / 3, 1.0 / 3, 0);
        }

        [Fact]
        public void ShortHistoriesGiveZeros()
        {
            // Two spins, five spins and one spin fall below what these engines need, so they score
            // nothing.
            AssertScores(MarkovEngine.Calculate(History(1, 1)), 0, 0, 0);
            AssertScores(new ZScoreEngine().Calculate(History(1, 1, 1, 2, 2)), 0, 0, 0);
            AssertScores(new StreakEngine().Calculate(History(1)), 0, 0, 0);
            Assert.Equal(0.0, new VolatilityEngine().Calculate(History(1)));
        }

        [Fact]
        public void ZeroPocketIsNeverCounted()
        {
            // Only one earlier 1 is followed by a nonzero dozen, so dozen 2 gets all of the
            // weight.
            AssertScores(MarkovEngine.Calculate(History(1, 0, 1, 2, 1)), 0, 1.0, 0);
            AssertScores(MomentumEngine.Calculate(History(0, 0, 1)), 1.0, 0, 0);
            AssertScores(new StreakEngine().Calculate(History(0, 0, 0)), 0, 0, 0);
        }
    }
}
