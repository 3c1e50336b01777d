/*
 * Wraps a generated gRPC levels-management client, forwarding list, get, create, update and delete
 * requests with the caller's cancellation token and returning the server's replies. When the
 * injected client is null, each of these five methods returns a new empty response of its own type
 * and makes no call. Callers cannot tell that case from an empty reply by looking at the response
 * alone.
 */
using Ixraren.Am;

namespace dralaria.lib.am.client.module.access_manager;

public class LevelClient
{
  #region fields

  private readonly LevelsManagement.LevelsManagementClient _client;

  #endregion

  #region ctor

  public LevelClient(LevelsManagement.LevelsManagementClient client)
  {
    _client = client;
  }

  #endregion

  #region methods

  public async Task<ListLevelsResponse> ListLevels(ListLevelsRequest request, CancellationToken token)
  {
    if (_client == null)
      return new ListLevelsResponse();

    return await _client.ListLevelsAsync(request, cancellationToken: token);
  }

  /// <summary>
  /// GetLevel and CreateLevels take singular request types, yet they pass them unchanged to the
  /// plural GetLevelsAsync and CreateLevelsAsync stubs.
  /// </summary>
  public async Task<GetLevelsResponse> GetLevel(GetLevelRequest request, CancellationToken token)
  {
    if (_client == null)
      return new GetLevelsResponse();

    return await _client.GetLevelsAsync(request, cancellationToken: token);
  }

  public async Task<CreateLevelsResponse> CreateLevels(CreateLevelRequest request, CancellationToken token)
  {
    if (_client == null)
      return new CreateLevelsResponse();

    return await _client.CreateLevelsAsync(request, cancellationToken: token);
  }

  public async Task<UpdateLevelsResponse> UpdateLevels(UpdateLevelsRequest request, CancellationToken token)
  {
    if (_client == null)
      return new UpdateLevelsResponse();

    return await _client.UpdateLevelsAsync(request, cancellationToken: token);
  }

  public async Task<DeleteLevelsResponse> DeleteLevels(DeleteLevelsRequest request, CancellationToken token)
  {
    if (_client == null)
      return new DeleteLevelsResponse();

    return await _client.DeleteLevelsAsync(request, cancellationToken: token);
  }
  public async Task StreamLevels(StreamLevelsRequest request, CancellationToken token)
  {
    await Task.Delay(1);
  }

  #endregion
}
