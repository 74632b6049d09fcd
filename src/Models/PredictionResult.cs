/*
 * Carries the verdict of SignalEngine.Generate; the tests expect Signal "SEM ENTRADA" and Strength
 * "NENHUMA" when HasEntry is false.
 */
namespace doze.Models
{
    public class PredictionResult
    {
        public int SuggestedDozen { get; set; }
        public double Confidence { get; set; }
        public double ScoreD1 { get; set; }
        public double ScoreD2 { get; set; }
        public double ScoreD3 { get; set; }
        public double Entropy { get; set; }
        public double Volatility { get; set; }
        public double ZScore { get; set; }
        public bool HasEntry { get; set; }
        public string Signal { get; set; }
        public string Strength { get; set; }
    }
}
