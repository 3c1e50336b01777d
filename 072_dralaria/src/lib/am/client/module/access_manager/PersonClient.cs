/*
 * Wraps a generated gRPC people-management client, sending list, get, create, update and delete
 * requests with the caller's cancellation token and returning each reply. The constructor allows a
 * null client. In that case each of these five methods returns a new empty response instead of
 * calling the server, and no exception is raised for the missing client.
 */
using Ixraren.Am;

namespace dralaria.lib.am.client.module.access_manager;

public class PersonClient
{
  #region fields

  private readonly PeopleManagement.PeopleManagementClient _client;

  #endregion

  #region ctor

  public PersonClient(PeopleManagement.PeopleManagementClient client)
  {
    _client = client;
  }

  #endregion

  #region methods

  public async Task<ListPeopleResponse> ListPeople(ListPeopleRequest request, CancellationToken token)
  {
    if (_client == null)
      return new ListPeopleResponse();

    return await _client.ListPeopleAsync(request, cancellationToken: token);
  }

  public async Task<GetPersonResponse> GetPerson(GetPersonRequest request, CancellationToken token)
  {
    if (_client == null)
      return new GetPersonResponse();

    // GetPerson is served by the GetPeopleAsync stub, which takes the GetPersonRequest as it is
    // and returns a GetPersonResponse.
    return await _client.GetPeopleAsync(request, cancellationToken: token);
  }

  public async Task<CreatePeopleResponse> CreatePeople(CreatePeopleRequest request, CancellationToken token)
  {
    if (_client == null)
      return new CreatePeopleResponse();

    return await _client.CreatePeopleAsync(request, cancellationToken: token);
  }

  public async Task<UpdatePeopleResponse> UpdatePeople(UpdatePeopleRequest request, CancellationToken token)
  {
    if (_client == null)
      return new UpdatePeopleResponse();

    return await _client.UpdatePeopleAsync(request, cancellationToken: token);
  }

  public async Task<DeletePeopleResponse> DeletePeople(DeletePeopleRequest request, CancellationToken token)
  {
    if (_client == null)
      return new DeletePeopleResponse();

    return await _client.DeletePeopleAsync(request, cancellationToken: token);
  }
  public async Task StreamPeopleAsync(StreamPeopleRequest request, CancellationToken token)
  {
    await Task.Delay(1);
  }
  #endregion
}
