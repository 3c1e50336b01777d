/*
 * Turns access-point nodes of an OrionRoot into rows for the ACCESSPOINTS and RDRACCESSPOINTS
 * tables and sends them over the root's Transport as one packet, or sends one packet that drops
 * both tables. Create handles one ACS node and CreateAll handles every ACS node in the tree. Both
 * append the RDRACCESSPOINTS rows of all Reader nodes after the ACS rows. Failures come back as an
 * ApiResult rather than as exceptions: row-building errors are returned as the message, and write
 * exceptions are logged and replaced by a fixed message.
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

internal class AccessPointApi {
	private readonly OrionRoot _root;
	private readonly IOrionRepository _repository;
	private readonly ILogger _logger;
	/// <summary>
	/// Reads the root's transport on each access and throws CoreException if there is none. Callers
	/// read it inside their try blocks, so a missing transport ends as a failed ApiResult.
	/// </summary>
	internal Transport Transport => _root.Transport ?? throw new CoreException(message: "Transport is not initialized", CoreError.Unexpected);
	/// <summary>
	/// Gives only the IP address of the server endpoint, without the port, and throws as Transport
	/// does when there is no transport.
	/// </summary>
	internal string IpAddress => Transport.ServerEndPoint.Address.ToString();

	public AccessPointApi(ILogger logger, IOrionRepository repository, OrionRoot root) {
		_logger = logger;
		_repository = repository;
		_root = root;
	}

	/// <summary>
	/// Sends one insert packet holding this ACS node's rows plus all reader rows. If building the
	/// rows fails, nothing is sent and the conversion failure is passed on through
	/// ApiResult.CreateFrom.
	/// </summary>
	public async ValueTask<ApiResult> Create(CancellationToken token, RunModule.ACS accessPoint) {

		_logger.LogDebug(Driver.LogId, "[{0}] Creating access point. Uid: {1}", nameof(AccessPointApi), accessPoint.Uid);
		var res = toOrionAccessPoint(accessPoint);
		if (!res.Success) { return ApiResult.CreateFrom<AccessPointTableRawResult>(res); }

		var tableDataAccessPoint = new TablesHelper.TableData(TablesHelper.TableData.Actions.Insert, "ACCESSPOINTS", res.Result.AccessPointRaws);
		var tableDataRdrAccessPoint = new TablesHelper.TableData(TablesHelper.TableData.Actions.Insert, "RDRACCESSPOINTS", res.Result.RdrAccessPointRaws);
		OrionPacket packet = TablesHelper.GetRefreshTablesPacket(tableDataAccessPoint, tableDataRdrAccessPoint);
		try {
			await Transport.WriteCoreAsync(packet, token);
		} catch (Exception ex) {
			_logger.LogError(Driver.LogId, ex, "Failed to create access point. Uid: {uid}", accessPoint.Uid);
			return new ApiResult(false, "Failed to create access point");
		}
		return new ApiResult(true, "");
	}

	public async ValueTask<ApiResult> CreateAll(CancellationToken token) {
		_logger.LogDebug(Driver.LogId, "[{0}] Creating all access points", nameof(AccessPointApi));
		List<TablesHelper.TableRaw> accessPointRaws = new List<TablesHelper.TableRaw>();
		List<TablesHelper.TableRaw> rdrAccessPointRaws = new List<TablesHelper.TableRaw>();
		foreach (var accessPoint in _root.GetNodes().OfType<RunModule.ACS>()) {
			// The first ACS node that returns a non-blank error stops the loop, so nothing is sent
			// and any rows already gathered are dropped.
			string err = accessPoint.TryFillAccessPointTableRaws(accessPointRaws, rdrAccessPointRaws);
			if (!string.IsNullOrWhiteSpace(err)) { return new ApiResult(false, err); }
		}
		// Reader rows go after all ACS rows. With no ACS or Reader nodes, the packet still goes
		// out carrying two empty inserts.
		var readers = _root.GetNodes().OfType<Reader>().SelectMany(x => x.GetRdrAccessPointTableRaws());
		rdrAccessPointRaws.AddRange(readers);
		var tableDataAccessPoint = new TablesHelper.TableData(TablesHelper.TableData.Actions.Insert, "ACCESSPOINTS", accessPointRaws);
		var tableDataRdrAccessPoint = new TablesHelper.TableData(TablesHelper.TableData.Actions.Insert, "RDRACCESSPOINTS", rdrAccessPointRaws);
		OrionPacket packet = TablesHelper.GetRefreshTablesPacket(tableDataAccessPoint, tableDataRdrAccessPoint);
		try {
			await Transport.WriteCoreAsync(packet, token);
		} catch (Exception ex) {
			_logger.LogError(Driver.LogId, ex, "Failed to create all access points");
			return new ApiResult(false, "Failed to create all access points");
		}
		return new ApiResult(true, "");
	}

	public async ValueTask<ApiResult> DeleteAll(CancellationToken token) {
		_logger.LogDebug(Driver.LogId, "[{0}] Deleting all access points", nameof(AccessPointApi));
		// One packet drops both tables, so access points and reader access points are cleared
		// together.
		OrionPacket packet = TablesHelper.GetDropTablesPacket("ACCESSPOINTS", "RDRACCESSPOINTS");
		try {
			await Transport.WriteCoreAsync(packet, token);
		} catch (Exception ex) {
			_logger.LogError(Driver.LogId, ex, "Failed to delete all access points");
			return new ApiResult(false, "Failed to delete all access points");
		}
		return new ApiResult(true, "");
	}

	/// <summary>
	/// A null, empty or whitespace error string from TryFillAccessPointTableRaws means success. Any
	/// other string becomes the failure message and no result is built.
	/// </summary>
	private ApiResult<AccessPointTableRawResult> toOrionAccessPoint(RunModule.ACS accessPoint) {
		List<TablesHelper.TableRaw> accessPointRaws = new List<TablesHelper.TableRaw>();
		List<TablesHelper.TableRaw> rdrAccessPointRaws = new List<TablesHelper.TableRaw>();

		var err = accessPoint.TryFillAccessPointTableRaws(accessPointRaws, rdrAccessPointRaws);
		if (!string.IsNullOrWhiteSpace(err)) { return new ApiResult<AccessPointTableRawResult>(false, default, err); }

		var readers = _root.GetNodes().OfType<Reader>().SelectMany(x => x.GetRdrAccessPointTableRaws());
		rdrAccessPointRaws.AddRange(readers);
		return new ApiResult<AccessPointTableRawResult>(true, new AccessPointTableRawResult(accessPointRaws, rdrAccessPointRaws), "");
	}

	private record struct AccessPointTableRawResult(List<TablesHelper.TableRaw> AccessPointRaws, List<TablesHelper.TableRaw> RdrAccessPointRaws);
}
