/*
 * Persists and retrieves a long event id for each site, keyed by the site id string.
 */
namespace dralaria.driver.protege.service
{
    public interface IProtegeRepository : IDisposable
    {
        ValueTask UpdateProtegeEventId(string idSite, long id, CancellationToken token);
        ValueTask<long> GetProtegeEventId(string idSite, CancellationToken token);
    }
}
