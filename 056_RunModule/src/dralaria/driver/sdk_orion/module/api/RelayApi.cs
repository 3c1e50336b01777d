/*
 * Sends relay configuration to an Orion core as inserts into the RELAYS table, each carried in a
 * refresh-tables packet and written over the root's transport. Relays are sent one at a time or as
 * every Relay node of the root, in two row shapes: the plain row from GetTableRaw, or the row from
 * GetTableRawWithPartitions. DeleteAll drops the RELAYS table with a drop-tables packet. The
 * public methods log a debug line first. They catch any exception from the write, log it, and
 * return a failed ApiResult with a message instead of throwing.
 */
using dralaria.driver.sdk_orion.module.models;
using Microsoft.Extensions.Logging;
using dralaria.primitives.server.exceptions;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.sdk_orion_run;

namespace dralaria.driver.sdk_orion.module.api;

internal class RelayApi {
	private readonly RunModule.OrionRoot _root;
	private readonly IOrionRepository _repository;
	private readonly ILogger _logger;
    /// <summary>
    /// Evaluated on each access rather than cached, so it follows the root's current transport;
    /// while that is null, any use throws CoreException with InternalServerError.
    /// </summary>
    internal RunModule.Transport Transport => _root.Transport ?? throw new CoreException("Transport is not initialized", primitives.CoreError.InternalServerError);
    internal string IpAddress => Transport.ServerEndPoint.Address.ToString();

	public RelayApi(ILogger logger, IOrionRepository repository, RunModule.OrionRoot root) {
		_logger = logger;
		_repository = repository;
        _root = root;
	}

    public async ValueTask<ApiResult> Create(CancellationToken token, RunModule.Relay relay) {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating relay. Uid: {1}", nameof(RelayApi), relay.Uid);
        RunModule.TablesHelper.TableRaw rawRelay = this.toOrionRelay(relay);
        var data = new RunModule.TablesHelper.TableData(RunModule.TablesHelper.TableData.Actions.Insert, "RELAYS", rawRelay);
        RunModule.OrionPacket packet = RunModule.TablesHelper.GetRefreshTablesPacket([data]);
        // The transport is first touched inside the try, so an uninitialised transport ends up as
        // a failed ApiResult like any write error; row and packet construction above the try can
        // still throw to the caller.
        try {
            await Transport.WriteCoreAsync(packet, token);
            return new ApiResult(true, "");
        } catch (Exception ex) {
            _logger.LogError(Notices.Driver.LogId, ex, "Failed to create relay. Uid: {uid}", relay.Uid);
            return new ApiResult(false, "Failed to create relay");
        }
    }
    public async ValueTask<ApiResult> CreateAll(CancellationToken token) {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating all relays", nameof(RelayApi));
        // Filters the root's nodes to Relay and maps each to its plain row; an empty set is not
        // checked, so an insert with no rows is still built and sent.
        var relays = _root.GetNodes()
            .OfType<RunModule.Relay>()
            .Select(x => this.toOrionRelay(x));
        var data = new RunModule.TablesHelper.TableData(RunModule.TablesHelper.TableData.Actions.Insert, "RELAYS", relays);
        RunModule.OrionPacket packet = RunModule.TablesHelper.GetRefreshTablesPacket([data]);
        try {
            await Transport.WriteCoreAsync(packet, token);
            return new ApiResult(true, "");
        } catch (Exception ex) {
            _logger.LogError(Notices.Driver.LogId, ex, "Failed to create all relays");
            return new ApiResult(false, "Failed to create all relays");
        }
    }

    public async ValueTask<ApiResult> CreateWithPartitions(CancellationToken token, RunModule.Relay relay) {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating relay with partitions. Uid: {1}", nameof(RelayApi), relay.Uid);
        // Same flow as Create, but the row comes from GetTableRawWithPartitions and still goes
        // into RELAYS, so the two variants differ only in the row the Relay builds.
        RunModule.TablesHelper.TableRaw rawRelay = this.toOrionRelayWithPartitions(relay);
        var data = new RunModule.TablesHelper.TableData(RunModule.TablesHelper.TableData.Actions.Insert, "RELAYS", rawRelay);
        RunModule.OrionPacket packet = RunModule.TablesHelper.GetRefreshTablesPacket([data]);
        try {
            await Transport.WriteCoreAsync(packet, token);
            return new ApiResult(true, "");
        } catch (Exception ex) {
            _logger.LogError(Notices.Driver.LogId, ex, "Failed to create relay with partitions. Uid: {uid}", relay.Uid);
            return new ApiResult(false, "Failed to create relay with partitions");
        }
    }
    public async ValueTask<ApiResult> CreateAllWithPartitions(CancellationToken token) {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating all relays with partitions", nameof(RelayApi));
        // Mirrors CreateAll with the partition-bearing rows; calling both CreateAll and this
        // method sends two separate inserts for the same relays.
        var relays = _root.GetNodes()
            .OfType<RunModule.Relay>()
            .Select(x => this.toOrionRelayWithPartitions(x));
        var data = new RunModule.TablesHelper.TableData(RunModule.TablesHelper.TableData.Actions.Insert, "RELAYS", relays);
        RunModule.OrionPacket packet = RunModule.TablesHelper.GetRefreshTablesPacket([data]);
        try {
            await Transport.WriteCoreAsync(packet, token);
            return new ApiResult(true, "");
        } catch (Exception ex) {
            _logger.LogError(Notices.Driver.LogId, ex, "Failed to create all relays with partitions");
            return new ApiResult(false, "Failed to create all relays with partitions");
        }
    }

    public async ValueTask<ApiResult> DeleteAll(CancellationToken token) {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Deleting all relays", nameof(RelayApi));
        // Drops the whole RELAYS table in one packet rather than removing relays one by one.
        RunModule.OrionPacket packet = RunModule.TablesHelper.GetDropTablesPacket([ "RELAYS" ]);
        try {
            await Transport.WriteCoreAsync(packet, token);
            return new ApiResult(true, "");
        } catch (Exception ex) {
            _logger.LogError(Notices.Driver.LogId, ex, "Failed to delete all relays");
            return new ApiResult(false, "Failed to delete all relays");
        }
    }

    private RunModule.TablesHelper.TableRaw toOrionRelay(RunModule.Relay relay) {
        return relay.GetTableRaw();
    }

    /// <summary>
    /// Kept next to toOrionRelay so that each public method picks its row shape through one of
    /// these two helpers.
    /// </summary>
    private RunModule.TablesHelper.TableRaw toOrionRelayWithPartitions(RunModule.Relay relay) {
        return relay.GetTableRawWithPartitions();
    }
}
