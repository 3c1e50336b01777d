using AxxOpcRcw;
using dralaria.driver.opc.da.module.api.interfaces;
using dralaria.driver.opc.da.module.api.models;
using dralaria.driver.opc.da.module.consts;
using dralaria.driver.opc.da.module.interfaces.units;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace dralaria.driver.opc.da.module.api.impl;

/// <summary>
/// Reads the configuration to download: the DA servers of the root's host, and below a server's branch its
/// branches as groups and its items (of the types the download filter lets through) as items of their group.
/// With layer loading a group comes without its content, which its own download then reads.
/// </summary>
internal sealed class GrubberApi(
	IOpcDaApi api,
	RootSettings rootSettings,
	DownloadSettings downloadSettings,
	IStringLocalizer localizer,
	ILogger logger) : IGrubberApi
{
	public ApiResult<IReadOnlyCollection<Config>> GetServers()
	{
		var servers = api.GetServers();
		if (servers.Count == 0)
			return new(false, [], $"No OPC DA server found at {rootSettings.IpAddress}");
		return new(true, servers.Select(x => new Config(x.Name, "DRALARIA_OPC_DA_SERVER",
			new Dictionary<string, object> { ["server_clsid"] = x.Clsid.ToString(), ["server_name"] = x.Name }, [])).ToList());
	}

	public ApiResult<IReadOnlyCollection<Config>> GetItems(IServer server, string groupId)
	{
		// A server that is not connected yet is browsed through a connection of its own.
		var connection = server.ServerDa ?? Factory.CreateDAServer(server.Clsid, rootSettings.IpAddress);
		if (connection is null)
			return new(false, [], $"Server {server.ServerName} cannot be reached");
		try
		{
			return new(true, browse(connection, groupId, !downloadSettings.LayerLoading));
		}
		catch (Exception ex)
		{
			logger.LogWarning(DriverConsts.LogId, ex, "Failed to browse {0} of server {1}", groupId, server.ServerName);
			return new(false, [], ex.Message);
		}
		finally
		{
			if (connection != server.ServerDa)
				connection.Dispose();
		}
	}

	/// <summary>
	/// Items stand only in a group: those at the top of the server (branch "") are not read.
	/// </summary>
	private List<Config> browse(IServerDa connection, string branch, bool nested)
	{
		var configs = new List<Config>();
		foreach (var element in connection.Browse(branch))
		{
			if (!element.IsItem)
			{
				var children = nested ? browse(connection, element.ItemId, nested) : [];
				configs.Add(new Config(element.Name, "DRALARIA_OPC_DA_GROUP", new Dictionary<string, object> { ["group_id"] = element.ItemId }, children));
			}
			else if (branch != "" && itemType(element.DataType) is { } type)
				configs.Add(new Config(element.Name, type, new Dictionary<string, object> { ["item_id"] = element.ItemId, ["group_id"] = branch }, []));
		}
		return configs;
	}

	private string? itemType(Type? type)
	{
		var (internalType, filter) = Type.GetTypeCode(type) switch
		{
			TypeCode.Boolean => ("DRALARIA_OPC_DA_BOOLEAN_ITEM", DownloadFilter.Bool),
			TypeCode.SByte or TypeCode.Int16 or TypeCode.Int32 or TypeCode.Int64 => ("DRALARIA_OPC_DA_INTEGER_ITEM", DownloadFilter.Int),
			TypeCode.Byte or TypeCode.UInt16 or TypeCode.UInt32 or TypeCode.UInt64 => ("DRALARIA_OPC_DA_UNSIGNED_INTEGER_ITEM", DownloadFilter.UInt),
			TypeCode.Single or TypeCode.Double or TypeCode.Decimal => ("DRALARIA_OPC_DA_DOUBLE_ITEM", DownloadFilter.Double),
			TypeCode.String => ("DRALARIA_OPC_DA_STRING_ITEM", DownloadFilter.String),
			_ => ("", DownloadFilter.None),
		};
		return filter != DownloadFilter.None && downloadSettings.DownloadFilter.HasFlag(filter) ? internalType : null;
	}
}
