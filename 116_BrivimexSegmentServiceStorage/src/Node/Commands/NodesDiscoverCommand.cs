/*
 * Defines the argument and result classes for nodes_discover. The arguments carry NodeType values
 * through EntityTypes, and the response lists NodeInfo items; its constructors forward no items,
 * one item or many items to the base class.
 */
using System.Collections.Generic;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.Hive;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Node.Commands
{
    [Name("nodes_discover")]
    public class NodesDiscoverArguments : EntityTypes<NodeType>
    {
    }

    [Name("nodes_discover")]
    public class NodesDiscoverResponse : EntityItems<NodeInfo>
    {
        public NodesDiscoverResponse()
        {
        }

        public NodesDiscoverResponse(NodeInfo item) : base(item)
        {
        }

        public NodesDiscoverResponse(IEnumerable<NodeInfo> items) : base(items)
        {
        }
    }
}
