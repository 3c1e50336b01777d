/*
 * Event payload named nodes_registered that wraps one or many NodeRegisterDto items through the
 * EntityItems base constructors, or starts empty.
 */
namespace Brivimex.Segment.Service.Storage.Node.Events;


using Dto;

[global::System.Name("nodes_registered")]
public class NodesRegisteredEvent: EntityItems<NodeRegisterDto>
{
    public NodesRegisteredEvent() {}
    public NodesRegisteredEvent(NodeRegisterDto item): base(item) {}
    public NodesRegisteredEvent(IEnumerable<NodeRegisterDto> items): base(items) {}
}
