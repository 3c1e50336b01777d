/*
 * Fixed brand, model, assembly and root names that identify this Paxton Net2 driver.
 */
namespace dralaria.driver.paxton.module.consts;

internal static class DriverConst
{
    public const string BRAND = "Paxton";
    public const string MODEL = "Net2";
    public const string ASM = "dralaria.driver.paxton";
    public const string ROOT = "PAXTON";
}
