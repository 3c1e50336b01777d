/*
 * Wraps the generated gRPC department-management client so that callers get either the server's
 * reply or an empty response object in place of a call. BaseClient passes null here when it could
 * not open a channel, so every request-reply method checks the field before using it.
 */
using System.Threading;
using System.Threading.Tasks;
using Ixraren.Am;
using static Ixraren.Am.DepartmentManagement;

namespace dralaria.ixraren.driver.module.adapters.access_manager;

public class DepartmentClient
{
    /// <summary>
    /// Null when BaseClient had no channel; each request-reply method tests it rather than failing.
    /// </summary>
    private readonly DepartmentManagementClient _client;

    public DepartmentClient(DepartmentManagementClient client)
    {
        _client = client;
    }

    public async Task<ListDepartmentsResponse> ListDepartments(ListDepartmentsRequest request,
        CancellationToken token)
    {
        // Headers and deadline are left unset, and only the cancellation token reaches the call,
        // so cancelling the token ends the request.
        return _client == null ? new ListDepartmentsResponse() : await _client.ListDepartmentsAsync(request, default, null, token);
    }
    
    public async Task<GetDepartmentsResponse> GetDepartment(GetDepartmentsRequest request,
       CancellationToken token)
    {
        return _client == null ? new GetDepartmentsResponse() : await _client.GetDepartmentsAsync(request, default, null, token);
    }
    
    public async Task<CreateDepartmentsResponse> CreateDepartments(CreateDepartmentsRequest request,
        CancellationToken token)
    {
        return _client == null ? new CreateDepartmentsResponse() : await _client.CreateDepartmentsAsync(request, default, null, token);
    }
    
    public async Task<UpdateDepartmentsResponse> UpdateDepartments(UpdateDepartmentsRequest request,
        CancellationToken token)
    {
        return _client == null ? new UpdateDepartmentsResponse() : await _client.UpdateDepartmentsAsync(request, default, null, token);
    }

    public async Task<DeleteDepartmentsResponse> DeleteDepartments(DeleteDepartmentsRequest request,
        CancellationToken token)
    {
        return _client == null ? new DeleteDepartmentsResponse() : await _client.DeleteDepartmentsAsync(request, default, null, token);
    }
    
    public async Task StreamDepartments(StreamDepartmentsRequest request, CancellationToken token)
    {
       await Task.Delay(1);
    }
}
