/*
 * Defines the argument and response pair of operators_get, with the same shape as the delete pair.
 * String ids go in through EntityIDs, and OperatorDto records come back through EntityItems. Each
 * type has empty, single and sequence constructors that forward to the base.
 */
using Brivimex.Segment.Service.Storage.Operator.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operators_get")]
    public class OperatorsGetArguments : EntityIDs<string>
    {
        public OperatorsGetArguments()
        {
        }

        public OperatorsGetArguments(string id) : base(id)
        {
        }

        public OperatorsGetArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }

    [Name("operators_get")]
    public class OperatorsGetResponse : EntityItems<OperatorDto>
    {
        public OperatorsGetResponse()
        {
        }

        public OperatorsGetResponse(OperatorDto item) : base(item)
        {
        }

        public OperatorsGetResponse(IEnumerable<OperatorDto> items) : base(items)
        {
        }
    }
}
