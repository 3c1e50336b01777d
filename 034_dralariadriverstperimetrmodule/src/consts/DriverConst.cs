/*
 * Fixed identifiers and limits for the driver: brand, model, assembly name, log id, device and
 * channel caps, broadcast address and percent bounds.
 */
namespace dralaria.driver.st_perimetr.module.consts;

public static class DriverConst
{
    public const string BRAND = "ST-Perimetr";
    public const string MODEL = "PUI-32";
    public const string ASM = "dralaria.driver.st_perimetr";
    public const int LOG_ID = 131;
    public const int MAX_DEVICE_SIZE = 32;
    /// <summary>
    /// Equals the largest channel count in the DeviceChannels table, which is 2.
    /// </summary>
    public const int MAX_CHANNEL_SIZE = 2;
    public const int BROADCAST_ADDRESS = 255;
    public const int MIN_PERCENT = 0;
    public const int MAX_PERCENT = 100;
}
