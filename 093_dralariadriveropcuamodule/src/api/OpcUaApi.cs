/*
 * Keeps one OPC UA session at a time, plus a channel that collects keep-alive statuses and
 * monitored-item notifications. RunOpcUaClient opens the session, yields it, then streams the
 * channel until a bad keep-alive or cancellation. Subscribe and Unsubscribe keep the monitored
 * items in a dictionary keyed by node id, so each node has at most one item. The browse, read,
 * write and subscribe methods go through the session property, which throws CoreException while no
 * session is open.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using dralaria.driver.opc.ua.module.consts;
using dralaria.driver.opc.ua.module.extensions;
using dralaria.driver.opc.ua.module.interfaces;
using dralaria.driver.opc.ua.module.models;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;
using Opc.Ua;
using Opc.Ua.Client;

namespace dralaria.driver.opc.ua.module.api;

public class OpcUaApi(IOpcUaClient client, ILogger<OpcUaApi> logger) : IOpcUaApi
{
    /// <summary>
    /// Keys are the node id strings exactly as callers pass them.
    /// </summary>
    private readonly ConcurrentDictionary<string, MonitoredItem> _items = new();
    private ISession? _session;
    /// <summary>
    /// A new channel is made on every run. Handlers capture the channel that was current when they
    /// were attached, so notifications from earlier sessions go to channels the new run doesn't
    /// read.
    /// </summary>
    private Channel<object> _messages = Channel.CreateUnbounded<object>();

    public bool Connected => _session?.Connected == true;

    private ISession session => _session ?? throw new CoreException("Connection lost", CoreError.IxrarenCoreCommunicationException);

    public async IAsyncEnumerable<object> RunOpcUaClient(ConnectionParameters parameters, [EnumeratorCancellation] CancellationToken token)
    {
        // Disposing first drops the old session and forgets its items. Nothing is carried over, so
        // callers must subscribe again after each run.
        Dispose();
        var messages = _messages = Channel.CreateUnbounded<object>();
        var session = await client.Connect(parameters, token);
        session.KeepAlive += (_, status) => messages.Writer.TryWrite(status);
        _session = session;
        logger.LogInformation(DriverConsts.LogId, "Session to {url} is open", parameters.Url);
        // The session is yielded first, so the consumer knows the connection is up before any
        // status or event arrives.
        yield return session;

        await foreach (var message in messages.Reader.ReadAllAsync(token))
        {
            yield return message;
            // The bad status is passed on before the stream ends. The session isn't disposed here;
            // it stays in _session, and Connected reports its state until Dispose or the next run.
            if (message is ServiceResult status && ServiceResult.IsBad(status))
            {
                logger.LogWarning(DriverConsts.LogId, "Session to {url} is lost: {status}", parameters.Url, status);
                yield break;
            }
        }
    }

    public IEnumerable<(ExpandedNodeId parentNodeId, INode node)> DownloadConfigurationForNext(ExpandedNodeId parentNodeId, List<string> filters)
    {
        // Reads the start node synchronously; the children are browsed lazily as the result is
        // enumerated.
        var start = session.ReadNodeAsync(parentNodeId, CancellationToken.None).GetAwaiter().GetResult();
        return browse(start, filters, [parentNodeId]);
    }

    private IEnumerable<(ExpandedNodeId parentNodeId, INode node)> browse(INode parent, List<string> filters, HashSet<ExpandedNodeId> visited)
    {
        // visited is shared across the whole walk and starts with the start node, so each node is
        // returned and descended into at most once, even with cycles or shared children.
        var children = session.Browse(parent.NodeId).Where(x => visited.Add(x.NodeId)).ToList();
        var branch = new Branch(parent, [.. children]);
        // Children are yielded only when the branch passes the filters, or when there are none.
        // Descent still goes into every child, so matches below a non-matching node are found.
        if (filters.Count == 0 || branch.CheckUsingFilter(filters))
        {
            foreach (var child in branch.ChildNodes)
            {
                yield return (parent.NodeId, child);
            }
        }
        foreach (var child in children)
        {
            foreach (var item in browse(child, filters, visited))
            {
                yield return item;
            }
        }
    }

    public async Task<(string currentValue, DataValue dataValue)> ReadValue(string nodeId, CancellationToken token)
    {
        var dataValue = await session.ReadValueAsync(new ExpandedNodeId(nodeId), token);
        return (dataValue.ToString(), dataValue);
    }

    /// <summary>
    /// The text is converted to the type of the variable's current value.
    /// </summary>
    public async Task WriteNewValue(string nodeId, string newValue, CancellationToken token)
    {
        var id = new ExpandedNodeId(nodeId);
        var current = (await session.ReadNodeAsync(id, token) as VariableNode)?.Value.Value;
        // If the current value is an Int32, the text "42" becomes 42. Conversion uses the
        // invariant culture, so decimals need a dot. With no current value the text itself is
        // written.
        var value = current is null ? newValue : TypeDescriptor.GetConverter(current.GetType()).ConvertFromInvariantString(newValue);
        await session.WriteValueAsync(id, new Variant(value), token);
    }

    /// <summary>
    /// An object that notifies events is subscribed to its events, any other node to its value changes.
    /// </summary>
    public async Task Subscribe(string nodeId, MonitoringProperties properties, CancellationToken token)
    {
        // Any existing item for the node is removed first, so subscribing again replaces it.
        await Unsubscribe(nodeId, token);
        var id = new ExpandedNodeId(nodeId);
        var node = await session.ReadNodeAsync(id, token);
        // Captured so this item's notifications go to the channel of the run it was created in.
        var messages = _messages;
        var item = new MonitoredItem(id)
        {
            Events = node is ObjectNode objectNode && objectNode.IsSupportSubscribeToEvents(),
            SamplingInterval = properties.SamplingInterval,
            QueueSize = properties.QueueSize,
            DiscardOldest = properties.DropOldest,
        };
        // Value changes carry a flag that is true only when the value's built-in type is numeric;
        // missing type info counts as non-numeric.
        item.DataChanged += (_, value) => messages.Writer.TryWrite(new OpcUaEvent(nodeId, "EVENT_VALUE_CHANGED", value, value.SourceTimestamp,
            value.WrappedValue.TypeInfo?.BuiltInType.isNumericType() == true));
        item.EventRaised += (_, message, time) => messages.Writer.TryWrite(new OpcUaEvent(nodeId, "EVENT_OBJECT", message, time));
        await session.AddMonitoredItemAsync(item, properties.PublishingInterval, token);
        _items[nodeId] = item;
    }

    public async Task Unsubscribe(string nodeId, CancellationToken token)
    {
        // With no session, the item is still forgotten but nothing is sent to the server.
        if (_items.TryRemove(nodeId, out var item) && _session is not null)
        {
            await _session.RemoveMonitoredItemAsync(item, token);
        }
    }

    public void Dispose()
    {
        // Clears the items, disposes the session and resets it. Connected then reads false, and
        // session-bound methods throw until the next run.
        _items.Clear();
        _session?.Dispose();
        _session = null;
    }
}
