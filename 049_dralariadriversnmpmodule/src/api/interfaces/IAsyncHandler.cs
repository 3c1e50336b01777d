/*
 * Contract for a cancellable asynchronous operation that completes without returning a value.
 */
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.snmp.module.api.interfaces;

public interface IAsyncHandler {
    Task Handle(CancellationToken token);
}
