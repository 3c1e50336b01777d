/*
 * Event payload named nodes_unregistered carrying one or many full NodeDto items through the
 * EntityItems base constructors.
 */
namespace Brivimex.Segment.Service.Storage.Node.Events;

using Dto;

[global::System.Name("nodes_unregistered")]
public class NodesUnregisteredEvent: EntityItems<NodeDto>
{
    public NodesUnregisteredEvent() {}
    public NodesUnregisteredEvent(NodeDto item): base(item) {}
    public NodesUnregisteredEvent(IEnumerable<NodeDto> items): base(items) {}
}
