/*
 * Asynchronous factory whose Task completes with the created instance.
 */
using System.Threading.Tasks;

namespace System
{
    public interface IFactoryAsync<TInstance>
    {
        Task<TInstance> Create();
    }
}
