/*
 * Identity strings for this driver: a brand, a model, and the assembly name string ASM.
 */
namespace dralaria.driver.dea_security_fusion.module.consts;

public static class DriverConst
{
    public const string BRAND = "DEA Security";
    public const string MODEL = "Fusion P2P";
    public const string ASM = "dralaria.driver.dea_security_fusion";
}
