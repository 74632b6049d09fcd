/*
 * Scores each dozen by how far its count in the whole history lies from the one-third expected
 * under a binomial model. Calculate computes the raw z-scores, and Normalize shifts and scales
 * them in place into non-negative shares summing to one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using doze.Models;

namespace doze.Engines
{
    public class ZScoreEngine
    {
        public Dictionary<int, double> Calculate(List<SpinResult> history)
        {
            var scores = new Dictionary<int, double> { { 1, 0.0 }, { 2, 0.0 }, { 3, 0.0 } };
            // Below six spins, all scores stay zero.
            if (history.Count < 6) return scores;

            double expected = history.Count / 3.0;
            // This is the binomial standard deviation sqrt(n·p·(1−p)) with p = 1/3.
            double stdDev = Math.Sqrt(history.Count * (1.0 / 3.0) * (2.0 / 3.0));

            int c1 = history.Count(x => x.Dozen == 1);
            int c2 = history.Count(x => x.Dozen == 2);
            int c3 = history.Count(x => x.Dozen == 3);

            scores[1] = (c1 - expected) / stdDev;
            scores[2] = (c2 - expected) / stdDev;
            scores[3] = (c3 - expected) / stdDev;

            return Normalize(scores);
        }

        private Dictionary<int, double> Normalize(Dictionary<int, double> values)
        {
            var min = values.Values.Min();
            // Shifting by the minimum makes the lowest dozen zero; for example, 1, 0, −1 becomes
            // 2, 1, 0 and then 2/3, 1/3, 0.
            if (min < 0)
            {
                values[1] += Math.Abs(min);
                values[2] += Math.Abs(min);
                values[3] += Math.Abs(min);
            }
            var total = values.Values.Sum();
            // The total is zero exactly when the three counts are equal.
            if (total == 0) return values;
            values[1] /= total; values[2] /= total; values[3] /= total;
            return values;
        }
    }
}
