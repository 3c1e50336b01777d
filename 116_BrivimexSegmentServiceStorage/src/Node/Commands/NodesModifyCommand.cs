/*
 * Defines the nodes_modify pair: the arguments list NodeModifyDto requests, and the response
 * reports changes between old and current node states.
 */
using System.Collections.Generic;
using Brivimex.API;
using Brivimex.API.Commands;
using System.Linq;
using Brivimex.Segment.Service.Storage.Node.Dto;

namespace Brivimex.Segment.Service.Storage.Node.Commands
{
    [Name("nodes_modify")]
    public class NodesModifyArguments : EntityItems<NodeModifyDto>
    {
        public NodesModifyArguments()
        {
        }

        public NodesModifyArguments(NodeModifyDto item) : base(item)
        {
        }

        public NodesModifyArguments(IEnumerable<NodeModifyDto> items) : base(items)
        {
        }
    }

    [Name("nodes_modify")]
    public class NodesModifyResponse : EntityModifications<NodeDto>
    {
        public NodesModifyResponse()
        {
        }

        /// <summary>
        /// Pairs the current and old NodeDto sequences by Id through the inherited GetChanges and
        /// stores the result as a list built at construction time. The parameterless constructor
        /// does not set Changes here.
        /// </summary>
        public NodesModifyResponse(IEnumerable<NodeDto> current, IEnumerable<NodeDto> old)
        {
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
