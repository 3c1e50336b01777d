using System.Collections.Generic;
using System.Linq;
using Brivimex.Service.Hive.Dto;

namespace Brivimex.Service.Hive.Manager.Events
{
    /// <summary>   A nodes registered event. </summary>
    [Name("nodes_registered")]
    public class NodesRegisteredEvent : EntityItems<NodeDto>
    {
        /// <summary>   Initializes a new instance of the <see cref="NodesRegisteredEvent"/> class. </summary>
        public NodesRegisteredEvent()
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodesRegisteredEvent"/> class. </summary>
        /// <param name="item"> The item. </param>
        public NodesRegisteredEvent(IEnumerable<NodeDto> item)
            : base(item)
        {
        }
    }

    /// <summary>   A nodes modified event. </summary>
    [Name("nodes_modified")]
    public class NodesModifiedEvent : EntityModifications<NodeDto>
    {
        /// <summary>   Initializes a new instance of the <see cref="NodesModifiedEvent"/> class. </summary>
        public NodesModifiedEvent()
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodesModifiedEvent"/> class. </summary>
        /// <param name="changes">  The changes. </param>
        public NodesModifiedEvent(IEnumerable<EntityModification<NodeDto>> changes)
        {
            // ToList walks the sequence once and stores a separate list. Later changes to the
            // source, or a lazy query re-running, do not alter the event's changes. A null
            // sequence throws here rather than leaving Changes unset.
            Changes = changes.ToList();
        }
    }

    /// <summary>   A nodes unregistered event. </summary>
    [Name("nodes_unregistered")]
    public class NodesUnregisteredEvent : EntityItems<NodeDto>
    {
        /// <summary>   Initializes a new instance of the <see cref="NodesUnregisteredEvent"/> class. </summary>
        public NodesUnregisteredEvent()
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodesUnregisteredEvent"/> class. </summary>
        /// <param name="item"> The item. </param>
        public NodesUnregisteredEvent(NodeDto item)
            : base(item)
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodesUnregisteredEvent"/> class. </summary>
        /// <param name="item"> The item. </param>
        public NodesUnregisteredEvent(IEnumerable<NodeDto> item)
            : base(item)
        {
        }
    }

    /// <summary>   A node connected event. </summary>
    [Name("node_connected")]
    public class NodeConnectedEvent : EntityItem<NodeDto>
    {
        /// <summary>   Initializes a new instance of the <see cref="NodeConnectedEvent"/> class. </summary>
        public NodeConnectedEvent()
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodeConnectedEvent"/> class. </summary>
        /// <param name="item"> The item. </param>
        public NodeConnectedEvent(NodeDto item)
        {
            // The node is assigned through the Item property, not passed to the base constructor.
            // The parameterless constructor leaves Item unset so a deserializer can fill it.
            Item = item;
        }
    }

    /// <summary>   A node disconnected event. </summary>
    [Name("node_disconnected")]
    public class NodeDisconnectedEvent : EntityItem<NodeDto>
    {
        /// <summary>   Initializes a new instance of the <see cref="NodeDisconnectedEvent"/> class. </summary>
        public NodeDisconnectedEvent()
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodeDisconnectedEvent"/> class. </summary>
        /// <param name="item"> The item. </param>
        public NodeDisconnectedEvent(NodeDto item)
        {
            // This mirrors the connected event and carries the single node the notification is
            // about. The same assignment through Item applies here.
            Item = item;
        }
    }
}
