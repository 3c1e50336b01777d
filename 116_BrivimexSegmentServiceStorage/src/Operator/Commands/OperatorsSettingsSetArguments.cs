/*
 * Arguments named operators_settings_set that carry full CommonDataDto items, the same element
 * type the matching response compares as current and old.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Commands;

using global::System.ComponentModel.DataAnnotations;

using Storage.Dto;

[global::System.Name("operators_settings_set")]
public class OperatorsSettingsSetArguments: EntityItems<CommonDataDto>
{
    public OperatorsSettingsSetArguments() {}
    public OperatorsSettingsSetArguments(CommonDataDto item): base(item) {}
    public OperatorsSettingsSetArguments(IEnumerable<CommonDataDto> items): base(items) {}
}
