/*
 * Defines the response types for the operator group query commands. The QL variant pages
 * OperatorGroupDtoQl items and the plain variant pages OperatorGroupDto items, and each
 * constructor passes its arguments unchanged to EntityPageItems.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using Brivimex.Segment.Service.Storage.OperatorGroup.DtoQl;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Commands
{
    /// <summary>
    /// The Name attribute holds operator_groups_query_ql, while the plain response below holds
    /// operator_groups_query, so the two differ only in that suffix and their item type.
    /// </summary>
    [Name("operator_groups_query_ql")]
    public class OperatorGroupsQueryQlResponse : EntityPageItems<OperatorGroupDtoQl>
    {
        public OperatorGroupsQueryQlResponse()
        {
        }

        public OperatorGroupsQueryQlResponse(OperatorGroupDtoQl item)
            : base(item)
        {
        }

        public OperatorGroupsQueryQlResponse(IEnumerable<OperatorGroupDtoQl> items)
            : base(items)
        {
        }

        /// <summary>
        /// The constructor takes totalCount separately from items, so it is not tied to the number
        /// of items given, and takes the Pagination alongside it.
        /// </summary>
        public OperatorGroupsQueryQlResponse(IEnumerable<OperatorGroupDtoQl> items, int totalCount, Pagination pagination)
            : base(items, totalCount, pagination)
        {
        }
    }

    [Name("operator_groups_query")]
    public class OperatorGroupsQueryResponse : EntityPageItems<OperatorGroupDto>
    {
        public OperatorGroupsQueryResponse()
        {
        }

        public OperatorGroupsQueryResponse(OperatorGroupDto item)
            : base(item)
        {
        }

        public OperatorGroupsQueryResponse(IEnumerable<OperatorGroupDto> items)
            : base(items)
        {
        }

        /// <summary>
        /// This constructor mirrors the QL variant's four constructors: empty, single item, item
        /// sequence, and a sequence with total count and pagination.
        /// </summary>
        public OperatorGroupsQueryResponse(IEnumerable<OperatorGroupDto> items, int totalCount, Pagination pagination)
            : base(items, totalCount, pagination)
        {
        }
    }
}
