/*
 * Sends reader configuration to an Orion core as table packets over the root's transport. Create
 * turns one reader, and CreateAll turns every Reader node of the root, into raw rows; these go
 * into an insert on the READERS table inside a refresh-tables packet, written with WriteCoreAsync.
 * DeleteAll sends a drop-tables packet for READERS instead. Each public method logs a debug line
 * first. A failure during the write is logged and turned into a failed ApiResult with a short
 * message instead of being thrown.
 */
using dralaria.driver.sdk_orion.module.models;
using Microsoft.Extensions.Logging;
using dralaria.primitives.server.exceptions;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.sdk_orion_run;

namespace dralaria.driver.sdk_orion.module.api;

internal class ReaderApi {
	private readonly RunModule.OrionRoot _root;
	private readonly IOrionRepository _repository;
	private readonly ILogger _logger;
    /// <summary>
    /// Read on every access, so a transport set on the root after construction is picked up; while
    /// it is still null, any use throws CoreException with InternalServerError.
    /// </summary>
    internal RunModule.Transport Transport => _root.Transport ?? throw new CoreException("Transport is not initialized", primitives.CoreError.InternalServerError);
    internal string IpAddress => Transport.ServerEndPoint.Address.ToString();

	public ReaderApi(ILogger logger, IOrionRepository repository, RunModule.OrionRoot root) {
		_logger = logger;
		_repository = repository;
        _root = root;
	}

    public async ValueTask<ApiResult> Create(CancellationToken token, RunModule.Reader reader) {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating reader. Uid: {1}", nameof(ReaderApi), reader.Uid);
        RunModule.TablesHelper.TableRaw rawReader = this.toOrionReader(reader);
        var data = new RunModule.TablesHelper.TableData(RunModule.TablesHelper.TableData.Actions.Insert, "READERS", rawReader);
        RunModule.OrionPacket packet = RunModule.TablesHelper.GetRefreshTablesPacket([data]);
        // Transport is first read inside the try, so a missing transport is also caught and
        // returned as a failed result; building the row and the packet above runs outside the try,
        // and an exception there reaches the caller.
        try {
            await Transport.WriteCoreAsync(packet, token);
            return new ApiResult(true, "");
        } catch (Exception ex) {
            _logger.LogError(Notices.Driver.LogId, ex, "Failed to create reader. Uid: {uid}", reader.Uid);
            return new ApiResult(false, "Failed to create reader");
        }
    }
    public async ValueTask<ApiResult> CreateAll(CancellationToken token) {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating all readers", nameof(ReaderApi));
        // Only nodes of type Reader are taken; there is no check for an empty set here, so the
        // insert is built and sent even when the root holds no readers.
        var readers = _root.GetNodes()
            .OfType<RunModule.Reader>()
            .Select(x => this.toOrionReader(x));
        var data = new RunModule.TablesHelper.TableData(RunModule.TablesHelper.TableData.Actions.Insert, "READERS", readers);
        RunModule.OrionPacket packet = RunModule.TablesHelper.GetRefreshTablesPacket([data]);
        try {
            await Transport.WriteCoreAsync(packet, token);
            return new ApiResult(true, "");
        } catch (Exception ex) {
            _logger.LogError(Notices.Driver.LogId, ex, "Failed to create all readers");
            return new ApiResult(false, "Failed to create all readers");
        }
    }

    public async ValueTask<ApiResult> DeleteAll(CancellationToken token) {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Deleting all readers", nameof(ReaderApi));
        // Drops the whole READERS table in one packet rather than removing readers one by one.
        RunModule.OrionPacket packet = RunModule.TablesHelper.GetDropTablesPacket([ "READERS" ]);
        try {
            await Transport.WriteCoreAsync(packet, token);
            return new ApiResult(true, "");
        } catch (Exception ex) {
            _logger.LogError(Notices.Driver.LogId, ex, "Failed to delete all readers");
            return new ApiResult(false, "Failed to delete all readers");
        }
    }

    private RunModule.TablesHelper.TableRaw toOrionReader(RunModule.Reader reader) {
        return reader.GetTableRaw();
    }
}
