/*
 * Bundles the user, one of that user's custom fields, the mapping being applied and the shared
 * result, so that a transform can read its input and write its output.
 */
using dralaria.driver.suprema.module.api.models.users;
using dralaria.driver.suprema.module.options;

namespace dralaria.driver.suprema.module.custom_fields;

internal sealed class CustomFieldContext
{
    public required BioStarUser User { get; init; }
    public required UserCustomField Field { get; init; }
    public required CustomFieldMappingOptions Mapping { get; init; }
    public required CustomFieldApplyResult Result { get; init; }
}
