/*
 * Passes list-updates requests to the gRPC data-updates client. It returns an empty
 * ListUpdatesResponse without any call when BaseClient, lacking a channel, supplied no client.
 */
using System.Threading;
using System.Threading.Tasks;
using Ixraren.Am.Dynamic;
using static Ixraren.Am.Dynamic.DataUpdates;

namespace dralaria.ixraren.driver.module.adapters.access_manager;

public class DynamicClient
{
    private readonly DataUpdatesClient _client;

    public DynamicClient(DataUpdatesClient client)
    {
        _client = client;
    }
    
    public async Task<ListUpdatesResponse> ListUpdates(ListUpdatesRequest request, CancellationToken token)
    {
        return _client == null ? new ListUpdatesResponse() : await _client.ListUpdatesAsync(request, default, null, token);
    }
}
