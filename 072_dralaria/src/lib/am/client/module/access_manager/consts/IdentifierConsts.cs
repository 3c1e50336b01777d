/*
 * Holds the MIME type constant for JPEG images, shared only within this assembly.
 */
namespace dralaria.lib.am.client.module.access_manager.consts;

internal static class IdentifierConsts
{
	internal const string JPEG = "image/jpeg";
}
