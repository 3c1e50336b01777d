/*
 * Defines the argument and response pair of operators_delete. The arguments carry operator ids as
 * strings, while the response carries OperatorDto records rather than ids. Both types offer empty,
 * single-value and sequence constructors that forward to their base types.
 */
using Brivimex.Segment.Service.Storage.Operator.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operators_delete")]
    public class OperatorsDeleteArguments : EntityIDs<string>
    {
        public OperatorsDeleteArguments()
        {
        }

        /// <summary>
        /// Single-id form: one string id passed straight to the EntityIDs base.
        /// </summary>
        public OperatorsDeleteArguments(string id) : base(id)
        {
        }

        public OperatorsDeleteArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }

    [Name("operators_delete")]
    public class OperatorsDeleteResponse : EntityItems<OperatorDto>
    {
        public OperatorsDeleteResponse()
        {
        }

        public OperatorsDeleteResponse(OperatorDto item) : base(item)
        {
        }

        public OperatorsDeleteResponse(IEnumerable<OperatorDto> items) : base(items)
        {
        }
    }
}
