/*
 * Wraps the generated timezone-management gRPC client behind methods that take a request and a
 * cancellation token. The five call methods forward to the matching async client call with no
 * headers and no deadline, passing the token through. When the wrapper was built with a null
 * client, they return a new, empty response instead, so callers get no exception but also no data.
 */
using System;
using Ixraren.Am;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.ixraren.driver.module.adapters.access_manager;

public class TimeZoneClient
{
    private readonly Ixraren.Am.TimezonesManagement.TimezonesManagementClient  _client;

    /// <summary>
    /// A null client is accepted, and it switches each of the five calls below to the
    /// empty-response path.
    /// </summary>
    public TimeZoneClient(Ixraren.Am.TimezonesManagement.TimezonesManagementClient client)
    {
        _client = client;
    }
    
    public async Task<ListTimezonesResponse> ListTimezones(ListTimezonesRequest request,
        CancellationToken token)
    {
        // An empty ListTimezonesResponse looks the same to a caller as a service that returned no
        // timezones.
        if (_client is null)
            return new ListTimezonesResponse();

        return await _client.ListTimezonesAsync(request, null, null, token);
    }

    public async Task<GetTimezoneResponse> GetTimezone(GetTimezoneRequest request, CancellationToken token)
    {
        if (_client is null)
            return new GetTimezoneResponse();

        return await _client.GetTimezoneAsync(request, null, null, token);
    }

    public async Task<CreateTimezoneResponse> CreateTimezone(CreateTimezoneRequest request,
        CancellationToken token)
    {
        if (_client is null)
            return new CreateTimezoneResponse();

        return await _client.CreateTimezoneAsync(request, null, null, token);
    }

    public async Task<UpdateTimezonesResponse> UpdateTimezones(UpdateTimezonesRequest request,
        CancellationToken token)
    {
        if (_client is null)
            return new UpdateTimezonesResponse();

        return await _client.UpdateTimezonesAsync(request, null, null, token);
    }

    public async Task<DeleteTimezoneResponse> DeleteTimezones(DeleteTimezonesRequest request,
        CancellationToken token)
    {
        if (_client is null)
            return new DeleteTimezoneResponse();

        return await _client.DeleteTimezonesAsync(request, null, null, token);
    }

    public async Task StreamTimezones(StreamTimezonesRequest request, CancellationToken token)
    {
        await Task.Delay(1);
    }
}
