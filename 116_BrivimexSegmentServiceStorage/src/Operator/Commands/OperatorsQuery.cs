/*
 * Defines two command pairs that share OperatorFilter. operators_query returns paged full
 * OperatorDto records, while operators_query_ql returns paged OperatorDtoQl projections. Neither
 * argument class adds members, so its shape comes entirely from EntityQuery or EntityQueryQl.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Operator.DtoQl;
using Brivimex.Segment.Service.Storage.Operator.Dto;
using Brivimex.Segment.Service.Storage.Operator.Filters;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operators_query")]
    public class OperatorsQueryArguments : EntityQuery<OperatorFilter>
    {
    }

    [Name("operators_query")]
    public class OperatorsQueryResponse : EntityPageItems<OperatorDto>
    {
        public OperatorsQueryResponse()
        {
        }

        public OperatorsQueryResponse(OperatorDto item) : base(item)
        {
        }

        public OperatorsQueryResponse(IEnumerable<OperatorDto> items) : base(items)
        {
        }

        /// <summary>
        /// The paged form forwards the items, the total count and the pagination to
        /// EntityPageItems.
        /// </summary>
        public OperatorsQueryResponse(IEnumerable<OperatorDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }

    /// <summary>
    /// This separate command name makes the QL query a distinct command, even though it shares the
    /// filter type with operators_query.
    /// </summary>
    [Name("operators_query_ql")]
    public class OperatorsQueryQlArguments : EntityQueryQl<OperatorFilter>
    {
    }

    [Name("operators_query_ql")]
    public class OperatorsQueryQlResponse : EntityPageItems<OperatorDtoQl>
    {
        public OperatorsQueryQlResponse()
        {
        }

        public OperatorsQueryQlResponse(OperatorDtoQl item) : base(item)
        {
        }

        public OperatorsQueryQlResponse(IEnumerable<OperatorDtoQl> items) : base(items)
        {
        }

        /// <summary>
        /// The paged QL form works the same way as the operators_query constructor, but with
        /// OperatorDtoQl items.
        /// </summary>
        public OperatorsQueryQlResponse(IEnumerable<OperatorDtoQl> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
