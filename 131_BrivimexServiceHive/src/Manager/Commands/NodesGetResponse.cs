/*
 * The reply for the "nodes_get" command. It holds zero, one or many NodeDto items through the
 * EntityItems base constructors.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.Hive.Manager.Commands
{
    [Name("nodes_get")]
    public class NodesGetResponse : EntityItems<Dto.NodeDto>
    {
        public NodesGetResponse() { }
        public NodesGetResponse(Dto.NodeDto item) : base(item) { }
        public NodesGetResponse(IEnumerable<Dto.NodeDto> items) : base(items) { }
    }
}
