using Brivimex.Service.Hive.Dto;

namespace Brivimex.Service.Hive.Node.Events
{
    /// <summary>   A node modified event. </summary>
    [Name("modified")]
    public class NodeModifiedEvent : EntityModification<NodeDto>
    {
        /// <summary>   Initializes a new instance of the <see cref="NodeModifiedEvent"/> class. </summary>
        public NodeModifiedEvent()
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodeModifiedEvent"/> class. </summary>
        /// <param name="current">  The current. </param>
        /// <param name="old">      The old. </param>
        public NodeModifiedEvent(NodeDto current, NodeDto old)
        {
            // Both snapshots are stored as given. Old holds the node before the change and Current
            // holds it after. Swapping the arguments would report the change in reverse.
            Current = current;
            Old     = old;
        }
    }
}
