using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.module.models;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;
using RunModule;
using static RunModule.TablesHelper;
using static dralaria.driver.sdk_orion.sdk_orion_run.Notices;

namespace dralaria.driver.sdk_orion.module.api;

/// <summary>
/// Represents the API for partition groups.
/// </summary>
internal class PartitionGroupApi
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
    /// Initializes a new instance of the <see cref="PartitionGroupApi"/> class.
    /// </summary>
    /// <param name="logger">The logger instance.</param>
    /// <param name="repository">The Orion repository.</param>
    /// <param name="root">The Orion root object.</param>
    public PartitionGroupApi(ILogger logger, IOrionRepository repository, OrionRoot root)
    {
        _logger = logger;
        _repository = repository;
        _root = root;
    }

    /// <summary>
    /// Creates a new partition group.
    /// </summary>
    /// <param name="partitionGroup">The partition group to create.</param>
    /// <returns>The result of the API call.</returns>
    public async ValueTask<ApiResult> Create(CancellationToken token, Group partitionGroup)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating partition group. Uid: {1}", nameof(PartitionGroupApi), partitionGroup.Uid);
        // Conversion needs the current partition list, so a group sent before its partitions exist
        // in the tree is built without them.
        var orionPartitionGroup = toOrionPartitionGroup(partitionGroup);
        var result = new TableData(TableData.Actions.Insert, "PARTGROUPS", orionPartitionGroup);
        var packet = TablesHelper.GetRefreshTablesPacket(result);
        // Packet construction is outside the try, so errors from conversion or packet building
        // reach the caller as exceptions, not as a failed ApiResult.
        try
        {
            // Reading Transport inside the try turns the "Transport is not initialized"
            // CoreException into a logged failure result.
            await Transport.WriteCoreAsync(packet,token);
            return new ApiResult(true, string.Empty);
        }
        catch(Exception ex)
        {
            _logger.LogError(Driver.LogId, ex, "Failed to create partition group. Uid: {uid}", partitionGroup.Uid);
            return new ApiResult(false, $"Failed to create partition group");
        }
    }

    /// <summary>
    /// Creates all partition groups.
    /// </summary>
    /// <returns>The result of the API call.</returns>
    public async ValueTask<ApiResult> CreateAll(CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating all partition groups", nameof(PartitionGroupApi));
        // Partitions are materialized once so all groups resolve against the same snapshot rather
        // than re-walking the tree per group.
        var partitions = _root.GetNodes().OfType<Partition>().ToList();
        // Deferred projection: GetTableRaw runs when the packet enumerates it. An empty tree still
        // produces an insert with no rows.
        var orionPartitionGroups = _root.GetNodes().OfType<Group>().Select(x => x.GetTableRaw(partitions));
        var result = new TableData(TableData.Actions.Insert, "PARTGROUPS", orionPartitionGroups);
        var packet = TablesHelper.GetRefreshTablesPacket(result);
        try
        {
            // Any transport or write exception, including a missing transport, is logged with its
            // details while the caller gets only false and a fixed message.
            await Transport.WriteCoreAsync(packet,token);
            return new ApiResult(true, string.Empty);
        }
        catch(Exception ex)
        {
            _logger.LogError(Driver.LogId, ex, "Failed to create all partition groups");
            return new ApiResult(false, $"Failed to create all partition groups");
        }
    }

    /// <summary>
    /// Deletes all partition groups.
    /// </summary>
    /// <returns>The result of the API call.</returns>
    public async ValueTask<ApiResult> DeleteAll(CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting all partition groups", nameof(PartitionGroupApi));
        // Drops the entire PARTGROUPS table; removing partitions through PartitionApi.DeleteAll
        // does not touch this table.
        var packet = TablesHelper.GetDropTablesPacket(new string[] { "PARTGROUPS" });
        try
        {
            // Sent independently of any later insert; callers needing a clean reload must await
            // this before CreateAll.
            await Transport.WriteCoreAsync(packet,token);
            return new ApiResult(true, string.Empty);
        }
        catch(Exception ex)
        {
            _logger.LogError(Driver.LogId, ex, "Failed to delete all partition groups");
            return new ApiResult(false, $"Failed to delete all partition groups");
        }
    }

    #region Helpers

    /// <summary>
    /// Converts the partition group to a TableRaw object.
    /// </summary>
    /// <param name="partitionGroup">The partition group to convert.</param>
    /// <returns>The converted TableRaw object.</returns>
    private TableRaw toOrionPartitionGroup(Group partitionGroup)
    {
        // Same lookup as CreateAll, but done per call, so creating many groups one by one rescans
        // the tree each time.
        var partitions = _root.GetNodes().OfType<Partition>().ToList();
        return partitionGroup.GetTableRaw(partitions);
    }
    #endregion

}
