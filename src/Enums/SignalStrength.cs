/*
 * Five signal strength levels, ordered from no entry to extreme.
 */
namespace doze.Enums
{
    public enum SignalStrength
    {
        NENHUMA,
        FRACA,
        MODERADA,
        FORTE,
        EXTREMA
    }
}
