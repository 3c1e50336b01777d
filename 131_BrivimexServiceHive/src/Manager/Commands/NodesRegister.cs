/*
 * A batch of registration requests is sent in, and the reply returns a result for each item. Each
 * result repeats its request, so a caller can match outcomes to the addresses it sent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.Hive.Manager.Commands
{
    [Name("nodes_register")]
    public class NodesRegisterArguments : EntityItems<Dto.NodeRegisterDto>
    {
        public NodesRegisterArguments() : base() { }
        public NodesRegisterArguments(Dto.NodeRegisterDto item) : base(item) { }
        public NodesRegisterArguments(IEnumerable<Dto.NodeRegisterDto> items) : base(items) { }
    }

    /// <summary>
    /// Each item is a NodeRegisterResultDto, so failures and successes are reported together in the
    /// same list.
    /// </summary>
    [Name("nodes_register")]
    public class NodesRegisterResponse : EntityItems<Dto.NodeRegisterResultDto>
    {
        public NodesRegisterResponse() { }
        public NodesRegisterResponse(Dto.NodeRegisterResultDto item) : base(item) { }
        public NodesRegisterResponse(IEnumerable<Dto.NodeRegisterResultDto> items) : base(items) { }
    }
}
