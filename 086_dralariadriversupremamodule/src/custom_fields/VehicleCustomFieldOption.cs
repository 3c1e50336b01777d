/*
 * Writes a custom field's text into one property of the user's single "default" vehicle. The
 * property is chosen by the mapping's VehicleProperty.
 */
namespace dralaria.driver.suprema.module.custom_fields;

internal sealed class VehicleCustomFieldOption : ICustomFieldOption
{
    public string Name => "vehicle";

    public void Apply(CustomFieldContext context)
    {
        var vehicleKey = context.Mapping.VehicleProperty ?? string.Empty;

        var value = context.Field.Item;
        // Blank values return early, before any vehicle slot is created.
        if (string.IsNullOrWhiteSpace(value))
        {
            return;
        }

        // Several mappings, one each for plate, model and VIN, share this one builder, so it is
        // created only on first use.
        if (!context.Result.Vehicles.TryGetValue("default", out var vehicle))
        {
            vehicle = new VehicleBuilder { PersonExternalId = context.User.User_id ?? string.Empty };
            context.Result.Vehicles["default"] = vehicle;
        }

        // Any key other than the three listed leaves the builder unchanged.
        switch (vehicleKey)
        {
            case "license_plate":
                vehicle.LicensePlate = value;
                break;
            case "model":
                vehicle.Model = value;
                break;
            case "vin":
                vehicle.Vin = value;
                break;
        }
    }
}
