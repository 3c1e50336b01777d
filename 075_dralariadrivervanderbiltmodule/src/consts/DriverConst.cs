/*
 * Brand, model and assembly name strings for the Vanderbilt SPC driver.
 */
namespace dralaria.driver.vanderbilt.module.consts;

internal static class DriverConst
{
	public const string BRAND = "Vanderbilt";
	public const string MODEL = "Vanderbilt SPC";
    public const string ASM = "dralaria.driver.vanderbilt";
}
