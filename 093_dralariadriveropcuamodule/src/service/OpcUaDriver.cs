/*
 * Connects to an OPC UA server and maps its address space, values and events onto driver units,
 * building on the Driver<IOpcUaApi> base. PostInitialize starts a reconnect loop that consumes the
 * objects produced by RunOpcUaClient: connected sessions, status results and events. It turns them
 * into unit states and data-bus events, and it subscribes monitored nodes again each time a
 * connection succeeds. DownloadConfiguration browses the server from a start node and yields
 * (parent uid, unit) pairs. PerformAction reads or writes a single variable, and UpdateSettings
 * either restarts the loop or rebuilds one node's subscription. Every method except PostInitialize
 * takes the API from root.DeviceLogic and throws CoreException when it is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

using dralaria.driver.opc.ua.module.consts;
using dralaria.driver.opc.ua.module.extensions;
using dralaria.driver.opc.ua.module.interfaces;
using dralaria.driver.opc.ua.module.models;

using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;

using MediatR;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

using Opc.Ua;
using Opc.Ua.Client;

using static dralaria.driver.opc.ua.module.consts.DriverConsts;
using static dralaria.driver.opc.ua.module.extensions.StateExtension;
namespace dralaria.driver.opc.ua.module.service;

/// <summary>
/// Driver for generic OPC UA servers; the constructor parameters feed both the base driver and the
/// private fields below.
/// </summary>
public class OpcUaDriver(ILogger<OpcUaDriver> logger, IMediator mediator, IServiceProvider serviceProvider, IStringLocalizer<OpcUaDriver> stringLocalizer, IFactory factory, IUidGenerator<IUnit> uidGenerator) : Driver<IOpcUaApi>(logger, mediator, stringLocalizer)
{
    private readonly IServiceProvider _serviceProvider = serviceProvider;
    private readonly IStringLocalizer<OpcUaDriver> _localizer = stringLocalizer;
    private readonly ILogger<OpcUaDriver> _logger = logger;
    private readonly IFactory _factory = factory;
    private readonly IUidGenerator<IUnit> _uidGenerator = uidGenerator;
    public override string Brand => "Generic-protocols";
    public override string Model => "OPC-UA";
    public override string Version => "1.0.0";
    public override string AsmName => "dralaria.driver.opc.ua";
    /// <summary>
    /// Matches the internal type literal that DownloadConfiguration excludes when it searches for a
    /// parent unit by node id.
    /// </summary>
    public override string ServiceOwner => "AX_OPC_UA_SERVER";
    /// <summary>
    /// Requires a connected API and throws CoreException otherwise; results are streamed lazily, so
    /// each node is turned into a unit only when the consumer asks for the next item.
    /// </summary>
    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<IOpcUaApi> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        IOpcUaApi api = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.IxrarenCoreNotInitialized);
        if (!api.Connected)
        {
            throw new CoreException("Connection lost", CoreError.IxrarenCoreCommunicationException);
        }


        // The root comes first with an empty parent key, ahead of every child that may use
        // root.Uid as its parent.
        yield return (string.Empty, root);

        // The filter is a semicolon-separated list, so "Temp; Press;;" becomes ["Temp", "Press"]
        // at the Split below; an empty or blank filter means no filtering.
        string nameFilter = root.Settings.Get<string>("param_name_filter", string.Empty);
        string rootNodeId = string.Empty;
        // When the requested unit is a child, its param_node_id becomes the starting point; for
        // the root itself, browsing starts from the default id below.
        if (unit is not RootNode<IOpcUaApi>)
        {
            rootNodeId = unit.Settings.Get<string>("param_node_id", string.Empty);
        }

        List<string> filters = [];
        if (!string.IsNullOrWhiteSpace(nameFilter))
        {
            filters = [.. nameFilter.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)];
        }

        List<ExpandedNodeId> parsedNodes = [];
        // Numeric id 85 is used when no start node id is configured; otherwise the string is
        // parsed as an ExpandedNodeId.
        ExpandedNodeId parentNodeIdToCompare = string.IsNullOrWhiteSpace(rootNodeId) ? new ExpandedNodeId(85) : new ExpandedNodeId(rootNodeId);
        using var itemsEnumerator = api.DownloadConfigurationForNext(parentNodeIdToCompare, filters).GetEnumerator();
        while (itemsEnumerator.MoveNext())
        {
            (ExpandedNodeId parentNodeId, Opc.Ua.INode node) = itemsEnumerator.Current;
            // A node reached through several references is yielded only once, and later
            // occurrences are logged as duplicates. The List lookup is linear, so the cost grows
            // with the number of nodes already parsed.
            if (parsedNodes.Contains(node.NodeId))
            {
                _logger.LogWarning(LogId, "Duplicate node with nodeId = {0}", node.NodeId);
                continue;
            }

            string type = node.GetIxrarenType();
            Dictionary<string, object> settings = node.GetSettings();
            // Each node is attached to the root by default; only the unfiltered branch below can
            // change this.
            string parentKey = root.Uid;

            // With a name filter, all matching nodes are placed flat under the root, and no
            // hierarchy is rebuilt.
            if (string.IsNullOrWhiteSpace(nameFilter))
            {
                // Looks for an existing non-server unit whose param_node_id equals the browse
                // parent's string form; if none is found, the node stays under the root.
                var parentUnit = root.GetNode(unit => unit.InternalType != "AX_OPC_UA_SERVER" && unit.Settings.Get<string>("param_node_id") == parentNodeId.ToString());
                if (parentUnit is not null)
                {
                    parentKey = parentUnit.Uid;
                }
            }

            var deviceUnit = await ConstructUnit(parentKey, type, node.DisplayName.ToString(), settings, root);

            parsedNodes.Add(node.NodeId);
            yield return (parentKey, deviceUnit);

        }
    }
    /// <summary>
    /// Only variable units are accepted. Type and node-id errors are rethrown to the caller, while
    /// failures inside a recognised action come back as a fail event.
    /// </summary>
    protected override async Task<IMessage> PerformAction(RootNode<IOpcUaApi> root, IUnit unit, IAction action, CancellationToken token)
    {
        _logger.LogDebug(LogId, "PerformAction \"{0}\" on \"{1}\"", action.Id, unit.Uid);

        // This stays null until the action id is recognised, so validation errors and unsupported
        // actions reach the rethrow in the catch block.
        string? badEventId = null;
        try
        {
            var api = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.IxrarenCoreNotInitialized);
            if (unit.InternalType != "AX_OPC_UA_VARIABLE" && unit.InternalType != "AX_OPC_UA_NUMERIC_VARIABLE")
            {
                throw new InvalidOperationException($"Unit is not \"Variable\" (unit.InternalType = {unit.InternalType})");
            }

            string? nodeId = unit.Settings.Get<string>("param_node_id");
            if (string.IsNullOrWhiteSpace(nodeId))
            {
                throw new ArgumentException($"Invalid NodeId = {nodeId}; Unit ({unit.Uid})");
            }

            if (action.Id == "WRITE_VALUE")
            {
                badEventId = "EVENT_WRITE_VALUE_FAIL";
                // The new value stays a string here; WriteNewValue receives it unconverted, and
                // the same string is echoed in the success event.
                string? newValue = action.Settings.Get<string>("NEW_VALUE");
                if (newValue == null)
                {
                    throw new ArgumentNullException("New value is null; Unit (" + unit.Uid + ")");
                }

                await api.WriteNewValue(nodeId, newValue, token);
                return unit.CreateEvent("EVENT_WRITE_VALUE_SUCCESS", Localizer["EVENT_WRITE_VALUE_SUCCESS".ToLower()], newValue, root.GetNodeInfo(unit));
            }
            else if (action.Id == "READ_VALUE")
            {
                badEventId = "EVENT_READ_VALUE_FAIL";
                var (currentValue, dataValue) = await api.ReadValue(nodeId, token);
                // The DataValue read from the server goes to CheckNodeState before the success
                // event is built, so the unit's state can follow the read.
                await root.CheckNodeState(unit, dataValue, _localizer, _logger, token);
                return unit.CreateEvent("EVENT_READ_VALUE_SUCCESS", Localizer["EVENT_READ_VALUE_SUCCESS".ToLower()], currentValue, root.GetNodeInfo(unit)); ;
            }
            else
            {
                throw new InvalidOperationException($"Unsupported action");
            }

        }
        catch (Exception ex)
        {
            _logger.LogError(LogId, "Action \"{0}\" on \"{1}\" error: {2}", action.Id, unit.Uid, ex);

            // A fail event is returned only once the action was recognised; any other error is
            // rethrown unchanged.
            if (!string.IsNullOrWhiteSpace(badEventId))
            {
                // Only a ServiceResultException carrying a Bad status moves all unit states to
                // BAD. The states are written to the data bus only when UpdateAllStates returns
                // true.
                if (ex is ServiceResultException serviceResultException)
                {
                    if (StatusCode.IsBad(serviceResultException.StatusCode))
                    {
                        if (unit.InternalType == "AX_OPC_UA_VARIABLE" || unit.InternalType == "AX_OPC_UA_NUMERIC_VARIABLE")
                        {
                            if (unit.UpdateAllStates(_localizer, "BAD"))
                            {
                                await root.DataBus.Write(unit.ListCurrentStates, token);
                            }
                        }
                    }
                }

                return unit.CreateEvent(badEventId, Localizer[badEventId.ToLower()], ex.Message, root.GetNodeInfo(unit));
            }

            throw;
        }
    }

    /// <summary>
    /// Runs after each successful connection and subscribes every node that has a node id and
    /// param_monitor set. The defaults are a 1000 ms publishing interval, sampling -1, a queue size
    /// of 1 and discard-oldest true.
    /// </summary>
    private async ValueTask checkSubscribtions(RootNode<IOpcUaApi> root, CancellationToken token)
    {
        var api = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.IxrarenCoreNotInitialized);

        var nodes = root.GetNodes();
        if (nodes is null)
        {
            _logger.LogError(LogId, "Failed to subscribe to items: OPC UA child nodes not found");
            return;
        }

        foreach (var node in nodes)
        {
            MonitoringProperties properties = new(node.Settings.Get<int>("param_publishing_interval", 1000),
                                                  node.Settings.Get<int>("param_sampling_interval", -1),
                                                  node.Settings.Get<int>("param_queue_size", 1),
                                                  node.Settings.Get<bool>("param_discard_oldest", true));
            var nodeId = node.Settings.Get<string>("param_node_id", string.Empty);
            var needSubscribe = node.Settings.Get<bool>("param_monitor", false);

            // Both operands are plain bools, so the non-short-circuit & has the same effect as &&.
            if (!string.IsNullOrWhiteSpace(nodeId) & needSubscribe)
            {
                await api.Subscribe(nodeId, properties, token);
            }
        }
    }
    /// <summary>
    /// Returns the running loop as a ValueTask. The loop ends only through cancellation, at the
    /// Task.Delay in the catch block or inside awaited calls that observe the token.
    /// </summary>
    protected override ValueTask PostInitialize(RootNode<IOpcUaApi> root, CancellationToken token)
    {
        async ValueTask Body()
        {
            // Yielding first hands control back to the caller before any connection work starts.
            await Task.Yield();

            var api = _serviceProvider.GetService<IOpcUaApi>() ?? throw new CoreException("Service cannot be found", CoreError.IxrarenCoreNotInitialized);
            api = await root.SetupApi(api);

            // Units start as DISCONNECTED until a connected session or a Ready reconnect state
            // arrives.
            await root.SetAllUnitsStates("DISCONNECTED", _localizer, token);

            // "success" records whether this loop has ever connected, which decides between
            // EVENT_DISCONNECTED and EVENT_NO_CONNECTION. "failed" limits reporting to one
            // disconnect per outage and is cleared on the next connection.
            bool success = false;
            bool failed = false;

            var rawUrl = root.Settings.Get<string>("param_srv_address", string.Empty);
            var username = root.Settings.Get<string>("param_username", string.Empty);
            string password = root.Settings.Get<string>("password", string.Empty);
            // A non-blank "password" setting wins; the older "param_password" is used only when
            // "password" is blank and param_password is non-empty.
            if (string.IsNullOrWhiteSpace(password))
            {
                var deprecatedPassword = root.Settings.Get<string>("param_password", "");
                if (!string.IsNullOrEmpty(deprecatedPassword))
                {
                    password = deprecatedPassword;
                }
            }

            int securityMode = root.Settings.Get<int>("param_security_mode", 1);
            int securityPolicy = root.Settings.Get<int>("param_security_policy", 1);
            int keepaliveInterval = root.Settings.Get<int>("param_keepalive_interval", 5000);
            // Holds the last SourceTime per event source node id, used to warn about bursts of
            // events.
            Dictionary<string, DateTime> sourceNodes = [];

            while (!token.IsCancellationRequested)
            {
                try
                {
                    // Creating solution on every cycle is necessary because of bug in API - session is not restored otherwise
                    var parameters = new ConnectionParameters(new Uri(rawUrl), username, password, securityMode, securityPolicy, keepaliveInterval);
                    try
                    {
                        // A certificate that fails to load is only logged, and the connection
                        // attempt goes ahead without it.
                        parameters.LoadCertificate(DriverConsts.CERTIFICATE_PATH);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(LogId, "Failed to load certificate: {ex.Message}", ex.Message);
                    }

                    await foreach (var obj in api.RunOpcUaClient(parameters, token))
                    {
                        // Either a connected session or a reconnect handler reporting Ready counts
                        // as connected, and both lead to the same state update and resubscription.
                        if ((obj is ISession session && session.Connected) || obj is SessionReconnectHandler.ReconnectState.Ready)
                        {
                            await root.SetAllUnitsStates("CONNECTED", _localizer, token);
                            await root.DataBus.Write(root.CreateEvent("EVENT_CONNECTED", _localizer["EVENT_CONNECTED".ToLower()], rawUrl), token);
                            success = true;
                            failed = false;

                            await checkSubscribtions(root, token);
                        }
                        else if (obj is ServiceResult status)
                        {
                            // Good or uncertain statuses are ignored, and a Bad one is reported
                            // only if no failure has been reported since the last connection.
                            if (ServiceResult.IsBad(status) && !failed)
                            {
                                await root.SetAllUnitsStates("DISCONNECTED", _localizer, token);

                                string eventType = success ? "EVENT_DISCONNECTED" : "EVENT_NO_CONNECTION";
                                await root.DataBus.Write(root.CreateEvent(eventType, _localizer[eventType.ToLower()], rawUrl), token);

                                failed = true;
                            }
                        }
                        else if (obj is OpcUaEvent message)
                        {
                            // The first event of a source stores MinValue, not its time. The
                            // second event therefore compares against MinValue and never warns;
                            // for example, times 10.000 s, 10.050 s and 10.100 s give no warning
                            // on the second event and a 50 ms warning on the third.
                            if (!sourceNodes.ContainsKey(message.SourceNodeId))
                            {
                                sourceNodes[message.SourceNodeId] = DateTime.MinValue;
                            }
                            else
                            {
                                var delta = message.SourceTime - sourceNodes[message.SourceNodeId];
                                if (delta < TimeSpan.FromMilliseconds(150))
                                {
                                    // A short gap is only logged, and the event is still sent
                                    // below.
                                    Logger.LogWarning(LogId, "So short time between events {delta}", delta);
                                }
                                sourceNodes[message.SourceNodeId] = message.SourceTime;
                            }
                            await root.SendEvent(message, _localizer, _logger, token);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The Uri constructor inside the try throws UriFormatException for a malformed
                    // param_srv_address, which gets its own log message.
                    if (ex is UriFormatException)
                    {
                        Logger.LogError(LogId, "Invalid Url: \n URL: {0} \n Error message: {1}", rawUrl, ex.Message);
                    }
                    else
                    {
                        Logger.LogError(LogId, "Error in PostInitialize: {ex.Message}", ex.Message);
                    }
                    // The API is disposed after every error before the next attempt, which reuses
                    // the same api instance.
                    api.Dispose();

                    // A cancelled loop reports nothing: the loop that replaces it owns the states.
                    if (!failed && !token.IsCancellationRequested)
                    {
                        await root.SetAllUnitsStates("DISCONNECTED", _localizer, token);

                        string eventType = success ? "EVENT_DISCONNECTED" : "EVENT_NO_CONNECTION";
                        await root.DataBus.Write(root.CreateEvent(eventType, _localizer[eventType.ToLower()], rawUrl.Replace('\n', ' ')), token);

                        failed = true;
                    }
                    // After an error the loop waits 5 s before retrying. When the token is
                    // cancelled, this delay throws out of the catch block and ends the loop; a
                    // stream that ends without an error restarts at once.
                    await Task.Delay(TimeSpan.FromSeconds(5), token);
                }
            }
        }

        return Body();
    }

    /// <summary>
    /// A change to the root restarts the connection loop. A change to a child only touches its
    /// subscription, and only when param_monitor or param_publishing_interval changed.
    /// </summary>
    protected override async Task UpdateSettings(RootNode<IOpcUaApi> rootNode, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
    {
        var api = rootNode.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.IxrarenCoreNotInitialized);


        if (node is RootNode<IOpcUaApi> root)
        {
            // The old loop is cancelled first so that two loops do not run at once; the new loop's
            // ValueTask is started but not awaited.
            root.CancelTask();
            PostInitialize(root, root.TokenSource.Token);
        }
        else
        {
            MonitoringProperties properties = new(node.Settings.Get<int>("param_publishing_interval", 1000),
                                                  node.Settings.Get<int>("param_sampling_interval", -1),
                                                  node.Settings.Get<int>("param_queue_size", 1),
                                                  node.Settings.Get<bool>("param_discard_oldest", true));
            var nodeId = node.Settings.Get<string>("param_node_id", string.Empty);
            var needSubscribe = node.Settings.Get<bool>("param_monitor", false);
            // Changing only the sampling interval, queue size or discard flag leaves the
            // subscription unchanged. For example, param_monitor going from true to false
            // unsubscribes the node and does not subscribe it again.
            if (changes.ContainsKey("param_monitor") || changes.ContainsKey("param_publishing_interval"))
            {
                await api.Unsubscribe(nodeId, token);
                if (needSubscribe)
                {
                    await api.Subscribe(nodeId, properties, token);
                }
            }
        }
    }
}
