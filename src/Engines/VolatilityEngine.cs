/*
 * Returns the percentage of adjacent spin pairs whose dozens differ, from 0 to 100; for example, 5
 * spins with 2 changes give 50.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using doze.Models;

namespace doze.Engines
{
    public class VolatilityEngine
    {
        public double Calculate(List<SpinResult> history)
        {
            // Fewer than two spins form no pairs.
            if (history.Count < 2) return 0.0;
            int transitions = 0;
            for (int i = 1; i < history.Count; i++) if (history[i].Dozen != history[i-1].Dozen) transitions++;
            return ((double)transitions / (history.Count - 1)) * 100.0;
        }
    }
}
