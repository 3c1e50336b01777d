using dralaria.driver.voron.module.consts;

namespace dralaria.driver.voron.module.requests;

/// <summary>
/// Action ids the driver's meta declares on a sensor; the confirm ids are the ones Constants holds.
/// </summary>
internal static class CommandType
{
    internal const string ARM = "ARM";
    internal const string DISARM = "DISARM";
    internal const string CONFIRM_ALARM_1 = Constants.CONFIRM_ALARM_1;
    internal const string CONFIRM_ALARM_2 = Constants.CONFIRM_ALARM_2;
    internal const string CONFIRM_ALARM_3 = Constants.CONFIRM_ALARM_3;
    internal const string CONFIRM_ALARM_4 = Constants.CONFIRM_ALARM_4;
    internal const string CONFIRM_ALARM_5 = Constants.CONFIRM_ALARM_5;
    internal const string CONFIRM_ALL = Constants.CONFIRM_ALL;
}
