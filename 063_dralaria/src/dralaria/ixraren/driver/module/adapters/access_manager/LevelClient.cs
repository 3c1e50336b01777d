/*
 * Thin wrapper over the gRPC levels-management client: each request-reply method forwards its
 * request with the caller's cancellation token and returns the server's reply. When constructed
 * with null, as BaseClient does when no channel could be opened, those methods return a new empty
 * response instead, so callers see no results rather than an exception.
 */
using System.Threading;
using System.Threading.Tasks;
using Ixraren.Am;
using static Ixraren.Am.LevelsManagement;

namespace dralaria.ixraren.driver.module.adapters.access_manager;

public class LevelClient
{
    private readonly LevelsManagementClient _client;

    public LevelClient(LevelsManagementClient client)
    {
        _client = client;
    }
    
    public async Task<ListLevelsResponse> ListLevels(ListLevelsRequest request, CancellationToken token)
    {
        // On the null-client path the empty response carries only default field values, so a
        // caller cannot tell it apart from a server reply that had nothing in it.
        return _client == null ? new ListLevelsResponse() : await _client.ListLevelsAsync(request, default, null, token);
    }
    
    public async Task<GetLevelsResponse> GetLevel(GetLevelRequest request, CancellationToken token)
    {
        return _client == null ? new GetLevelsResponse() : await _client.GetLevelsAsync(request, default, null, token);
    }
    
    public async Task<CreateLevelsResponse> CreateLevels(CreateLevelRequest request, CancellationToken token)
    {
        return _client == null ? new CreateLevelsResponse() : await _client.CreateLevelsAsync(request, default, null, token);
    }
    
    public async Task<UpdateLevelsResponse> UpdateLevels(UpdateLevelsRequest request, CancellationToken token)
    {
        return _client == null ? new UpdateLevelsResponse() : await _client.UpdateLevelsAsync(request, default, null, token);
    }
    
    public async Task<DeleteLevelsResponse> DeleteLevels(DeleteLevelsRequest request, CancellationToken token)
    {
        return _client == null ? new DeleteLevelsResponse() : await _client.DeleteLevelsAsync(request, default, null, token);
    }
    
    public async Task StreamLevels(StreamLevelsRequest request, CancellationToken token)
    {
       await Task.Delay(1);
    }
}
