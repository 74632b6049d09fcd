/*
 * Measures the run of consecutive spins at the end of the history that share the last spin's
 * dozen. GetCurrentStreakCount returns that run length. Calculate turns the same run into a score
 * for the last dozen alone and leaves the other two at zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using doze.Models;

namespace doze.Engines
{
    public class StreakEngine
    {
        public int GetCurrentStreakCount(List<SpinResult> history)
        {
            // Any non-empty history gives at least 1, because the last spin counts itself.
            if (history.Count == 0) return 0;
            int lastDozen = history[history.Count - 1].Dozen;
            int count = 1;
            for (int i = history.Count - 2; i >= 0; i--)
            {
                if (history[i].Dozen != lastDozen) break;
                count++;
            }
            return count;
        }

        public Dictionary<int, double> Calculate(List<SpinResult> history)
        {
            var scores = new Dictionary<int, double> { { 1, 0.0 }, { 2, 0.0 }, { 3, 0.0 } };
            // Unlike GetCurrentStreakCount, a single spin gives all zeros here.
            if (history.Count < 2) return scores;

            int lastDozen = history[history.Count - 1].Dozen;
            int streak = 1;
            for (int i = history.Count - 2; i >= 0; i--)
            {
                if (history[i].Dozen != lastDozen) break;
                streak++;
            }

            // The score rises by one sixth per spin and caps at 1.0 from six spins on; for
            // example, a run of 3 gives 0.5. A run of dozen 0 leaves all scores at zero.
            if (lastDozen != 0) scores[lastDozen] = Math.Min(streak / 6.0, 1.0);
            return scores;
        }
    }
}
