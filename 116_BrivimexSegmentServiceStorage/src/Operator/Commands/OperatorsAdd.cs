/*
 * Defines the argument and response pair of operators_add. The arguments carry OperatorAddDto
 * creation records, and the response carries full OperatorDto records. Each side has an empty
 * constructor, a single-item constructor and a sequence constructor, all forwarding to
 * EntityItems.
 */
using Brivimex.Segment.Service.Storage.Operator.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operators_add")]
    public class OperatorsAddArguments : EntityItems<OperatorAddDto>
    {
        public OperatorsAddArguments()
        {
        }

        /// <summary>
        /// Wraps exactly one creation record by way of the base constructor.
        /// </summary>
        public OperatorsAddArguments(OperatorAddDto item) : base(item)
        {
        }

        public OperatorsAddArguments(IEnumerable<OperatorAddDto> items) : base(items)
        {
        }
    }

    [Name("operators_add")]
    public class OperatorsAddResponse : EntityItems<OperatorDto>
    {
        public OperatorsAddResponse()
        {
        }

        public OperatorsAddResponse(OperatorDto item) : base(item)
        {
        }

        public OperatorsAddResponse(IEnumerable<OperatorDto> items) : base(items)
        {
        }
    }
}
