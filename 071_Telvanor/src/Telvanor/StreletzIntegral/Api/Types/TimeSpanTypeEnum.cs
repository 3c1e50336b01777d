/*
 * Values equal hour counts, e.g. EightHours = FourHours * 2 = 8; AsSelected is 0.
 */
namespace Telvanor.StreletzIntegral.Api.Types
{
    using static Telvanor.StreletzIntegral.Api.Types.TimeSpanTypeEnum;

    public enum TimeSpanTypeEnum
    {
        AsSelected = 0,
        OneHour = 1,
        FourHours = OneHour * 4,
        EightHours = FourHours * 2,
        TwentyFourHours = OneHour * 24,
    }
}
