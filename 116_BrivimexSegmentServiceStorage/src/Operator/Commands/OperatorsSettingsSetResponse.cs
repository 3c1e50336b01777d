/*
 * Response named operators_settings_set listing settings changes between current and old entries.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Commands;

using global::System.ComponentModel.DataAnnotations;

using Storage.Dto;

[global::System.Name("operators_settings_set")]
public class OperatorsSettingsSetResponse: EntityModifications<CommonDataDto>
{
    public OperatorsSettingsSetResponse() {}
    public OperatorsSettingsSetResponse(IEnumerable<CommonDataDto> current, IEnumerable<CommonDataDto> old)
    {
        // Entries match on Owner and Key concatenated, so owner "op1" with key "theme" gives the
        // key "op1theme".
        Changes = GetChanges(current, old, x => $"{x.Owner}{x.Key}").ToList();
    }
}
