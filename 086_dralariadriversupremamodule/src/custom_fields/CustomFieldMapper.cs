/*
 * Turns a BioStar user's custom fields into extra person parameters and vehicles, using the custom
 * field mappings from SupremaOptions. Apply looks up each mapping's field on the user by id and
 * passes it to the ICustomFieldOption whose Name matches the mapping's Transform. Every transform
 * writes into one shared CustomFieldApplyResult. ToPersonData then merges those parameters over
 * the caller's base parameters and builds Vehicle objects from the collected builders.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using dralaria.driver.suprema.module.api.models.users;
using dralaria.driver.suprema.module.options;
using dralaria.boilerplate.data.model;
using dralaria.driver.suprema.module.service;

namespace dralaria.driver.suprema.module.custom_fields;

internal sealed class CustomFieldMapper
{
    private readonly IReadOnlyDictionary<string, ICustomFieldOption> _options;
    private readonly IReadOnlyList<CustomFieldMappingOptions> _mappings;
    private readonly ILogger<CustomFieldMapper> _logger;

    public CustomFieldMapper(
        IEnumerable<ICustomFieldOption> options,
        IOptions<SupremaOptions> supremaOptions,
        ILogger<CustomFieldMapper> logger)
    {
        // Transforms are matched by name ignoring case, so "Vehicle" selects the "vehicle" option.
        // ToDictionary throws if two registered options share a name under that comparison.
        _options = options.ToDictionary(x => x.Name, StringComparer.OrdinalIgnoreCase);
        _mappings = supremaOptions.Value.CustomFieldMappings;
        _logger = logger;
    }

    public CustomFieldApplyResult Apply(BioStarUser user)
    {
        var result = new CustomFieldApplyResult();
        // With no fields on the user or no mappings configured, an empty result is returned and no
        // transform runs.
        if (user.User_custom_fields == null || user.User_custom_fields.Count == 0 || _mappings.Count == 0)
        {
            return result;
        }

        // Fields without an id cannot be matched, so they are dropped. Matching against
        // ExternalFieldId is exact and case-sensitive.
        var fieldsById = user.User_custom_fields
            .Where(x => !string.IsNullOrWhiteSpace(x.Custom_field?.Id))
            .ToDictionary(x => x.Custom_field!.Id, x => x, StringComparer.Ordinal);

        // Mappings run in configuration order. When two of them write the same parameter key, the
        // later one wins.
        foreach (var mapping in _mappings)
        {
            if (string.IsNullOrWhiteSpace(mapping.ExternalFieldId))
            {
                continue;
            }

            if (!fieldsById.TryGetValue(mapping.ExternalFieldId, out var field))
            {
                _logger.LogDebug(new EventId(SupremaConstants.LOG_ID), "Custom field {FieldId} not found on user {UserId}", mapping.ExternalFieldId, user.User_id);
                continue;
            }

            // An unknown transform name is logged and its mapping skipped. The remaining mappings
            // still run.
            if (!_options.TryGetValue(mapping.Transform, out var option))
            {
                _logger.LogWarning(new EventId(SupremaConstants.LOG_ID), "Unknown custom field transform {Transform} for field {FieldId}", mapping.Transform, mapping.ExternalFieldId);
                continue;
            }

            option.Apply(new CustomFieldContext
            {
                User = user,
                Field = field,
                Mapping = mapping,
                Result = result
            });
        }

        return result;
    }

    public (IReadOnlyDictionary<string, object> AdditionalParams, IReadOnlyCollection<Vehicle> Vehicles) ToPersonData(
        BioStarUser user,
        IReadOnlyDictionary<string, object> baseAdditionalParams)
    {
        var mapped = Apply(user);
        // Mapped values overwrite base entries with the same key. For example, a mapping that
        // targets "external_id" replaces the id that ToPerson puts in the base.
        var additionalParams = new Dictionary<string, object>(baseAdditionalParams);
        foreach (var (key, value) in mapped.AdditionalParams)
        {
            additionalParams[key] = value;
        }

        // A user with no id gets an empty person id, so the vehicle external id becomes
        // ":default".
        var personExternalId = user.User_id ?? string.Empty;
        var vehicles = mapped.Vehicles.Values
            .Select(builder => toVehicle(builder, personExternalId))
            .Where(x => !string.IsNullOrWhiteSpace(x.LicensePlate) || !string.IsNullOrWhiteSpace(x.Model) || !string.IsNullOrWhiteSpace(x.Vin))
            .ToArray();

        return (additionalParams, vehicles);
    }

    private static Vehicle toVehicle(VehicleBuilder builder, string personExternalId)
    {
        // For a user with id "42" the vehicle external id is "42:default", because there is one
        // vehicle slot per person.
        var vehicleExternalId = $"{personExternalId}:default";
        return FactoryExtension.CreateVehicle(
            string.Empty,
            0,
            builder.LicensePlate ?? string.Empty,
            builder.Model,
            builder.Vin,
            personExternalId,
            new Dictionary<string, object>
            {
                ["external_id"] = vehicleExternalId
            });
    }
}
