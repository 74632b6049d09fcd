/*
 * Estimates which dozen comes after the current one. It finds every earlier spin whose dozen
 * equals the last spin's dozen and tallies the dozen of the spin right after it. The tallies then
 * become fractions of all counted transitions.
 */
using System.Collections.Generic;
using doze.Models;

namespace doze.Engines
{
    public static class MarkovEngine
    {
        public static Dictionary<int, double> Calculate(List<SpinResult> history)
        {
            var probs = new Dictionary<int, double> { { 1, 0.0 }, { 2, 0.0 }, { 3, 0.0 } };
            // With fewer than three spins, all three values stay zero.
            if (history.Count < 3) return probs;

            int lastDozen = history[history.Count - 1].Dozen;
            int totalTransitions = 0;

            for (int i = 0; i < history.Count - 1; i++)
            {
                if (history[i].Dozen == lastDozen)
                {
                    int next = history[i + 1].Dozen;
                    // A successor with dozen 0 adds to neither a key nor the total.
                    if (next != 0)
                    {
                        probs[next]++;
                        totalTransitions++;
                    }
                }
            }

            if (totalTransitions == 0) return probs;

            // Example: if the last dozen 2 was followed twice by 1 and once by 3, the values
            // become 2/3, 0 and 1/3.
            probs[1] /= totalTransitions;
            probs[2] /= totalTransitions;
            probs[3] /= totalTransitions;

            return probs;
        }
    }
}
