/*
 * Holds vehicle values that accumulate across several custom field mappings before a Vehicle is
 * built from them.
 */
namespace dralaria.driver.suprema.module.custom_fields;

internal sealed class VehicleBuilder
{
    public string PersonExternalId { get; set; } = string.Empty;
    public string? LicensePlate { get; set; }
    public string? Model { get; set; }
    public string? Vin { get; set; }
}
