/*
 * Defines the nodes_unregister pair: nodes are selected by name through EntityNames rather than by
 * id, and the response returns NodeDto records, passed to the base class as one item or as a
 * sequence.
 */
using System.Collections.Generic;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.Segment.Service.Storage.Node.Dto;

namespace Brivimex.Segment.Service.Storage.Node.Commands
{
    [Name("nodes_unregister")]
    public class NodesUnregisterArguments : EntityNames
    {
        public NodesUnregisterArguments()
        {
        }

        public NodesUnregisterArguments(string name) : base(name)
        {
        }

        public NodesUnregisterArguments(IEnumerable<string> names) : base(names)
        {
        }
    }

    [Name("nodes_unregister")]
    public class NodesUnregisterResponse : EntityItems<NodeDto>
    {
        public NodesUnregisterResponse()
        {
        }

        public NodesUnregisterResponse(NodeDto dto) : base(dto)
        {
        }

        public NodesUnregisterResponse(IEnumerable<NodeDto> dtos) : base(dtos)
        {
        }
    }
}
