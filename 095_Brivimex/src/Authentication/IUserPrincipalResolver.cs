/*
 * Resolves a principal from a name asynchronously; Invalidate takes either one name or a sequence.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivimex.Authentication
{
    public interface IUserPrincipalResolver
    {
        Task<IUserPrincipal> PrincipalResolve(string name);

        void Invalidate(string name);
        
        void Invalidate(IEnumerable<string> names);
    }
}
