/*
 * Passes a PassageRequest with the caller's token to the Pass call of the injected gRPC passage
 * client and returns its reply, or returns a new empty PassageResponse when no client was
 * injected.
 */
using Ixraren.Am.Internal;

namespace dralaria.lib.am.client.module.access_manager;

public class PassageClient
{
  #region fields

  private readonly Passage.PassageClient _client;

  #endregion

  #region ctor

  public PassageClient(Passage.PassageClient client)
  {
    _client = client;
  }

  #endregion

  #region methods

  public async Task<PassageResponse> Pass(PassageRequest request, CancellationToken token)
  {
    if (_client == null)
      return new PassageResponse();

    return await _client.PassAsync(request, cancellationToken: token);
  }

  #endregion
}
