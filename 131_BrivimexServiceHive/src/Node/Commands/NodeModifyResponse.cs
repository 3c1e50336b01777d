using Brivimex.Service.Hive.Dto;

namespace Brivimex.Service.Hive.Node.Commands
{
    /// <summary>   Response to the modify command. </summary>
    [Name("modify")]
    public class NodeModifyResponse : EntityModification<NodeDto>
    {
        /// <summary>   Initializes a new instance of the <see cref="NodeModifyResponse"/> class. </summary>
        public NodeModifyResponse()
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodeModifyResponse"/> class. </summary>
        /// <param name="current">  The current. </param>
        /// <param name="old">      The old. </param>
        public NodeModifyResponse(NodeDto current, NodeDto old)
        {
            // The response uses the same current and old pair as the modified event. Callers can
            // compare the two to see what the modify command actually changed.
            Current = current;
            Old     = old;
        }
    }
}
