/*
 * Response named operators_settings_get carrying CommonDataDto items; it shares its Name with the
 * arguments type and differs in element type.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Commands;

using global::System.ComponentModel.DataAnnotations;

using Storage.Dto;

[global::System.Name("operators_settings_get")]
public class OperatorsSettingsGetResponse: EntityItems<CommonDataDto>
{
    public OperatorsSettingsGetResponse() {}
    public OperatorsSettingsGetResponse(CommonDataDto item): base(item) {}
    public OperatorsSettingsGetResponse(IEnumerable<CommonDataDto> items): base(items) {}
}
