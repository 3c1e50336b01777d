/*
 * Identity strings that DorrezaDriver and DorrezaFactory both report for brand, model, owner and
 * assembly.
 */
namespace dralaria.driver.dorreza.module.consts;

public static class DriverConstants
{
    internal const string BRAND = "Dorreza";
    internal const string MODEL = "KRP-09";
    internal const string SERVICEOWNER = "AX_DORREZA";
    internal const string ASMNAME = "dralaria.driver.dorreza";
}
