/*
 * Public brand, model and assembly-name strings that identify this driver.
 */
namespace dralaria.driver.solderel.module.consts;

public static class DriverConsts
{
    public const string BRAND = "SoldeRel";
    public const string MODEL = "Access360";
    public const string ASM = "dralaria.driver.solderel";
}
