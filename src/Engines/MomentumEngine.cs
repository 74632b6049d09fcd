/*
 * Scores each dozen by a linearly weighted count over the last window spins, so later spins weigh
 * more. The scores are then scaled so they sum to one.
 */
using System.Collections.Generic;
using System.Linq;
using doze.Models;

namespace doze.Engines
{
    public static class MomentumEngine
    {
        public static Dictionary<int, double> Calculate(List<SpinResult> history, int window = 12)
        {
            var probs = new Dictionary<int, double> { { 1, 0.0 }, { 2, 0.0 }, { 3, 0.0 } };
            if (history.Count == 0) return probs;

            // When there are fewer spins than window, TakeLast returns all of them.
            var recent = history.TakeLast(window).ToList();
            int n = recent.Count;
            if (n == 0) return probs;

            // Example: with n = 4, the weights from oldest to newest are 0.25, 0.5, 0.75 and 1.0.
            for (int i = 0; i < n; i++)
            {
                double weight = (double)(i + 1) / n; // Mais peso para os mais recentes
                var d = recent[i].Dozen;
                if (d != 0) probs[d] += weight;
            }

            double totalWeight = probs.Values.Sum();
            // The total is zero only when every recent spin is dozen 0.
            if (totalWeight == 0) return probs;

            probs[1] /= totalWeight;
            probs[2] /= totalWeight;
            probs[3] /= totalWeight;

            return probs;
        }
    }
}
