/*
 * Unregisters nodes by name and returns the NodeDto of each node removed. The constructors accept
 * one name or many.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.Hive.Manager.Commands
{
    [Name("nodes_unregister")]
    public class NodesUnregisterArguments : EntityNames
    {
        public NodesUnregisterArguments() : base() { }
        public NodesUnregisterArguments(string name) : base(name) { }
        public NodesUnregisterArguments(IEnumerable<string> names) : base(names) { }
    }

    /// <summary>
    /// The reply carries full node records, not just names, so callers can see which node each
    /// removal affected.
    /// </summary>
    [Name("nodes_unregister")]
    public class NodesUnregisterResponse : EntityItems<Dto.NodeDto>
    {
        public NodesUnregisterResponse() { }
        public NodesUnregisterResponse(Dto.NodeDto item) : base(item) { }
        public NodesUnregisterResponse(IEnumerable<Dto.NodeDto> items) : base(items) { }
    }
}
