/*
 * Wraps a DA client library's group and factory calls in methods that log the call. Read and write
 * return a success flag and a payload, and enable and disable return a bool; exceptions are caught
 * and logged instead of being raised. The constructor stores the settings and logger and passes
 * the core logger to the library's Utils before any other call. Group and item handles come from
 * the caller, and this class keeps no state beyond the settings and logger.
 */
using AxxOpcRcw;
using AxxOpcRcw.Misc;
using dralaria.driver.opc.da.module.api.models;
using dralaria.driver.opc.da.module.consts;
using Microsoft.Extensions.Logging;
// ReSharper disable InconsistentNaming

namespace dralaria.driver.opc.da.module.api.impl;

#region Usings

using interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

#endregion

internal sealed class OpcDaApi : IOpcDaApi
{
	private readonly Microsoft.Extensions.Logging.ILogger _logger;

	private readonly RootSettings _settings;

	public OpcDaApi(RootSettings settings, Microsoft.Extensions.Logging.ILogger logger, AxxOpcRcw.ILogger opcCoreLogger)
	{
		_logger = logger;
		_settings = settings;
		Utils.InitLogger(opcCoreLogger);
	}

	#region IOpcDaApi Members

	/// <summary>
	/// Holds no resources of its own, so disposing does nothing.
	/// </summary>
	public void Dispose()
	{ }

	/// <summary>
	/// Lists the DA servers found at the IP address in the settings.
	/// </summary>
	public IList<ServerInfo> GetServers() =>
		Factory.GetAvailableDaServers(_settings.IpAddress);

	/// <summary>
	/// Success means the group write returned error code 0, and that code is returned either way;
	/// any exception is logged as a warning and becomes a failed result carrying E_FAIL.
	/// </summary>
	public async Task<ApiResult<Error>> Write(IGroupDa groupDa, IItemDa itemDa, object value,
		CancellationToken token)
	{
		try
		{
			var error = await groupDa.Write(itemDa, value, token);

			_logger.LogDebug(DriverConsts.LogId, "Write item. ItemId: {0}. Value: {1}",
				itemDa.ItemID, value);

			return new ApiResult<Error>(error == 0, error);
		}
		catch (Exception ex)
		{
			_logger.LogWarning(DriverConsts.LogId, ex,
				"Failed to write item. ItemId: {0}", itemDa.ItemID);

			return new ApiResult<Error>(false, Error.E_FAIL);
		}
	}

	/// <summary>
	/// Success means the read result's Error is 0; on an exception the payload is null, so callers
	/// must check the success flag first.
	/// </summary>
	public async Task<ApiResult<ReadResult>> Read(IGroupDa groupDa, IItemDa itemDa, CancellationToken token)
	{
		try
		{
			var result = await groupDa.Read(itemDa, token);

			_logger.LogDebug(DriverConsts.LogId, "Read item. ItemId: {0}. Value: {1}",
				itemDa.ItemID, result.Value);

			return new ApiResult<ReadResult>(result.Error == 0, result);
		}
		catch (Exception ex)
		{
			_logger.LogWarning(DriverConsts.LogId, ex,
				"Failed to read item. ItemId: {0}", itemDa.ItemID);

			return new ApiResult<ReadResult>(false, null!);
		}
	}

	/// <summary>
	/// Returns false and logs a warning if the group throws while being disabled.
	/// </summary>
	public bool DisableGroup(IGroupDa groupDa)
	{
		try
		{
			groupDa.Disable();
			_logger.LogDebug(DriverConsts.LogId, "{0} group disabled", groupDa.HServer);

			return true;
		}
		catch (Exception ex)
		{
			_logger.LogWarning(DriverConsts.LogId, ex, "Failed to disable group {0}", groupDa.HServer);

			return false;
		}
	}

	public bool EnableGroup(IGroupDa groupDa)
	{
		try
		{
			groupDa.Enable();
			_logger.LogDebug(DriverConsts.LogId, "{0} group enabled", groupDa.HServer);

			return true;
		}
		catch (Exception ex)
		{
			// A failure to enable is logged only at Debug level, and the method returns false.
			_logger.LogDebug(DriverConsts.LogId, ex, "Failed to enable group {0}", groupDa.HServer);

			return false;
		}
	}

	#endregion
}
