/*
 * Queries the Orion server, through the root's transport, about one access control node: whether
 * it is configured, the progress of reading its configuration, and deletion of its keys. Each
 * request names the node by the address of its Port parent, the address of its Pult parent and its
 * own address. Configuration status comes back as the direct reply to WriteCoreAsync. Read
 * progress and key deletion answers arrive as packets that a transport subscription picks out by
 * method name, so the subscription is opened before the request is written. Failures are mostly
 * returned as an ApiResult with a false flag and a message.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.module.models;
using dralaria.driver.sdk_orion.sdk_orion_run;
using dralaria.lib.driver.utility;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.sdk_orion.module.api;

internal class AcsConfigurationApi
{
    /// <summary>
    /// Supplies the transport and the lookup that maps an answer's address fields to a known node.
    /// </summary>
    private readonly RunModule.OrionRoot _root;
    private readonly Microsoft.Extensions.Logging.ILogger _logger;
    private readonly IOrionApiFactory _apiFactory;
    /// <summary>
    /// Only TransportTimeout is read, as the idle limit for configuration reading.
    /// </summary>
    private readonly Microsoft.Extensions.Options.IOptions<OrionOptions> _options;

    /// <summary>
    /// Resolved on every access rather than cached, so a transport set on the root later is picked
    /// up. It throws CoreException while that transport is null, and each request method reaches
    /// this first.
    /// </summary>
    internal RunModule.Transport Transport =>
        _root.Transport ?? throw new CoreException("Transport is not initialized");

    /// <summary>
    /// Taken from the transport's server endpoint, so it throws the same way when there is no
    /// transport.
    /// </summary>
    internal string IpAddress => Transport.ServerEndPoint.Address.ToString();

    public AcsConfigurationApi(Microsoft.Extensions.Logging.ILogger logger, RunModule.OrionRoot root, IOrionApiFactory apiFactory, Microsoft.Extensions.Options.IOptions<OrionOptions> options)
    {
        _logger = logger;
        _root = root;
        _apiFactory = apiFactory;
        _options = options;
    }

    /// <summary>
    /// Sends GetDeviceConfigurationStatus with an empty struct and searches the reply's DEVICELIST
    /// for the entry whose COMPORT, PKUADDRESS and DEVICEADDRESS all equal this node's port, pult
    /// and address. For example, port 1, pult 2 and address 5 match only an entry holding exactly
    /// 1, 2 and 5. That entry's DeviceConfigurationStatus flag becomes the AcsStatus.
    /// </summary>
    public async ValueTask<ApiResult<AcsStatus>> GetConfigurationStatus(RunModule.ACS acs, CancellationToken token)
    {
        var packet = await Transport.WriteCoreAsync(
            new RunModule.OrionPacket(
                "GetDeviceConfigurationStatus",
                true,
                new[]
                {
                    new RunModule.RPCStruct()
                }),
            token);

        // A null reply becomes a failure result instead of an exception.
        if (packet == null)
        {
            _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to read configuration status",
                nameof(AcsConfigurationApi));
            return new ApiResult<AcsStatus>(false, default, "Failed to read configuration status");
        }

        var port = acs.GetParent<RunModule.Port>().Address;
        var pult = acs.GetParent<RunModule.Pult>().Address;
        var address = acs.Address;

        var result = packet.Navigate<RunModule.RPCArray>(0, "DEVICELIST")
            .Values
            .FirstOrDefault(d =>
                d.Navigate<RunModule.RPCInt>("COMPORT").Value == port
                && d.Navigate<RunModule.RPCInt>("PKUADDRESS").Value == pult
                && d.Navigate<RunModule.RPCInt>("DEVICEADDRESS").Value == address);

        // No entry carries all three addresses, so a failure is returned with the node's Uid
        // logged.
        if (result == null)
        {
            _logger.LogError(Notices.Driver.LogId,
                "[{service}] Failed to read configuration status for the node. Uid: {uid}",
                nameof(AcsConfigurationApi), acs.Uid);
            return new ApiResult<AcsStatus>(false, default, "Failed to read configuration status for the node");
        }

        var configured = result.Navigate<RunModule.RPCBool>("DeviceConfigurationStatus").Value;

        return new ApiResult<AcsStatus>(true, new AcsStatus(configured), "");
    }

    /// <summary>
    /// Yields one successful ApiResult per progress packet for this node and stops after the packet
    /// that reports 100. The first malformed packet, unknown address or non-blank Comment yields a
    /// single failure and ends the stream.
    /// </summary>
    public async IAsyncEnumerable<ApiResult> ReadConfiguration(RunModule.ACS acs, [EnumeratorCancellation] CancellationToken token)
    {
        RunModule.Subscription<RunModule.OrionPacket>? subscription = null;
        CancellationTokenSource? linkedCts = null;

        try
        {
            // Subscribing happens before the read request is sent, so a progress packet
            // that arrives quickly is still seen by this subscription.
            subscription = Transport.Subscribe(x => x.MethodName == "ReadConfigurationResult");

            // The node builds and sends its own request, using WriteCoreAsync as the writer.
            await acs.ProcessReadConfigurationAsync(Transport.WriteCoreAsync);

            linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token);

            // The watchdog cancels linkedCts when TransportTimeout passes without a Reset, and so
            // does cancelling the caller's token. The resulting cancellation from ReadAllAsync is
            // not caught here and reaches the caller. Because the watchdog is declared inside the
            // try, it is disposed before the finally disposes linkedCts.
            using var watchdog = new WatchdogCancellationToken(linkedCts, _options.Value.TransportTimeout);

            await foreach (var packet in subscription.Reader.ReadAllAsync(linkedCts.Token))
            {
                if (packet.Values[0] is not RunModule.RPCStruct result)
                {
                    _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to read answer of configuration",
                        nameof(AcsConfigurationApi));
                    yield return new ApiResult(false, "Failed to read answer of configuration");
                    break;
                }

                if (!_root.TryFindAcsDeviceByAddress(result, out var node))
                {
                    _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to find node by address",
                        nameof(AcsConfigurationApi));
                    yield return new ApiResult(false, "Failed to find node by address");
                    break;
                }

                // Answers for other nodes share the same method name. They are skipped before the
                // Reset, so they do not extend the timeout.
                if (node.Uid != acs.Uid)
                    continue;

                var error = result.Navigate<RunModule.RPCString>("Comment");
                if (!string.IsNullOrWhiteSpace(error?.Value))
                {
                    _logger.LogError(Notices.Driver.LogId,
                        "[{service}] Failed to read ACS configuration. Reason: {error}", nameof(AcsConfigurationApi), error.Value);
                    yield return new ApiResult(false, error.Value);
                    break;
                }

                var percent = result.Navigate<RunModule.RPCInt>("Progress").Value;
                yield return new ApiResult(true, "");

                // For example, progress 40 and then 100 gives two successes and ends the stream.
                // The watchdog is not reset after the last packet.
                if (percent == 100)
                    break;

                watchdog.Reset();
            }
        }
        finally
        {
            // Both may still be null if Subscribe or the request threw before they were assigned.
            subscription?.Dispose();
            linkedCts?.Dispose();
        }
    }

    /// <summary>
    /// Nodes of a type without keys succeed without any request being sent. For other nodes, any
    /// exception, including cancellation through the token, is logged and turned into a failure
    /// result.
    /// </summary>
    public async ValueTask<ApiResult> DeleteAcsKeys(RunModule.ACS acs, CancellationToken token)
    {
        if (!IsDeviceWithKeys(acs))
            return new ApiResult(true, "");

        var command = GetDeleteKeysPacket(acs);

        try
        {
            using var subscription = Transport.Subscribe(x => x.MethodName == "DeleteKeysResult");
            await Transport.WriteCoreAsync(command, token);

            // Success is returned on the first answer with no error Comment;
            // a failing packet returns failure at once.
            await foreach (var packet in subscription.Reader.ReadAllAsync(token))
            {
                if (packet.Values[0] is not RunModule.RPCStruct result)
                {
                    _logger.LogError("[{service}] Failed to read answer of configuration",
                        nameof(AcsConfigurationApi));
                    return new ApiResult(false, "Failed to read answer of configuration");
                }

                // The answer's address only has to map to some known node, not necessarily this
                // one.
                if (!_root.TryFindAcsDeviceByAddress(result, out _))
                {
                    _logger.LogError("[{service}] Failed to find node by address",
                        nameof(AcsConfigurationApi));
                    return new ApiResult(false, "Failed to find node by address");
                }

                var error = result.Navigate<RunModule.RPCString>("Comment");
                if (!string.IsNullOrWhiteSpace(error?.Value))
                    return new ApiResult(false, error.Value);

                return new ApiResult(true, "");
            }

            // Reached only when the subscription's reader completes without delivering a packet,
            // and that counts as success.
            return new ApiResult(true, "");
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, "[{service}] Failed to delete acs keys. Uid: {uid}",
                nameof(AcsConfigurationApi), acs.Uid);

            return new ApiResult(false, "Failed to delete acs keys");
        }
    }

    /// <summary>
    /// True only for OrionDeviceType values 4, 16 and 34.
    /// </summary>
    internal bool IsDeviceWithKeys(RunModule.ACS acs)
    {
        var type = acs.OrionDeviceType;

        return type == 4 || type == 16 || type == 34;
    }

    /// <summary>
    /// Addresses DeleteKeys by port, pult and device address, and names DeleteKeysResult as the
    /// answer method, which is the name DeleteAcsKeys subscribes to.
    /// </summary>
    internal RunModule.OrionPacket GetDeleteKeysPacket(RunModule.ACS acs)
    {
        var port = acs.GetParent<RunModule.Port>().Address;
        var pult = acs.GetParent<RunModule.Pult>().Address;

        var command = new RunModule.OrionPacket("DeleteKeys", true, new[]
        {
            new RunModule.RPCStruct(
                new RunModule.RPCMember("MethodNameForAnswer", new RunModule.RPCString("DeleteKeysResult")),
                new RunModule.RPCMember("COMPORT", new RunModule.RPCInt(port)),
                new RunModule.RPCMember("PKUADDRESS", new RunModule.RPCInt(pult)),
                new RunModule.RPCMember("DEVICEADDRESS", new RunModule.RPCInt(acs.Address)))
        });

        return command;
    }

    /// <summary>
    /// Built like the delete packet, but it also carries the node's OrionID and a ReaderAddress of
    /// 0. It asks for ReadConfigurationResult answers, the method name ReadConfiguration listens
    /// for.
    /// </summary>
    internal RunModule.OrionPacket GetReadConfigPacket(RunModule.ACS acs)
    {
        var port = acs.GetParent<RunModule.Port>().Address;
        var pult = acs.GetParent<RunModule.Pult>().Address;

        var acsCommand = new RunModule.OrionPacket("ReadConfiguration", true, new[]
        {
            new RunModule.RPCStruct(
                new RunModule.RPCMember("MethodNameForAnswer", new RunModule.RPCString("ReadConfigurationResult")),
                new RunModule.RPCMember("ID", new RunModule.RPCInt(acs.OrionID)),
                new RunModule.RPCMember("COMPORT", new RunModule.RPCInt(port)),
                new RunModule.RPCMember("PKUADDRESS", new RunModule.RPCInt(pult)),
                new RunModule.RPCMember("DEVICEADDRESS", new RunModule.RPCInt(acs.Address)),
                new RunModule.RPCMember("ReaderAddress", new RunModule.RPCInt(0)))
        });

        return acsCommand;
    }
}
