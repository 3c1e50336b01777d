/*
 * Builds a child unit id of the form "{parentUid}/{type}.{n}", where n is one more than the
 * largest numeric suffix among the parent's children. When no node is given, or the parent has no
 * children, n is 0. The async variant yields once and then runs the same synchronous logic.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.lib.core.module.services ;

internal class AxIdGen : IUidGenerator<IUnit>
{
    public Guid   ServiceUid { get; } = Guid.NewGuid();
    public string   AsmName => "dralaria";

    public string CreateId(string parentUid, string type, IUnit node) {
        var max = 0;
        if (node != null) {
            var parent = node.GetNode(parentUid);
            if (parent == null) {
                throw new Exception("Parent is null");
            }
            var children = parent.GetChildren();
            if (children.Any()) {
                // The suffix is the text after the last '.', and text that does not parse counts
                // as 0. For example, children "a/x.0" and "a/y.3" give a max of 3, so the next id
                // is "a/t.4".
                max = children.Max((u) => int.TryParse(u.Uid.AsSpan(u.Uid.LastIndexOf('.')+1), out var r) ? r : 0 );
                max++ ;
            }
        }
        return $"{parentUid}/{type}.{max}";
    }

    async ValueTask<string> IUidGenerator<IUnit>.CreateIdAsync(string parentUid, string type, IUnit node)
    {
        await Task.Yield() ;
        return CreateId(parentUid, type, node);
    }

    public void Dispose() {
        
    }
}
