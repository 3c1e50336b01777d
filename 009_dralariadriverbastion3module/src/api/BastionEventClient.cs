/*
 * Reads protocol and device messages from the server behind the connection manager's channel,
 * either as a bounded history query or as a live subscription. Each method first awaits the
 * manager's authorization. Only then does it build a new generated client on the manager's shared
 * channel, so no call starts before authorization has completed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

using TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Services;

using Google.Protobuf.WellKnownTypes;

using Grpc.Core;

namespace dralaria.driver.bastion3.module.api;

public class BastionEventClient : IBastionEventClient
{
    private readonly IBastionConnectionManager _connectionManager;

    public BastionEventClient(
        IBastionConnectionManager connectionManager
    )
    {
        _connectionManager = connectionManager;
    }

    /// <summary>
    /// Sends an empty request and returns the Gid of the latest protocol message the server
    /// reports.
    /// </summary>
    public async Task<long> GetLastLogIdAsync(
        CancellationToken token)
    {
        await _connectionManager.EnsureAuthorizedAsync(token);

        var grpcClient =
            new ProtocolInfoService.ProtocolInfoServiceClient(_connectionManager.Channel);
        var lastLog =
            await grpcClient.GetLastProtocolMessageInfoAsync(
                new(), cancellationToken: token
            );
        return lastLog.Gid.Value;
    }

    /// <summary>
    /// Streams stored protocol messages selected by a last-global-id term. At most limit messages
    /// come back, removed ones are excluded, and each carries the four detail codes below.
    /// </summary>
    public async IAsyncEnumerable<ProtocolMessage> GetEventsStreamAsync(
        long lastId,
        int limit,
        [EnumeratorCancellation] CancellationToken token)
    {
        await _connectionManager.EnsureAuthorizedAsync(token);
        var grpcClient =
            new ProtocolInfoService.ProtocolInfoServiceClient(_connectionManager.Channel);

        // Terms holds Any values, so the typed term is packed before it is added.
        var searchTerm = new ProtocolMessageByLastGlobalIdSearchTerm
        {
            LastGid = lastId
        };
        var request = new GetMessagesRequest
        {
            Terms =
            {
                Any.Pack(searchTerm)
            },
            DetailCodes =
            {
                "AttachedPass",
                "AttachedPerson",
                "AttachedCard",
                "SourceDevice"
            },
            IncludeRemoved = false,
            QueryDescription = new()
            {
                Limit = limit,
                SortDescriptions =
                {
                    new SortDescriptionEntry
                    {
                        // With ascending order, the last message yielded has the highest gid in
                        // the batch.
                        FieldName = "ProtocolMessage.gid",
                        SortType = SortType.Ascending
                    }
                }
            }
        };
        // The using declaration disposes the streaming call when enumeration ends, throws or is
        // abandoned early.
        using var call = grpcClient.GetMessages(
            request,
            cancellationToken: token
        );

        var responseTask =
            call.ResponseStream.ReadAllAsync(token);

        // Responses without a Message are skipped, so a caller may get fewer than limit items.
        await foreach (var response in responseTask)
            if (response.Message is not null)
                yield return response.Message;
    }

    /// <summary>
    /// Yields device messages as the server pushes them, until the server closes the stream or the
    /// token is cancelled.
    /// </summary>
    public async IAsyncEnumerable<DeviceMessage> SubscribeToLiveEventsAsync(
        [EnumeratorCancellation] CancellationToken token)
    {
        await _connectionManager.EnsureAuthorizedAsync(token);

        var grpcClient =
            new MessageInfoService.MessageInfoServiceClient(_connectionManager.Channel);
        using var call =
            grpcClient.NewMessagesProcessed(
                new(),
                cancellationToken: token
            );

        var responseTask =
            call.ResponseStream.ReadAllAsync(token);

        await foreach (var response in responseTask)
        {
            // Each response carries a batch that is flattened, so batches of 2 and 3 messages
            // yield 5 items in order.
            foreach (var message in response.Messages)
                yield return message;
        }
    }
}
