/*
 * Turns three dozen scores plus entropy, volatility, consensus, streak length and z-score into a
 * PredictionResult. It picks the top-scoring dozen and copies the inputs into the result. An entry
 * needs at least one of three threshold rules to match and none of three risk filters to fire. The
 * strength label then depends only on the top score.
 */
using System;
using System.Linq;
using doze.Models;
using doze.Enums;

namespace doze.Engines
{
    public static class SignalEngine
    {
        public static PredictionResult Generate(
            double d1, double d2, double d3, 
            double entropy, double volatility,
            int consensus,
            int currentStreak,
            double zscore)
        {
            var result = new PredictionResult();
            
            double maxScore = Math.Max(d1, Math.Max(d2, d3));
            // secondScore is the runner-up, so delta is the best score's lead over it; for
            // example, scores 50, 44 and 30 give delta 6.
            double secondScore = new[] { d1, d2, d3 }.OrderByDescending(x => x).Skip(1).First();
            double delta = maxScore - secondScore;

            // Filtros de Risco
            bool marketChaotic = (volatility > 98 && entropy > 1.55) || (entropy > 1.58 && consensus < 2);
            bool tooConfused = delta < 3.0 && entropy > 1.50;
            bool penaltyStreak = currentStreak > 12;

            // Direção
            int selectedDozen = 1;
            // A later check overrides an earlier one, and the 0.0001 tolerance counts near-equal
            // scores as ties, so ties go to the higher dozen number; for example, 40, 40, 30
            // selects dozen 2.
            if (d2 > maxScore - 0.0001) selectedDozen = 2;
            if (d3 > maxScore - 0.0001) selectedDozen = 3;

            result.SuggestedDozen = selectedDozen;
            // Confidence is the raw top score, not a fraction.
            result.Confidence = maxScore;
            result.ScoreD1 = d1;
            result.ScoreD2 = d2;
            result.ScoreD3 = d3;
            result.Entropy = entropy;
            result.Volatility = volatility;
            result.ZScore = zscore;

            // Regras de Entrada
            bool extremaMatch = maxScore >= 42.0 && entropy <= 1.56 && volatility >= 25.0;
            bool forteMatch = maxScore >= 52.0 && delta >= 8.0 && entropy <= 1.45 && consensus >= 2;
            bool moderadaMatch = maxScore >= 36.0 && delta >= 5.0 && entropy <= 1.58 && volatility >= 15 && consensus >= 2;

            // Example: maxScore 55, delta 6, entropy 1.40, volatility 20 and consensus 2 meet only
            // the moderate rule, since delta is below 8. This gives an entry if the streak is 12
            // or less.
            bool hasEntry = (extremaMatch || forteMatch || moderadaMatch) && !tooConfused && !marketChaotic && !penaltyStreak;

            result.HasEntry = hasEntry;
            if (hasEntry)
            {
                result.Signal = $"APOSTAR DÚZIA {selectedDozen}";
                // These bands are separate from the entry rules, so an entry accepted with
                // maxScore from 36 up to 50 is labelled FRACA.
                if (maxScore >= 75) result.Strength = SignalStrength.EXTREMA.ToString();
                else if (maxScore >= 60) result.Strength = SignalStrength.FORTE.ToString();
                else if (maxScore >= 50) result.Strength = SignalStrength.MODERADA.ToString();
                else result.Strength = SignalStrength.FRACA.ToString();
            }
            else
            {
                // SuggestedDozen and the scores are still filled in when there is no entry.
                result.Signal = "SEM ENTRADA";
                result.Strength = SignalStrength.NENHUMA.ToString();
            }

            return result;
        }
    }
}
