/*
 * Stores and reads a long event id under a string key, asynchronously.
 */
namespace dralaria.driver.vault.service
{
    public interface IVaultRepository : IDisposable
    {
        public ValueTask UpdateVaultEventId(string id, long lastId, CancellationToken token);
        public ValueTask<long> GetVaultEventId(string id, CancellationToken token);
    }
}
