/*
 * Exposes a stat's base value and final value as read-only floats.
 */
namespace ElroRia.Hellraiser.Actors.Common.VOs
{
    public interface IStat
    {
        float BaseValue { get; }
        float FinalValue { get; }
    }
}
