using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.module.models;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;
using RunModule;
using static RunModule.TablesHelper;
using static dralaria.driver.sdk_orion.sdk_orion_run.Notices;

namespace dralaria.driver.sdk_orion.module.api;

/// <summary>
/// Represents the API for partition
/// </summary>
internal class PartitionApi
{
    private readonly OrionRoot _root;
    private readonly IOrionRepository _repository;
    private readonly ILogger _logger;

    /// <summary>
    /// Gets the transport from the root.
    /// </summary>
    internal Transport Transport => _root.Transport ?? throw new CoreException("Transport is not initialized");

    /// <summary>
    /// Gets the IP address of the server endpoint.
    /// </summary>
    internal string? IpAddress => Transport.ServerEndPoint.Address.ToString();

    /// <summary>
    /// Initializes a new instance of the <see cref="PartitionApi"/> class.
    /// </summary>
    /// <param name="logger">The logger instance.</param>
    /// <param name="repository">The Orion repository.</param>
    /// <param name="root">The Orion root object.</param>
    public PartitionApi(ILogger logger, IOrionRepository repository, OrionRoot root)
    {
        _logger = logger;
        _repository = repository;
        _root = root;
    }

    /// <summary>
    /// Creates a partition.
    /// </summary>
    /// <param name="partition">The partition to create.</param>
    /// <returns>The result of the API call.</returns>
    public async ValueTask<ApiResult> Create(CancellationToken token, Partition partition)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating partition. Uid: {1}", nameof(PartitionApi), partition.Uid);
        // The device list is read from the tree at call time, so a partition's row reflects the
        // devices present now, not when the partition was added.
        var orionPartition = toOrionPartition(partition);
        var result = new TableData(TableData.Actions.Insert, "PARTS", orionPartition);
        var packet = TablesHelper.GetRefreshTablesPacket(result);
        // Building the packet stays outside the try, so a failure in conversion or packet building
        // propagates to the caller instead of becoming a failed ApiResult.
        try
        {
            // Transport is read inside the try, so an uninitialized transport throws CoreException
            // here and is reported as a failed result rather than escaping.
            await Transport.WriteCoreAsync(packet,token);
            return new ApiResult(true, string.Empty);
        }
        catch(Exception ex)
        {
            _logger.LogError(Driver.LogId, ex, "Failed to create partition. Uid: {uid}", partition.Uid);
            return new ApiResult(false, $"Failed to create partition");
        }
    }

    /// <summary>
    /// Creates all partitions.
    /// </summary>
    /// <returns>The result of the API call.</returns>
    public async ValueTask<ApiResult> CreateAll(CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating all partitions", nameof(PartitionApi));
        // Devices are materialized once with ToList so every partition row is built against the
        // same list instead of re-walking the tree per partition.
        var devices = _root.GetNodes().OfType<DeviceChild>().ToList();
        // This projection is lazy; GetTableRaw runs only when the packet enumerates it, after the
        // device list is fixed. With no partitions in the tree, an insert with no rows is still
        // sent.
        var orionPartitions = _root.GetNodes().OfType<Partition>().Select(x => x.GetTableRaw(devices));
        var result = new TableData(TableData.Actions.Insert, "PARTS", orionPartitions);
        var packet = TablesHelper.GetRefreshTablesPacket(result);
        try
        {
            // An uninitialized transport or a write failure is caught and logged; the caller only
            // sees false and a generic message.
            await Transport.WriteCoreAsync(packet,token);
            return new ApiResult(true, string.Empty);
        }
        catch(Exception ex)
        {
            _logger.LogError(Driver.LogId, ex, "Failed to create all partitions");
            return new ApiResult(false, $"Failed to create all partitions");
        }
    }

    /// <summary>
    /// Deletes all partitions.
    /// </summary>
    /// <returns>The result of the API call.</returns>
    public async ValueTask<ApiResult> DeleteAll(CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting all partitions", nameof(PartitionApi));
        // Dropping removes the whole PARTS table on the panel; there is no per-partition delete
        // here.
        var packet = TablesHelper.GetDropTablesPacket(new string[] { "PARTS" });
        try
        {
            // Drop is sent as its own packet; a following CreateAll must be awaited after this
            // call to repopulate the table.
            await Transport.WriteCoreAsync(packet,token);
            return new ApiResult(true, string.Empty);
        }
        catch(Exception ex)
        {
            _logger.LogError(Driver.LogId, ex, "Failed to delete all partitions");
            return new ApiResult(false, $"Failed to delete all partitions");
        }
    }

    #region Helpers

    /// <summary>
    /// Converts the partition to a TableRaw object.
    /// </summary>
    /// <param name="partition">The partition to convert.</param>
    /// <returns>The converted TableRaw object.</returns>
    private TableRaw toOrionPartition(Partition partition)
    {
        var devices = _root.GetNodes().OfType<DeviceChild>().ToList();
        return partition.GetTableRaw(devices);
    }
    #endregion

}
