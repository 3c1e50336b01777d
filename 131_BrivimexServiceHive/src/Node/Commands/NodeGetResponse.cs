using Brivimex.Service.Hive.Dto;

namespace Brivimex.Service.Hive.Node.Commands
{
    /// <summary>   Response to the get command. </summary>
    [Name("get")]
    public class NodeGetResponse : EntityItem<NodeDto>
    {
        /// <summary>   Initializes a new instance of the <see cref="NodeGetResponse"/> class. </summary>
        public NodeGetResponse()
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodeGetResponse"/> class. </summary>
        /// <param name="item"> The item. </param>
        public NodeGetResponse(NodeDto item)
            : base(item)
        {
        }
    }
}
