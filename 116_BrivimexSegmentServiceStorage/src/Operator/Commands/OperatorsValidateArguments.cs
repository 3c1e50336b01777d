/*
 * Arguments named operators_validate wrapping one or many OperatorValidateDto items; the matching
 * response returns a validation per item.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Commands;

using global::System.ComponentModel.DataAnnotations;

using Dto;

[global::System.Name("operators_validate")]
public class OperatorsValidateArguments: EntityItems<OperatorValidateDto>
{
    public OperatorsValidateArguments() {}
    public OperatorsValidateArguments(OperatorValidateDto item): base(item) {}
    public OperatorsValidateArguments(IEnumerable<OperatorValidateDto> items): base(items) {}
}
