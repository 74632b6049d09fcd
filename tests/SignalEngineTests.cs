/*
 * Drives SignalEngine.Generate, whose arguments are the three dozen scores, entropy, volatility,
 * consensus, current streak and ZScore.
 */
using doze.Engines;
using doze.Models;
using Xunit;

namespace doze.Tests
{
    public class SignalEngineTests
    {
        [Fact]
        public void ClearLeaderGivesAnEntry()
        {
            // Scores of 80 against 10 and 10 with low entropy give an entry on dozen 2 at the top
            // strength.
            PredictionResult result = SignalEngine.Generate(10, 80, 10, 1.0, 50, 3, 1, 0.5);
            Assert.True(result.HasEntry);
            Assert.Equal(2, result.SuggestedDozen);
            Assert.Equal("APOSTAR DÚZIA 2", result.Signal);
            Assert.Equal("EXTREMA", result.Strength);
        }

        [Fact]
        public void EvenScoresGiveNoEntry()
        {
            // Near-even scores with entropy close to the three-way maximum give no entry.
            PredictionResult result = SignalEngine.Generate(34, 33, 33, 1.58, 60, 1, 1, 0);
            Assert.False(result.HasEntry);
            Assert.Equal("SEM ENTRADA", result.Signal);
            Assert.Equal("NENHUMA", result.Strength);
        }

        [Theory]
        [InlineData(80, 10, 1.56, 99, 1)]
        [InlineData(45, 43, 1.52, 50, 1)]
        [InlineData(80, 10, 1.0, 50, 13)]
        public void RiskFiltersVetoAMatchedRule(double d1, double d2, double entropy, double volatility, int streak)
        {
            // Each row scores dozen 1 or 2 high but also has extreme volatility, high entropy on a
            // near-tie, or a streak of 13, and each is expected to give no entry.
            PredictionResult result = SignalEngine.Generate(d1, d2, 10, entropy, volatility, 3, streak, 0);
            Assert.False(result.HasEntry);
            Assert.Equal("SEM ENTRADA", result.Signal);
        }

        [Theory]
        [InlineData(75, "EXTREMA")]
        [InlineData(60, "FORTE")]
        [InlineData(50, "MODERADA")]
        [InlineData(45, "FRACA")]
        public void StrengthFollowsTheTopScore(double top, string strength)
        {
            // The other two scores stay at 10, so only the leader's value sets the strength band.
            PredictionResult result = SignalEngine.Generate(top, 10, 10, 1.0, 50, 3, 1, 0);
            Assert.True(result.HasEntry);
            Assert.Equal(strength, result.Strength);
        }

        [Fact]
        public void TiesPickTheHigherDozen()
        {
            Assert.Equal(2, SignalEngine.Generate(50, 50, 10, 1.0, 50, 3, 1, 0).SuggestedDozen);
            // A two-way or three-way tie goes to the highest tied dozen.
            Assert.Equal(3, SignalEngine.Generate(50, 50, 50, 1.0, 50, 3, 1, 0).SuggestedDozen);
        }
    }
}
