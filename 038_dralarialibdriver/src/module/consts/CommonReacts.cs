/*
 * Holds the reaction name for downloading configuration from a device.
 */
namespace dralaria.lib.driver.module.consts;

internal static class CommonReacts
{
    internal const string DOWNLOAD_CONFIG_FROM_DEVICE = "download_config_from_device";
}
