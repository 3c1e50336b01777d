/*
 * Collects the output of every custom field transform applied to a single user.
 */
namespace dralaria.driver.suprema.module.custom_fields;

internal sealed class CustomFieldApplyResult
{
    public Dictionary<string, object> AdditionalParams { get; } = new();
    /// <summary>
    /// Vehicles are keyed by a slot name. VehicleCustomFieldOption only ever uses "default".
    /// </summary>
    public Dictionary<string, VehicleBuilder> Vehicles { get; } = new();
}
