/*
 * Picks a warning behaviour: AbsoluteSilence, or WarnOverXms.
 */
using LorviRix.Base.Attributes;

namespace LorviRix.Contract.Attributes
{
    public enum WarnBehaviorOptions
    {
        AbsoluteSilence,
        WarnOverXms
    }
}
