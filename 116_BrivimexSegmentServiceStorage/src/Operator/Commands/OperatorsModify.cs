/*
 * Defines the operators_modify command. Its arguments carry OperatorModifyDto change requests. Its
 * response takes the current and old OperatorDto sequences and stores, as a list, what GetChanges
 * returns for them.
 */
using Brivimex.Segment.Service.Storage.Operator.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operators_modify")]
    public class OperatorsModifyArguments : EntityItems<OperatorModifyDto>
    {
        public OperatorsModifyArguments()
        {
        }

        public OperatorsModifyArguments(OperatorModifyDto item) : base(item)
        {
        }

        public OperatorsModifyArguments(IEnumerable<OperatorModifyDto> items) : base(items)
        {
        }
    }

    [Name("operators_modify")]
    public class OperatorsModifyResponse : EntityModifications<OperatorDto>
    {
        public OperatorsModifyResponse()
        {
        }

        public OperatorsModifyResponse(IEnumerable<OperatorDto> current, IEnumerable<OperatorDto> old)
        {
            // Id is the key selector handed to GetChanges, as in the block response.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
