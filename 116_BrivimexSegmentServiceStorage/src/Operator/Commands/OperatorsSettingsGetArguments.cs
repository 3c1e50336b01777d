/*
 * Arguments named operators_settings_get that wrap one or many CommonDataKeyDto keys; the response
 * of the same name returns CommonDataDto items.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Commands;

using global::System.ComponentModel.DataAnnotations;

using Storage.Dto;

[global::System.Name("operators_settings_get")]
public class OperatorsSettingsGetArguments: EntityItems<CommonDataKeyDto>
{
    public OperatorsSettingsGetArguments() {}
    public OperatorsSettingsGetArguments(CommonDataKeyDto item): base(item) {}
    public OperatorsSettingsGetArguments(IEnumerable<CommonDataKeyDto> items): base(items) {}
}
