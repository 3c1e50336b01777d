/*
 * Holds a shared MIME type constant for JPEG image content.
 */
namespace dralaria.ixraren.driver.module.access_manager.consts;

internal static class IdentifierConsts
{
    internal const string JPEG = "image/jpeg";
}
