/*
 * Gives the ProtocolId member name for an id, or its digits when undefined.
 */
namespace dralaria.driver.st_perimetr.module.api.enums;

internal static class DeviceId
{
    internal static string GetName(int id) => ((ProtocolId)id).ToString() ?? string.Empty;
}
