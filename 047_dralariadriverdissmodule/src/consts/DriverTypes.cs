/*
 * Type codes for the driver's object tree, from the root through site, building, floor and unit
 * down to alarm points.
 */
namespace dralaria.driver.diss.module.consts;

internal static class DriverTypes
{
    internal const string ROOT = "AX_DISS_ROOT";
    internal const string SITE = "AX_DISS_SITE";
    internal const string BUILDING = "AX_DISS_BUILDING";
    internal const string FLOOR = "AX_DISS_FLOOR";
    internal const string UNIT = "AX_DISS_UNIT";
    internal const string SECURED_UNIT = "AX_DISS_SECURED_UNIT";
    internal const string ALARM_POINT = "AX_DISS_ALARM_POINT";
}
