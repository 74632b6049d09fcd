/*
 * Holds one spin's dozen; the engines never count 0.
 */
namespace doze.Models
{
    public class SpinResult
    {
        public int Dozen { get; set; }
    }
}
