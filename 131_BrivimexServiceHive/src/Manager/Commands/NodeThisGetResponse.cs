/*
 * The reply that wraps a single NodeDto under the "node_this_get" command tag.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.Hive.Manager.Commands
{
    [Name("node_this_get")]
    public class NodeThisGetResponse : EntityItem<Dto.NodeDto>
    {
        public NodeThisGetResponse() { }

        public NodeThisGetResponse(Dto.NodeDto item)
        {
            Item = item;
        }
    }
}
