/*
 * Sends a batch of protobuf Any operations to the UpdateData gRPC service over the connection
 * manager's shared channel, after awaiting its authorization step.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Services;
using Google.Protobuf.WellKnownTypes;

namespace dralaria.driver.bastion3.module.api;

public class BastionUpdateDataClient : IBastionUpdateDataClient
{
    private readonly IBastionConnectionManager _connectionManager;

    public BastionUpdateDataClient(IBastionConnectionManager connectionManager)
    {
        _connectionManager = connectionManager;
    }

    public async ValueTask<UpdateDataResponse> UpdateDataAsync(IEnumerable<Any> operations, CancellationToken token)
    {
        // Authorization is awaited first; if it throws or is cancelled, no request is sent.
        await _connectionManager.EnsureAuthorizedAsync(token);

        var client = new UpdateDataService.UpdateDataServiceClient(_connectionManager.Channel);
        var request = new UpdateDataRequest();
        // The sequence is enumerated once here; an empty one still sends a request with no
        // operations.
        request.Operations.AddRange(operations);

        return await client.UpdateDataAsync(request, cancellationToken: token);
    }
}
