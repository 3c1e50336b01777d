/*
 * Rewrites the type strings in a device tree so that sensor and relay types match the parent they
 * sit under. Directly under a controller, the LOOP_ part is removed. Directly under a loop of the
 * same controller family, it is added. The walk is depth-first and changes each device in place.
 */
using dralaria.driver.rubezh_r3.module.models;

namespace dralaria.driver.rubezh_r3.module.models.converters;

internal static class InternalConfigurationExtensions
{
    /// <summary>
    /// Pass null as the parent for the top level. A null parent leaves those devices' types
    /// unchanged, but their children are still processed. An empty collection does nothing.
    /// </summary>
    internal static void AdjustDeviceTypes(InternalDevice? parentDevice, IReadOnlyCollection<InternalDevice> devices)
    {
        foreach (var device in devices)
        {
            // The parent is rewritten before its children are visited, so each child is matched
            // against its parent's already adjusted type.
            device.InternalType = getAdjustedInternalType(parentDevice?.InternalType, device.InternalType);
            AdjustDeviceTypes(device, device.Devices);
        }
    }

    /// <summary>
    /// Example: parent "AX_RUBEZH_R3_CONTROLLER" with child "AX_RUBEZH_R3_CONTROLLER_LOOP_SENSOR"
    /// gives "AX_RUBEZH_R3_CONTROLLER_SENSOR". A child from another family, an unknown parent or a
    /// null parent returns currentType unchanged.
    /// </summary>
    private static string getAdjustedInternalType(string? parentType, string currentType)
    {
        return parentType switch
        {
            "AX_RUBEZH_R3_CHANNEL_CONTROLLER" => currentType switch
            {
                "AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_SENSOR" => "AX_RUBEZH_R3_CHANNEL_CONTROLLER_SENSOR",
                "AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_RELAY" => "AX_RUBEZH_R3_CHANNEL_CONTROLLER_RELAY",
                _ => currentType
            },
            "AX_RUBEZH_R3_CONTROLLER" => currentType switch
            {
                "AX_RUBEZH_R3_CONTROLLER_LOOP_SENSOR" => "AX_RUBEZH_R3_CONTROLLER_SENSOR",
                "AX_RUBEZH_R3_CONTROLLER_LOOP_RELAY" => "AX_RUBEZH_R3_CONTROLLER_RELAY",
                _ => currentType
            },
            "AX_RUBEZH_R3_USB_CONTROLLER" => currentType switch
            {
                "AX_RUBEZH_R3_USB_CONTROLLER_LOOP_SENSOR" => "AX_RUBEZH_R3_USB_CONTROLLER_SENSOR",
                "AX_RUBEZH_R3_USB_CONTROLLER_LOOP_RELAY" => "AX_RUBEZH_R3_USB_CONTROLLER_RELAY",
                _ => currentType
            },
            "AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP" => currentType switch
            {
                "AX_RUBEZH_R3_CHANNEL_CONTROLLER_SENSOR" => "AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_SENSOR",
                "AX_RUBEZH_R3_CHANNEL_CONTROLLER_RELAY" => "AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_RELAY",
                _ => currentType
            },
            "AX_RUBEZH_R3_CONTROLLER_LOOP" => currentType switch
            {
                "AX_RUBEZH_R3_CONTROLLER_SENSOR" => "AX_RUBEZH_R3_CONTROLLER_LOOP_SENSOR",
                "AX_RUBEZH_R3_CONTROLLER_RELAY" => "AX_RUBEZH_R3_CONTROLLER_LOOP_RELAY",
                _ => currentType
            },
            "AX_RUBEZH_R3_USB_CONTROLLER_LOOP" => currentType switch
            {
                "AX_RUBEZH_R3_USB_CONTROLLER_SENSOR" => "AX_RUBEZH_R3_USB_CONTROLLER_LOOP_SENSOR",
                "AX_RUBEZH_R3_USB_CONTROLLER_RELAY" => "AX_RUBEZH_R3_USB_CONTROLLER_LOOP_RELAY",
                _ => currentType
            },
            _ => currentType
        };
    }
}
