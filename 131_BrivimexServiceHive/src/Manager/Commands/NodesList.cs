/*
 * Lists nodes one page at a time. The arguments may leave out pagination. The reply carries the
 * page of items, the total count and the pagination that was applied.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.Hive.Manager.Commands
{
    [Name("nodes_list")]
    public class NodesListArguments
    {
        [JsonProperty("pagination")]
        public Pagination? Pagination
        {
            get;
            set;
        }
    }

    [Name("nodes_list")]
    public class NodesListResponse : EntityPageItems<Dto.NodeDto>
    {
        public NodesListResponse() : base() { }
        public NodesListResponse(IEnumerable<Dto.NodeDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
