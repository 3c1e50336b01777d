/*
 * Generates string ids for a node from its parent uid and type, with sync and async forms.
 */
using dralaria.primitives.poco.interfaces;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace dralaria.primitives.service.interfaces;

public interface IUidGenerator<TNode> : IService
{
    public ValueTask<string> CreateIdAsync(string parentUid, string type, TNode node);
 
    public string CreateId(string parentUid, string type, TNode node);
}
