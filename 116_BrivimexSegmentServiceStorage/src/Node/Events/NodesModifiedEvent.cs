/*
 * Event payload named nodes_modified whose changes pair current and old nodes by Id through
 * GetChanges, then materialize into a list.
 */
namespace Brivimex.Segment.Service.Storage.Node.Events;


using Dto;

[global::System.Name("nodes_modified")]
public class NodesModifiedEvent: EntityModifications<NodeDto>
{
    public NodesModifiedEvent() {}
    public NodesModifiedEvent(IEnumerable<NodeDto> current, IEnumerable<NodeDto> old)
    {
        Changes = GetChanges(current, old, x => x.Id).ToList();
    }
}
