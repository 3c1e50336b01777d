/*
 * Identifies the driver by brand, device model and assembly name.
 */
namespace dralaria.driver.satel_ethma.module.consts;

internal static class DriverConst
{
    public const string BRAND = "Satel";
    public const string MODEL = "ETHM-A";
    public const string ASM = "dralaria.driver.satel_ethma";
}
