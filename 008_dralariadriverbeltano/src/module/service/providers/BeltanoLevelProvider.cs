/*
 * Presents the IDataProvider<Level> surface for this driver: single lookup by uid, probe matching,
 * full enumeration and paged variants. Each member declared here is expression-bodied with a
 * throw, so NotImplementedException is raised at the call itself.
 */
using dralaria.boilerplate.data.service;
using dralaria.driver.beltano.module.api;
using Microsoft.Extensions.Logging;
using dralaria.boilerplate.data.model;

namespace dralaria.driver.beltano.module.service.providers
{

    public partial class BeltanoLevelProvider : IDataProvider<Level>
    {
        public BeltanoLevelProvider(
          IBeltanoApi api,
          ILogger logger
          )
        {
        }

        // The server's levels are not read: IBeltanoApi.GetAllLevels is not implemented.
        public ValueTask<Level?> Get(string uid, CancellationToken token) => throw new NotImplementedException();
        /// <summary>
        /// No async iterator is involved, so the exception comes when GetAll is invoked, before any
        /// enumerator exists. A caller's try block must wrap the call, not only the await foreach.
        /// </summary>
        public IAsyncEnumerable<Level?> GetAll(CancellationToken token) => throw new NotImplementedException();
        public ValueTask<Level?> Find(Level probe, CancellationToken token) => throw new NotImplementedException();
        public IAsyncEnumerable<Level?> FindAll(Level? probe, CancellationToken token) => throw new NotImplementedException();
        public IAsyncEnumerable<Level?> FindAll(Level?[] probe, CancellationToken token) => throw new NotImplementedException();
        /// <summary>
        /// The paged variants behave the same way: they throw at invocation and never produce a
        /// PagedResponse.
        /// </summary>
        public IAsyncEnumerable<PagedResponse<Level?>> GetAllPaged(CancellationToken token) => throw new NotImplementedException();
        public IAsyncEnumerable<PagedResponse<Level?>> FindAllPaged(Level? probe, CancellationToken token) => throw new NotImplementedException();
        public IAsyncEnumerable<PagedResponse<Level?>> FindAllPaged(Level?[] probe, CancellationToken token) => throw new NotImplementedException();
    }
}
