/*
 * Response named operators_unblock listing OperatorDto changes, with current and old operators
 * matched by Id through GetChanges and materialized into a list.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Commands;

using global::System.ComponentModel.DataAnnotations;
using Dto;

[global::System.Name("operators_unblock")]
public class OperatorsUnblockResponse: EntityModifications<OperatorDto>
{
    public OperatorsUnblockResponse() {}
    public OperatorsUnblockResponse(IEnumerable<OperatorDto> current, IEnumerable<OperatorDto> old)
    {
        Changes = GetChanges(current, old, x => x.Id).ToList();
    }
}
