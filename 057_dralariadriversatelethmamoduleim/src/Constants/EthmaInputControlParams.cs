/*
 * Holds control name strings for an input's notification type and its alarm reset switch.
 */
namespace dralaria.driver.satel_ethma.module.impl.Constants;

internal static class EthmaInputControlParams
{
    internal const string NOTIFICATION_TYPE_CONTROL_ID = "_notification_type";
    internal const string RESET_ALARM_CONTROL_ENABLE = "_reset_alarm";
}
