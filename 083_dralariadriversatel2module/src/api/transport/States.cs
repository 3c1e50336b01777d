/*
 * State names that match SatelState's enum. PANEL lists every panel state that SendNewState
 * publishes, active or not.
 */
namespace dralaria.driver.satel2.module.api.transport;

internal static class States
{
    internal const string LOST      = "LOST";
    internal const string NORMAL    = "NORMAL";
    internal const string TROUBLE   = "TROUBLE";
    internal const string SERVICE   = "SERVICE";
    internal const string ALARM     = "ALARM";
    internal const string ALARM_MEM = "ALARM_MEM";

    internal static readonly string[] PANEL = {NORMAL, TROUBLE, LOST, SERVICE, ALARM, ALARM_MEM};
}
