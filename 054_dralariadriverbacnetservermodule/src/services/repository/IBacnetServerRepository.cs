/*
 * Disposable store that reads and updates the online state of binary inputs by instance number.
 */
namespace dralaria.driver.bacnet_server.module.services.repository
{
    public interface IBacnetServerRepository : IDisposable
    {
        ValueTask<BacnetBinaryInputState> GetBinaryInputStateAsync(int instance, CancellationToken token);
        ValueTask UpdateBinaryInputState(int instance, bool isOnline, CancellationToken token);
    }
}
