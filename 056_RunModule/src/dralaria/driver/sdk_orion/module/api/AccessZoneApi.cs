/*
 * Builds ACCESSZONES rows from the AccessZone nodes of an OrionRoot, each through the node's
 * GetTableRaw, and sends them over the root's Transport as an insert packet, or sends a packet
 * that drops that table. Create sends one zone, CreateAll sends every zone in the tree, and
 * DeleteAll clears the table. Errors while sending, including a missing transport, are logged and
 * returned as a failed ApiResult with a fixed message.
 */
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.module.models;
using static dralaria.driver.sdk_orion.sdk_orion_run.Notices;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.sdk_orion.module.api;

using RunModule;

internal class AccessZoneApi {
	private readonly OrionRoot _root;
	private readonly IOrionRepository _repository;
	private readonly ILogger _logger;
	/// <summary>
	/// Throws CoreException when the root has no transport. The public methods read it inside try,
	/// so this shows up as a failed result.
	/// </summary>
	internal Transport Transport => _root.Transport ?? throw new CoreException(message: "Transport is not initialized", CoreError.Unexpected);
	internal string IpAddress => Transport.ServerEndPoint.Address.ToString();

	public AccessZoneApi(ILogger logger, IOrionRepository repository, OrionRoot root) {
		_logger = logger;
		_repository = repository;
		_root = root;
	}

	public async ValueTask<ApiResult> Create(CancellationToken token, RunModule.AccessZone accessZone) {
		_logger.LogDebug(Driver.LogId, "[{0}] Creating access zone. Uid: {1}", nameof(AccessZoneApi), accessZone.Uid);
		// Zone rows carry no error string, so unlike access points there is no check before
		// sending.
		RunModule.TablesHelper.TableRaw accessZoneRaw = toOrionAccessZone(accessZone);
		var tableData = new TablesHelper.TableData(TablesHelper.TableData.Actions.Insert, "ACCESSZONES", accessZoneRaw);
		OrionPacket packet = TablesHelper.GetRefreshTablesPacket(tableData);
		try {
			await Transport.WriteCoreAsync(packet, token);
		} catch (Exception ex) {
			_logger.LogError(Driver.LogId, ex, "Failed to create access zone. Uid: {uid}", accessZone.Uid);
			return new ApiResult(false, "Failed to create access zone");
		}
		return new ApiResult(true, "");
	}

	public async ValueTask<ApiResult> CreateAll(CancellationToken token) {
		_logger.LogDebug(Driver.LogId, "[{0}] Creating all access zones", nameof(AccessZoneApi));
		// Select is deferred, so GetTableRaw runs for each zone only when the sequence is
		// enumerated. With no zones, the insert carries no rows.
		var accessZoneRaws = _root.GetNodes().OfType<AccessZone>().Select(x => toOrionAccessZone(x));
		var tableData = new TablesHelper.TableData(TablesHelper.TableData.Actions.Insert, "ACCESSZONES", accessZoneRaws);
		OrionPacket packet = TablesHelper.GetRefreshTablesPacket(tableData);
		try {
			await Transport.WriteCoreAsync(packet, token);
		} catch (Exception ex) {
			_logger.LogError(Driver.LogId, ex, "Failed to create all access zones");
			return new ApiResult(false, "Failed to create all access zones");
		}
		return new ApiResult(true, "");
	}

	public async ValueTask<ApiResult> DeleteAll(CancellationToken token) {
		_logger.LogDebug(Driver.LogId, "[{0}] Deleting all access zones", nameof(AccessZoneApi));
		OrionPacket packet = TablesHelper.GetDropTablesPacket("ACCESSZONES");
		try {
			await Transport.WriteCoreAsync(packet, token);
		} catch (Exception ex) {
			_logger.LogError(Driver.LogId, ex, "Failed to delete all access zones");
			return new ApiResult(false, "Failed to delete all access zones");
		}
		return new ApiResult(true, "");
	}

	/// <summary>
	/// Only wraps GetTableRaw, which gives Create and CreateAll a single conversion point.
	/// </summary>
	private TablesHelper.TableRaw toOrionAccessZone(RunModule.AccessZone accessZone) {
		var raw = accessZone.GetTableRaw();
		return raw;
	}
}
