namespace HikSDKWrapper;

/// <summary>
/// The SDK constants that the timezone API names beside those of SDKConsts.
/// </summary>
internal abstract class Constants : SDKConsts
{
    internal const int UInt32Size = sizeof(uint);
    internal const uint UIntOne = 1;
    internal const int MaxDaysPerWeek = 7;
    internal const int MaxSegmentCount = 8;
    internal const uint NET_DVR_SET_WEEK_PLAN_CFG = NET_DVR_SET_CARD_RIGHT_WEEK_PLAN_V50;
    internal const uint NET_DVR_SET_PLAN_TEMPLATE_CFG = NET_DVR_SET_CARD_RIGHT_PLAN_TEMPLATE_V50;
}
