/*
 * Defines the nodes_register pair: nodes to register are given by IPAddress through
 * EntityAddresses, and the response holds NodeRegisterDto entries. The constructors of both
 * classes forward to their base classes.
 */
using System.Collections.Generic;
using System.Net;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.Segment.Service.Storage.Node.Dto;

namespace Brivimex.Segment.Service.Storage.Node.Commands
{
    /// <summary>
    /// Takes addresses, unlike the string ids used by nodes_get or the names used by
    /// nodes_unregister.
    /// </summary>
    [Name("nodes_register")]
    public class NodesRegisterArguments : EntityAddresses
    {
        public NodesRegisterArguments()
        {
        }

        public NodesRegisterArguments(IPAddress address) : base(address)
        {
        }

        public NodesRegisterArguments(IEnumerable<IPAddress> addresses) : base(addresses)
        {
        }
    }

    [Name("nodes_register")]
    public class NodesRegisterResponse : EntityItems<NodeRegisterDto>
    {
        public NodesRegisterResponse()
        {
        }

        public NodesRegisterResponse(NodeRegisterDto dto) : base(dto)
        {
        }

        public NodesRegisterResponse(IEnumerable<NodeRegisterDto> dtos) : base(dtos)
        {
        }
    }
}
