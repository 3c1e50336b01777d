/*
 * String keys for a line object's properties: its device number and alarm reset.
 */
namespace dralaria.driver.dea_security_fusion.module.consts;

public static class LineProperties
{
    public const string DeviceNumber = "device_number";
    public const string ResetAlarm = "reset_alarm";
}
