/*
 * Defines the nodes_get pair: the arguments hold string node ids, and the response holds full
 * NodeDto records. Both classes only forward their constructors (empty, single value or sequence)
 * to the generic base classes, and both carry the same Name value.
 */
using System.Collections.Generic;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.Segment.Service.Storage.Node.Dto;

namespace Brivimex.Segment.Service.Storage.Node.Commands
{
    [Name("nodes_get")]
    public class NodesGetArguments : EntityIDs<string>
    {
        public NodesGetArguments()
        {
        }

        public NodesGetArguments(string id) : base(id)
        {
        }

        public NodesGetArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }

    [Name("nodes_get")]
    public class NodesGetResponse : EntityItems<NodeDto>
    {
        public NodesGetResponse()
        {
        }

        public NodesGetResponse(NodeDto item) : base(item)
        {
        }

        public NodesGetResponse(IEnumerable<NodeDto> items) : base(items)
        {
        }
    }
}
