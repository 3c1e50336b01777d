/*
 * Forwards person list, get, create, update and delete requests to the gRPC people-management
 * client and returns its replies. BaseClient creates it with null when it has no channel, and
 * these methods then return a new empty response without calling anything.
 */
using System.Threading;
using System.Threading.Tasks;
using Ixraren.Am;
using static Ixraren.Am.PeopleManagement;

namespace dralaria.ixraren.driver.module.adapters.access_manager;

public class PersonClient
{
    private readonly PeopleManagementClient _client;

    public PersonClient(PeopleManagementClient client)
    {
        _client = client;
    }
    
    public async Task<ListPeopleResponse> ListPeople(ListPeopleRequest request, CancellationToken token)
    {
        // Only the cancellation token is passed on; headers and deadline stay unset, so no
        // per-call timeout applies.
        return _client == null ? new ListPeopleResponse() : await _client.ListPeopleAsync(request, default, null, token);
    }
    
    public async Task<GetPersonResponse> GetPerson(GetPersonRequest request, CancellationToken token)
    {
        // A single-person lookup goes through the server's GetPeople call. The null header
        // argument has the same effect as the default used by the other methods.
        return _client == null ? new GetPersonResponse() : await _client.GetPeopleAsync(request, null, null, token);
    }
    
    public async Task<CreatePeopleResponse> CreatePeople(CreatePeopleRequest request, CancellationToken token)
    {
        return _client == null ? new CreatePeopleResponse() : await _client.CreatePeopleAsync(request, default, null, token);
    }
    
    public async Task<UpdatePeopleResponse> UpdatePeople(UpdatePeopleRequest request, CancellationToken token)
    {
        return _client == null ? new UpdatePeopleResponse() : await _client.UpdatePeopleAsync(request, default, null, token);
    }

    public async Task<DeletePeopleResponse> DeletePeople(DeletePeopleRequest request, CancellationToken token)
    {
        return _client == null ? new DeletePeopleResponse() : await _client.DeletePeopleAsync(request, default, null, token);
    }

    public async Task StreamPeopleAsync(StreamPeopleRequest request, CancellationToken token)
    {
       await Task.Delay(1);
    }
}
