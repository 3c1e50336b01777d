/*
 * Wraps the TimezonesManagement client so callers make awaitable calls with a request and a
 * CancellationToken, which is forwarded as the call's cancellation token. When the wrapped client
 * is null, each call returns a freshly constructed empty response and does not contact the
 * service. In that case callers get default-valued fields rather than an exception.
 */
using Ixraren.Am;
using static Ixraren.Am.TimezonesManagement;

namespace dralaria.lib.am.client.module.access_manager;

public class TimeZoneClient
{
    private readonly TimezonesManagementClient _client;

    public TimeZoneClient(TimezonesManagementClient client)
    {
        _client = client;
    }

    /// <summary>
    /// Responses are returned exactly as the service sends them; no paging or filtering is applied
    /// here.
    /// </summary>
    public async Task<ListTimezonesResponse> ListTimezones(ListTimezonesRequest request, CancellationToken token)
    {
        return _client == null ? new ListTimezonesResponse() : await _client.ListTimezonesAsync(request, cancellationToken:token);
    }

    public async Task<GetTimezoneResponse> GetTimezone(GetTimezoneRequest request, CancellationToken token)
    {
        return _client == null ? new GetTimezoneResponse() : await _client.GetTimezoneAsync(request, cancellationToken:token);
    }

    public async Task<CreateTimezoneResponse> CreateTimezone(CreateTimezoneRequest request, CancellationToken token)
    {
        return _client == null ? new CreateTimezoneResponse() : await _client.CreateTimezoneAsync(request, cancellationToken:token);
    }

    public async Task<UpdateTimezonesResponse> UpdateTimezones(UpdateTimezonesRequest request, CancellationToken token)
    {
        return _client == null ? new UpdateTimezonesResponse() : await _client.UpdateTimezonesAsync(request, cancellationToken:token);
    }

    public async Task<DeleteTimezoneResponse> DeleteTimezones(DeleteTimezonesRequest request, CancellationToken token)
    {
        return _client == null ? new DeleteTimezoneResponse() : await _client.DeleteTimezonesAsync(request, cancellationToken:token);
    }
    
    public async Task StreamTimezones(Ixraren.Am.StreamTimezonesRequest request, CancellationToken token)
    {
        await Task.Delay(1);
    }
}
