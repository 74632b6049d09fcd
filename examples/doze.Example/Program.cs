/*
 * Parses the arguments as a spin history, oldest first, and scores dozens 1 to 3 with four
 * engines. It averages their maps and passes the averages, their entropy, the volatility, a
 * consensus count, the current streak and the ZScore of the leader to SignalEngine.Generate, then
 * prints the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using doze.Engines;
using doze.Models;

namespace doze.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // int.Parse throws on any argument that is not an integer.
            var history = args.Select(a => new SpinResult { Dozen = int.Parse(a) }).ToList();

            var markov = MarkovEngine.Calculate(history);
            var momentum = MomentumEngine.Calculate(history);
            var streakEngine = new StreakEngine();
            var streak = streakEngine.Calculate(history);
            int currentStreak = streakEngine.GetCurrentStreakCount(history);
            double volatility = new VolatilityEngine().Calculate(history);
            var zscore = new ZScoreEngine().Calculate(history);

            Console.WriteLine($"Markov:   {Format(markov)}");
            Console.WriteLine($"Momentum: {Format(momentum)}");
            Console.WriteLine($"Streak:   {Format(streak)}");
            Console.WriteLine($"Current streak: {currentStreak}");
            Console.WriteLine($"Volatility: {volatility:F2}");
            Console.WriteLine($"ZScore:   {Format(zscore)}");

            var engines = new[] { markov, momentum, streak, zscore };
            var mean = new Dictionary<int, double>();
            // Engine scores run from 0 to 1, so each mean is a percentage: 0.5, 0.25, 0 and 0.25
            // for dozen 1 give 25.
            for (int dozen = 1; dozen <= 3; dozen++) mean[dozen] = engines.Average(e => e[dozen]) * 100.0;

            double total = mean.Values.Sum();
            double entropy = 0.0;
            if (total > 0)
            {
                // Gives the Shannon entropy in bits of the normalised means; 50, 25 and 25 give
                // 1.5. Zero shares are skipped because 0 times Log2(0) is NaN.
                foreach (double p in mean.Values.Select(v => v / total).Where(p => p > 0)) entropy -= p * Math.Log2(p);
            }

            int best = TopDozen(mean);
            // Counts how many of the four engines lead with the averaged leader, from 0 to 4.
            int consensus = engines.Count(e => TopDozen(e) == best);

            PredictionResult result = SignalEngine.Generate(
                mean[1], mean[2], mean[3], entropy, volatility, consensus, currentStreak, zscore[best]);

            Console.WriteLine($"Signal: {result.Signal}");
            Console.WriteLine($"Strength: {result.Strength}");
            Console.WriteLine($"SuggestedDozen: {result.SuggestedDozen}");
            Console.WriteLine($"Confidence: {result.Confidence:F2}");
            Console.WriteLine($"HasEntry: {result.HasEntry}");
        }

        /// <summary>
        /// Uses &gt;= so a tie goes to the higher dozen: 0.4, 0.4 and 0.2 give 2, and an all-zero
        /// map gives 3.
        /// </summary>
        private static int TopDozen(Dictionary<int, double> scores)
        {
            int top = 1;
            for (int dozen = 2; dozen <= 3; dozen++) if (scores[dozen] >= scores[top]) top = dozen;
            return top;
        }

        private static string Format(Dictionary<int, double> scores)
        {
            return $"1={scores[1]:F4} 2={scores[2]:F4} 3={scores[3]:F4}";
        }
    }
}
