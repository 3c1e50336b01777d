/*
 * Sends shleif configuration, taken from the root's Input nodes, to an Orion core as inserts into
 * the SHLEIFES table inside refresh-tables packets written over the root's transport. Create sends
 * one input and CreateAll sends every Input node. DeleteAll drops SHLEIFES with a drop-tables
 * packet. Each public method catches any exception from the write, logs it, and returns a failed
 * ApiResult instead of throwing.
 */
using dralaria.driver.sdk_orion.module.models;
using Microsoft.Extensions.Logging;
using dralaria.primitives.server.exceptions;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.sdk_orion_run;

namespace dralaria.driver.sdk_orion.module.api;

internal class ShleifApi {
	private readonly RunModule.OrionRoot _root;
	private readonly IOrionRepository _repository;
	private readonly ILogger _logger;
    /// <summary>
    /// Read on each access; while the root has no transport, any use throws CoreException with
    /// InternalServerError.
    /// </summary>
    internal RunModule.Transport Transport => _root.Transport ?? throw new CoreException("Transport is not initialized", primitives.CoreError.InternalServerError);
    internal string IpAddress => Transport.ServerEndPoint.Address.ToString();

	public ShleifApi(ILogger logger, IOrionRepository repository, RunModule.OrionRoot root) {
		_logger = logger;
		_repository = repository;
        _root = root;
	}

    public async ValueTask<ApiResult> Create(CancellationToken token, RunModule.Input shleif) {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating shleif. Uid: {1}", nameof(ShleifApi), shleif.Uid);
        // Unlike the reader and relay variants, the row for an Input is typed as nullable, and it
        // goes into TableData here without a check.
        RunModule.TablesHelper.TableRaw? rawShleif = this.toOrionShleif(shleif);
        var data = new RunModule.TablesHelper.TableData(RunModule.TablesHelper.TableData.Actions.Insert, "SHLEIFES", rawShleif);
        RunModule.OrionPacket packet = RunModule.TablesHelper.GetRefreshTablesPacket([data]);
        // A missing transport surfaces inside the try and becomes a failed result; errors while
        // building the row or packet above are not caught here.
        try {
            await Transport.WriteCoreAsync(packet, token);
            return new ApiResult(true, "");
        } catch (Exception ex) {
            _logger.LogError(Notices.Driver.LogId, ex, "Failed to create shleif. Uid: {uid}", shleif.Uid);
            return new ApiResult(false, "Failed to create shleif");
        }
    }
    public async ValueTask<ApiResult> CreateAll(CancellationToken token) {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating all shleifes", nameof(ShleifApi));
        // Each Input node is mapped through toOrionShleif, whose nullable rows are passed on
        // without filtering; an empty set still produces a packet.
        var shleifes = _root.GetNodes()
            .OfType<RunModule.Input>()
            .Select(x => this.toOrionShleif(x));
        var data = new RunModule.TablesHelper.TableData(RunModule.TablesHelper.TableData.Actions.Insert, "SHLEIFES", shleifes);
        RunModule.OrionPacket packet = RunModule.TablesHelper.GetRefreshTablesPacket([data]);
        try {
            await Transport.WriteCoreAsync(packet, token);
            return new ApiResult(true, "");
        } catch (Exception ex) {
            _logger.LogError(Notices.Driver.LogId, ex, "Failed to create all shleifes");
            return new ApiResult(false, "Failed to create all shleifes");
        }
    }

    public async ValueTask<ApiResult> DeleteAll(CancellationToken token) {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Deleting all shleifes", nameof(ShleifApi));
        // Drops the whole SHLEIFES table in one packet rather than removing inputs one by one.
        RunModule.OrionPacket packet = RunModule.TablesHelper.GetDropTablesPacket([ "SHLEIFES" ]);
        try {
            await Transport.WriteCoreAsync(packet, token);
            return new ApiResult(true, "");
        } catch (Exception ex) {
            _logger.LogError(Notices.Driver.LogId, ex, "Failed to delete all shleifes");
            return new ApiResult(false, "Failed to delete all shleifes");
        }
    }

    private RunModule.TablesHelper.TableRaw? toOrionShleif(RunModule.Input shleif)
    {
        return shleif.GetTableRaw();
    }
}
