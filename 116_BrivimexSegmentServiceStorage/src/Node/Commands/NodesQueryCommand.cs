/*
 * Defines the arguments and paged results for two ways of querying nodes. nodes_query takes an
 * EntityQuery over NodeFilter and returns NodeDto pages, while nodes_query_ql takes an
 * EntityQueryQl over the same NodeFilter and returns NodeDtoQl pages. Each response forwards its
 * constructors unchanged to EntityPageItems, and the fullest constructor passes items, totalCount
 * and pagination.
 */
using System.Collections.Generic;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.Segment.Service.Storage.Node.DtoQl;
using Brivimex.Segment.Service.Storage.Node.Dto;
using Brivimex.Segment.Service.Storage.Node.Filters;

namespace Brivimex.Segment.Service.Storage.Node.Commands
{
    [Name("nodes_query")]
    public class NodesQueryArguments : EntityQuery<NodeFilter>
    {
    }

    /// <summary>
    /// Shares NodeFilter with NodesQueryArguments; only the base class and the Name value differ.
    /// </summary>
    [Name("nodes_query_ql")]
    public class NodesQueryQlArguments : EntityQueryQl<NodeFilter>
    {
    }


    [Name("nodes_query")]
    public class NodesQueryResponse : EntityPageItems<NodeDto>
    {
        public NodesQueryResponse()
        {
        }

        public NodesQueryResponse(NodeDto item) : base(item)
        {
        }

        public NodesQueryResponse(IEnumerable<NodeDto> items) : base(items)
        {
        }

        public NodesQueryResponse(IEnumerable<NodeDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }

    [Name("nodes_query_ql")]
    public class NodesQueryQlResponse : EntityPageItems<NodeDtoQl>
    {
        public NodesQueryQlResponse()
        {
        }

        public NodesQueryQlResponse(NodeDtoQl item) : base(item)
        {
        }

        public NodesQueryQlResponse(IEnumerable<NodeDtoQl> items) : base(items)
        {
        }

        public NodesQueryQlResponse(IEnumerable<NodeDtoQl> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
