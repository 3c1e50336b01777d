/*
 * A batch of probe requests is sent in, and the reply returns one result per probe. The
 * constructors accept no items, a single item or a sequence of them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.Hive.Manager.Commands
{
    /// <summary>
    /// Each item is a NodeProbeDto that holds only the address to probe.
    /// </summary>
    [Name("nodes_probe")]
    public class NodesProbeArguments : EntityItems<Dto.NodeProbeDto>
    {
        public NodesProbeArguments() : base() { }
        public NodesProbeArguments(Dto.NodeProbeDto item) : base(item) { }
        public NodesProbeArguments(IEnumerable<Dto.NodeProbeDto> items) : base(items) { }
    }

    [Name("nodes_probe")]
    public class NodesProbeResponse : EntityItems<Dto.NodeProbeResultDto>
    {
        public NodesProbeResponse() : base() { }
        public NodesProbeResponse(Dto.NodeProbeResultDto item) : base(item) { }
        public NodesProbeResponse(IEnumerable<Dto.NodeProbeResultDto> items) : base(items) { }
    }
}
