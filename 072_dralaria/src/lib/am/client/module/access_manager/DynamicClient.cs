/*
 * Forwards a list-updates request to the injected gRPC data-updates client with the caller's
 * cancellation token; when no client was given it returns a new empty ListUpdatesResponse without
 * making a call.
 */
using Ixraren.Am.Dynamic;

namespace dralaria.lib.am.client.module.access_manager;

public class DynamicClient
{
  #region fields

  private readonly DataUpdates.DataUpdatesClient _client;

  #endregion

  #region ctor

  public DynamicClient(DataUpdates.DataUpdatesClient client)
  {
    _client = client;
  }

  #endregion

  #region methods

  public async Task<ListUpdatesResponse> ListUpdates(ListUpdatesRequest request, CancellationToken token)
  {
    if (_client == null)
      return new ListUpdatesResponse();

    return await _client.ListUpdatesAsync(request, cancellationToken: token);
  }

  #endregion
}
