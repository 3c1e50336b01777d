/*
 * Numbered connection and alarm conditions of an object, from Disable at 0 to Warning at 9.
 */
namespace Telvanor.StreletzIntegral.Api.Types
{
    using static Telvanor.StreletzIntegral.Api.Types.StateCondition;

    public enum StateCondition
    {
        Disable = 0,
        Online = 1,
        OfflineNormal = 2,
        OfflineWarning = 3,
        Disrepairs = 4,
        Delay = 5,
        Block = 6,
        Activation = 7,
        FireAttenstion = 8,
        Warning = 9,
    }
}
