/*
 * Defines the nodes_list arguments and paged result. The arguments carry only a Pagination, and
 * the response holds NodeDigestDto entries, a digest form rather than the full NodeDto used by
 * nodes_get.
 */
using System.Collections.Generic;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.Segment.Service.Storage.Node.Dto;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Node.Commands
{
    [Name("nodes_list")]
    public class NodesListArguments
    {
        public NodesListArguments()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves Pagination null, while this one sets it directly.
        /// </summary>
        public NodesListArguments(Pagination pagination)
        {
            Pagination = pagination;
        }

        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }


    [Name("nodes_list")]
    public class NodesListResponse : EntityPageItems<NodeDigestDto>
    {
        public NodesListResponse()
        {
        }

        public NodesListResponse(NodeDigestDto item) : base(item)
        {
        }

        public NodesListResponse(IEnumerable<NodeDigestDto> items) : base(items)
        {
        }

        /// <summary>
        /// Passes items, totalCount and pagination unchanged to the base class; the other
        /// constructors leave the count and pagination to the base class.
        /// </summary>
        public NodesListResponse(IEnumerable<NodeDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
