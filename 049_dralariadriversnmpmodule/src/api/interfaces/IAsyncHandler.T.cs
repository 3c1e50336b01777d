/*
 * Contract for a cancellable asynchronous operation that produces a value of type T.
 */
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.snmp.module.api.interfaces;

public interface IAsyncHandler<T> {
    Task<T> Handle(CancellationToken token);
}
