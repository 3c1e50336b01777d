/*
 * Maps vehicles between the model and the access manager descriptor, pairing PersonExternalId with
 * PersonId. A null Model or Vin becomes an empty string on the way out, and an empty string
 * becomes null again on the way in.
 */
using dralaria.boilerplate.data.model;
using AutoMapper;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters;

public class VehicleConverter : ITypeConverter<Vehicle, Ixraren.Am.VehicleDescriptor>, ITypeConverter<Ixraren.Am.VehicleDescriptor, Vehicle>
{
    public Ixraren.Am.VehicleDescriptor Convert(Vehicle source, Ixraren.Am.VehicleDescriptor destination, ResolutionContext context)
    {
        var vd = new Ixraren.Am.VehicleDescriptor()
        {
            Id = source.Uid,
            SerialId = source.SerialId,
            LicensePlate = source.LicensePlate,
            Model = source.Model ?? string.Empty,
            Vin = source.Vin ?? string.Empty,
            PersonId = source.PersonExternalId,
            ExternalId = !source.AdditionalParams.TryGetValue("external_id", out var pExternalId) ? string.Empty : pExternalId?.ToString() ?? string.Empty
        };
        // Only the external_id and dralaria_source entries of AdditionalParams reach the
        // descriptor; any other entries are not sent.
        if (source.AdditionalParams.TryGetValue("dralaria_source", out var source_value)) vd.Source = source_value?.ToString() ?? string.Empty;
        return vd;
    }

    public Vehicle Convert(Ixraren.Am.VehicleDescriptor source, Vehicle destination, ResolutionContext context)
    {
        // external_id is always present, so a vehicle sent without one comes back with external_id
        // set to "".
        var additionalParams = new Dictionary<string, object>
        {
            ["external_id"] = source.ExternalId,
        };
        if (!string.IsNullOrEmpty(source.Source))
        {
            additionalParams["dralaria_source"] = source.Source;
        }
        var vehicle = new Vehicle(
            source.Id,
            source.SerialId,
            source.LicensePlate,
            string.IsNullOrEmpty(source.Model) ? null : source.Model,
            string.IsNullOrEmpty(source.Vin) ? null : source.Vin,
            source.PersonId,
            additionalParams
        );

        return vehicle;
    }
}
