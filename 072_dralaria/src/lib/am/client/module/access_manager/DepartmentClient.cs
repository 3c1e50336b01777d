/*
 * Wraps a generated gRPC department-management client and passes each list, get, create, update or
 * delete request to it with the caller's cancellation token, returning the server's reply. Each of
 * these five methods checks the injected client first. When it is null, the method returns a new
 * empty response without calling the server. An empty response can therefore mean there is no
 * client, not only an empty answer from the server.
 */
using Ixraren.Am;

namespace dralaria.lib.am.client.module.access_manager;

public class DepartmentClient
{
  #region fields

  private readonly DepartmentManagement.DepartmentManagementClient _client;

  #endregion

  #region ctor

  /// <summary>
  /// A null client is accepted here, and the methods test for it on every call instead of failing
  /// at construction.
  /// </summary>
  public DepartmentClient(DepartmentManagement.DepartmentManagementClient client)
  {
    _client = client;
  }

  #endregion

  #region methods

  public async Task<ListDepartmentsResponse> ListDepartments(ListDepartmentsRequest request, CancellationToken token)
  {
    if (_client == null)
      return new ListDepartmentsResponse();

    // The token goes in as the named cancellationToken argument, so cancelling ends the awaited
    // call with an exception rather than with the empty fallback.
    return await _client.ListDepartmentsAsync(request, cancellationToken: token);
  }

  public async Task<GetDepartmentsResponse> GetDepartment(GetDepartmentsRequest request, CancellationToken token)
  {
    if (_client == null)
      return new GetDepartmentsResponse();

    return await _client.GetDepartmentsAsync(request, cancellationToken: token);
  }

  public async Task<CreateDepartmentsResponse> CreateDepartments(CreateDepartmentsRequest request, CancellationToken token)
  {
    if (_client == null)
      return new CreateDepartmentsResponse();

    return await _client.CreateDepartmentsAsync(request, cancellationToken: token);
  }

  public async Task<UpdateDepartmentsResponse> UpdateDepartments(UpdateDepartmentsRequest request, CancellationToken token)
  {
    if (_client == null)
      return new UpdateDepartmentsResponse();

    return await _client.UpdateDepartmentsAsync(request, cancellationToken: token);
  }

  public async Task<DeleteDepartmentsResponse> DeleteDepartments(DeleteDepartmentsRequest request, CancellationToken token)
  {
    if (_client == null)
      return new DeleteDepartmentsResponse();

    return await _client.DeleteDepartmentsAsync(request, cancellationToken: token);
  }

  public async Task StreamDepartments(StreamDepartmentsRequest request, CancellationToken token)
  {
    await Task.Delay(1);
  }

  #endregion
}
