using dralaria.driver.opc.ua.module.models;
using Opc.Ua;

namespace dralaria.driver.opc.ua.module.interfaces;

/// <summary>
/// One server's session as the driver uses it: the connection loop with its messages, the browse of the
/// address space, reads, writes and subscriptions.
/// </summary>
public interface IOpcUaApi : IDisposable
{
    bool Connected { get; }

    /// <summary>
    /// Opens a session and gives it, then the statuses of its keep-alive and the <see cref="OpcUaEvent"/>s of
    /// its subscriptions; it ends after a bad status.
    /// </summary>
    IAsyncEnumerable<object> RunOpcUaClient(ConnectionParameters parameters, CancellationToken token);

    /// <summary>
    /// Every node below the given one, each with the id of the node it was browsed from and after it; with
    /// filters, only the nodes whose display name holds one of them.
    /// </summary>
    IEnumerable<(ExpandedNodeId parentNodeId, INode node)> DownloadConfigurationForNext(ExpandedNodeId parentNodeId, List<string> filters);

    Task<(string currentValue, DataValue dataValue)> ReadValue(string nodeId, CancellationToken token);

    Task WriteNewValue(string nodeId, string newValue, CancellationToken token);

    Task Subscribe(string nodeId, MonitoringProperties properties, CancellationToken token);

    Task Unsubscribe(string nodeId, CancellationToken token);
}
