/*
 * Response named operators_validate holding EntityValidation entries for OperatorValidateDto,
 * built from a single validation or a sequence through the EntityValidations constructors.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Commands;

using global::System.ComponentModel.DataAnnotations;

using Dto;

[global::System.Name("operators_validate")]
public class OperatorsValidateResponse: EntityValidations<OperatorValidateDto>
{
    public OperatorsValidateResponse() {}
    public OperatorsValidateResponse(EntityValidation<OperatorValidateDto> item): base(item) {}
    public OperatorsValidateResponse(IEnumerable<EntityValidation<OperatorValidateDto>> items): base(items) {}
}
