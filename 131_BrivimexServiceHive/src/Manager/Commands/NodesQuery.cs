/*
 * A free-text search over nodes. It takes a query string and optional pagination, and the reply is
 * a page of NodeDto items with a total count.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.Hive.Manager.Commands
{
    [Name("nodes_query")]
    public class NodesQueryArguments : EntityQueryByString
    {
        public NodesQueryArguments() : base() { }
        /// <summary>
        /// If pagination is null, the base class decides which page is returned.
        /// </summary>
        public NodesQueryArguments(string query, Pagination? pagination = null) : base(query, pagination) { }
    }

    [Name("nodes_query")]
    public class NodesQueryResponse : EntityPageItems<Dto.NodeDto>
    {
        public NodesQueryResponse() : base() { }
        public NodesQueryResponse(IEnumerable<Dto.NodeDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
