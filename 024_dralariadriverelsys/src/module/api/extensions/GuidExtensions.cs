/*
 * Formats a Guid's 32-bit hash code as eight lowercase hex digits.
 */
namespace dralaria.driver.elsys.module.api.extensions;



internal static class GuidExtensions
{
    public static string GetShortHash(this Guid guid)
    {
        return guid.GetHashCode().ToString("x8");
    }
}
