using AutoMapper;
using AxxOpcRcw;
using AxxOpcRcw.Misc;
using dralaria.driver.opc.da.module.api.model;
using dralaria.driver.opc.da.module.api.models;
using dralaria.driver.opc.da.module.interfaces;
using dralaria.driver.opc.da.module.utils;
using dralaria.primitives;
using dralaria.primitives.poco.common;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.server.extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Threading.Channels;
using ILogger = Microsoft.Extensions.Logging.ILogger;
using IServer = dralaria.driver.opc.da.module.interfaces.IServer;

namespace dralaria.driver.opc.da.module.api.impl
{
	public class BaseApi : IDisposable
	{
		private readonly ChannelWriter<UnitEvent> _eventsWriter = default!;
		private readonly ILogger _logger = default!;
		private readonly IOptions<OpcDaOptions> _options = default!;

		public BaseApi(
			ChannelWriter<UnitEvent> eventsWriter,
			ILogger logger,
			AxxOpcRcw.ILogger opcCoreLogger,
			IOptions<OpcDaOptions> options)
		{
			_eventsWriter = eventsWriter;
			_logger = logger;
			_options = options;
			AxxOpcRcw.Utils.InitLogger(opcCoreLogger);
		}

		/// <summary>
		/// Connects to servers.
		/// </summary>
		/// <param name="servers">Servers to connect.</param>
		/// <param name="connectionSettings">Connection settings.</param>
		/// <param name="token">Token.</param>
		internal async Task<IEnumerable<IServer>> ListenServers(
			IEnumerable<IServer> servers,
			ConnectionSettings connectionSettings,
			CancellationToken token)
		{
			var (ipAddr, credential) = connectionSettings;
			// The available servers are listed once per call, not once per server.
			var availableServers = AxxOpcRcw.Factory.GetAvailableDaServers(ipAddr, credential);
			var connectedServers = new List<IServer>();
			foreach(var server in servers)
			{
				// A server is attempted only if its CLSID appears in the host's list of available
				// DA servers. A missing server and a failed Subscribe are logged the same way and
				// skipped, so the result holds only the servers that connected.
				var failed = availableServers.FirstOrDefault(x => x.Clsid == server.Clsid) is null;
				if(!failed)
					failed = !await Subscribe(connectionSettings, server, token);
				if(failed)
				{
					_logger.Error("Failed to connect to {0} server", server.ServerName);
					continue;
				}
				_logger.Debug("Connected to server {0}", server.ServerName);
				connectedServers.Add(server);
			}
			return connectedServers;
		}

		/// <summary>
		/// Writes a value to the item.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="value">Value.</param>
		/// <param name="token">Token.</param>
		/// <returns>Write result.</returns>
		/// <exception cref="CoreException">Thrown when group/item DA is null.</exception>
		internal async Task<ApiResult<Error>> Write(IItem item, object value, CancellationToken token)
		{
			var itemDa = item.ItemDa;
			var groupDa = item.GroupDa;
			// Both DA links are set together in the item Subscribe and cleared together on
			// unsubscribe, so either one being null means the item is not subscribed.
			if (groupDa is null || itemDa is null)
				throw new CoreException($"Cannot write value to {item.ItemId} item", CoreError.NULL_REFERENCE);
			var error = await groupDa.Write(itemDa, value, token);
			// Success is signalled with code 0. Any other DA error gives code -1, with the DA
			// error carried in the result.
			if (error == Error.SUCCESS)
				return new(true, "", 0, error);
			return new(false, "", -1, error);
		}

		/// <summary>
		/// Reads value of the item.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="token">Token.</param>
		/// <returns>Read result.</returns>
		/// <exception cref="CoreException">Thrown when group/item DA is null.</exception>
		internal async Task<ApiResult<ReadResult>> Read(IItem item, CancellationToken token)
		{
			var itemDa = item.ItemDa;
			var groupDa = item.GroupDa;
			if (groupDa is null || itemDa is null)
				throw new CoreException($"Cannot read value of {item.ItemId} item", CoreError.NULL_REFERENCE);
			var readResult = await groupDa.Read(itemDa, token);
			return new(true, "", 0, readResult);
		}

		/// <summary>
		/// Disables the group, but doesn't unsubscribe it.
		/// </summary>
		/// <param name="group">Group to disable.</param>
		/// <param name="token">Token.</param>
		/// <returns>Disable result.</returns>
		internal async Task<ApiResult> DisableGroup(IGroup group, CancellationToken token)
		{
			var groupDa = group.GroupDa;
			// A group that was never subscribed counts as success with code -1, and no event is
			// sent.
			if (groupDa is null)
				return new(true, "", -1);
			try
			{
				groupDa.Disable();
				// The event is queued only after Disable returns. A failure in either step is
				// logged and reported as false instead of thrown.
				await _eventsWriter.WriteAsync(new(x => x is IGroup gr && gr.GroupId == group.GroupId, "DISABLED"), token);
				_logger.Debug("{0} group disabled", group.GroupId);
			}
			catch(Exception ex)
			{
				_logger.Warning("Failed to disable group {0}. {1}", group.GroupId, ex);
				return new(false, "", -1);
			}
			return new(true, "", 0);
		}

		/// <summary>
		/// Enables a disabled group.
		/// </summary>
		/// <param name="group">Group of items.</param>
		/// <param name="token">Token.</param>
		/// <returns>Enable result.</returns>
		internal async Task<ApiResult> EnableGroup(IGroup group, CancellationToken token)
		{
			var groupDa = group.GroupDa;
			if (groupDa is null)
				return new(true, "", -1);
			// Unlike DisableGroup, exceptions from Enable or from the channel write propagate to
			// the caller.
			groupDa.Enable();
			await _eventsWriter.WriteAsync(new(x => x is IGroup gr && gr.GroupId == group.GroupId, "ENABLED"), token);
			_logger.Debug("{0} group enabled", group.GroupId);
			return new ApiResult(true, "", 0);
		}

		/// <summary>
		/// Sends <see cref="UnitEvent"/> with UPDATE_ITEM_STATE event.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="token">Token.</param>
		internal async Task UpdateItemState(IItem item, CancellationToken token)
		{
			await _eventsWriter.WriteAsync(
				new(x => x is IItem itm && itm.GroupId == item.GroupId && itm.ItemId == item.ItemId, "UPDATE_ITEM_STATE"), token);
		}

		/// <summary>
		/// Subscribes server and all its units and items.
		/// </summary>
		/// <param name="connectionSettings">Connection settings.</param>
		/// <param name="server">Server unit.</param>
		/// <param name="token">Token.</param>
		/// <returns>Subscribe result.</returns>
		internal async Task<bool> Subscribe(ConnectionSettings connectionSettings, IServer server, CancellationToken token)
		{
			var ( ipAddr, credential) = connectionSettings;
			var serverDa = AxxOpcRcw.Factory.CreateDAServer(server.Clsid, ipAddr, credential);
			if (serverDa == null)
				return false;
			server.ServerDa = serverDa;
			// The handler is attached once per Subscribe. disposeServer detaches it, so the pair
			// must stay balanced or DISCONNECTED events repeat.
			serverDa.OnShutdown += onServerShutdown;
			await _eventsWriter.WriteAsync(new(x => x is IServer srv && srv.Clsid == server.Clsid, "CONNECTED"), token);
			// Only direct child groups are subscribed here; items and nested groups are reached
			// through the group overload.
			foreach (var unit in server.GetChildren())
				if (unit is IGroup group)
					await Subscribe(server, group, token);
			return true;
		}

		/// <summary>
		/// Creates group and subscribes it and all their items.
		/// </summary>
		/// <param name="server">Server unit.</param>
		/// <param name="group">Group unit.</param>
		/// <returns>Subscribe result.</returns>
		internal async Task<bool> Subscribe(IServer server, IGroup group, CancellationToken token)
		{
			// The DA group and its direct items are created first, then nested groups recurse with
			// the same server. A false result from a nested group does not fail the parent.
			if (!await createGroupDa(server, group, token))
				return false;
			foreach (var unit in group.GetChildren())
			{
				if (unit is IGroup nestedGroup)
					await Subscribe(server, nestedGroup, token);
			}
			return true;
		}

		/// <summary>
		/// Subscribes item unit.
		/// </summary>
		/// <param name="group">Group unit to link item with.</param>
		/// <param name="item">Item unit.</param>
		/// <returns>Subscribe result.</returns>
		internal async Task<bool> Subscribe(IGroup group, IItem item, CancellationToken token)
		{
			// The item can only be linked once its group has a DA group. Otherwise nothing is
			// created and false is returned.
			if (group.GroupDa is not IGroupDa groupDa)
				return false;
			// The item's DA wrapper takes the events writer, so value changes for this item are
			// reported on the same queue.
			var itemDa = new ItemDa(item, _eventsWriter, _options.Value.IgnoreTimestamp);
			item.ItemDa = itemDa;
			item.GroupDa = groupDa;
			groupDa.PushItems(new[] { itemDa });
			return true;
		}

		/// <summary>
		/// Unsubscribes the server from events. Disables all of its groups.
		/// </summary>
		/// <param name="server">Server unit.</param>
		/// <param name="token">Token.</param>
		internal async Task Unsubscribe(IServer server, CancellationToken token)
		{
			await disposeServer(server, token);
			// The unit's link is cleared even if disposing the DA server failed.
			server.ServerDa = null;
			_logger.Debug("{0} server unsubscribed", server.ServerName);
		}

		/// <summary>
		/// Unsubscribes the group unit from events. Disables all of its items.
		/// </summary>
		/// <param name="group">Group unit.</param>
		internal async Task Unsubscribe(IGroup group, CancellationToken token)
		{
			await disposeGroup(group, token);
			// The server link is cleared too, so a later disposeGroup on this unit returns
			// immediately.
			group.ServerDa = null;
			group.GroupDa = null;
			_logger.Debug("{0} group unsubscribed", group.GroupId);
		}

		/// <summary>
		/// Unsubscribes the item unit from events.
		/// </summary>
		/// <param name="item">Item unit.</param>
		/// <param name="token">Token.</param>
		internal async Task Unsubscribe(IItem item, CancellationToken token)
		{
			await disposeItem(item, token);
			item.ItemDa = null;
			item.GroupDa = null;
			_logger.Debug("{0} item unsubscribed", item.ItemId);
		}

		private async Task<bool> createGroupDa(IServer server, IGroup group, CancellationToken token)
		{
			if(server.ServerDa is not IServerDa serverDa)
				return false;
			// Returns false when the server has no DA connection, but throws when the server
			// refuses to create the group.
			var groupDa = serverDa.CreateGroup(group.GroupId, group.UpdateRate);
			if(groupDa is null)
				throw new CoreException("OPC DA Unable to subscribe items of group " + group.GroupId, CoreError.NULL_REFERENCE);
			group.ServerDa = serverDa;
			group.GroupDa = groupDa;
			foreach (var unit in group.GetChildren())
				if(unit is IItem item)
					await Subscribe(group, item, token);
			await EnableGroup(group, token);
			// EnableGroup has already written an ENABLED event for this group, so this line queues
			// a second ENABLED event for the same group.
			await _eventsWriter.WriteAsync(new(x => x is IGroup gr && gr.GroupId == group.GroupId, "ENABLED"), token);
			_logger.Debug("Items of group {0} subscribed", group.GroupId);
			return true;
		}
		
		private void onServerShutdown(object? sender, string e)
		{
			// The sender is assumed to be the IServerDa the handler was attached to in Subscribe.
			// The event is matched back to units by that server's CLSID, with the shutdown reason
			// attached.
			var server = (IServerDa)sender!;
			// TryWrite is used because a synchronous event handler cannot await. On a bounded,
			// full channel the DISCONNECTED event is dropped without notice.
			_eventsWriter.TryWrite(new(x => x is IServer y && y.Clsid == server.Info.Clsid, "DISCONNECTED", e));
		}

		/// <summary>
		/// Disables server and unsubscribes it from events. Disables all of its groups.
		/// </summary>
		/// <param name="server">Server unit.</param>
		/// <param name="token">Token.</param>
		/// <remarks>
		/// Unit is not actually disposed.<br/>
		/// <see cref="IServerDa"/>, <see cref="IGroupDa"/>, <see cref="IItemDa"/> are disposed.
		/// </remarks>
		private async Task disposeServer(IServer server, CancellationToken token)
		{
			var serverDa = server.ServerDa;
			if (serverDa is null)
				return;
			foreach(var unit in server.GetChildren())
				if (unit is IGroup group)
				{
					// Each top-level group is disabled (queuing DISABLED) before it is disposed.
					// Nested groups are only reached through disposeGroup and get no DISABLED
					// event.
					await DisableGroup(group, token);
					await disposeGroup(group, token);
				}
			// The shutdown handler is detached before Dispose, so a shutdown raised while
			// disposing no longer queues DISCONNECTED.
			serverDa.OnShutdown -= onServerShutdown;
			try
			{
				serverDa.Dispose();
			}
			catch(Exception ex)
			{
				_logger.Warning("Failed to dispose server. {0}", ex);
			}
			_logger.Debug("{0} server disposed", server.ServerName);
		}

		/// <summary>
		/// Disables group and unsubscribes it from events. Disables all of its items.
		/// </summary>
		/// <param name="group">Group unit.</param>
		/// <param name="token">Token.</param>
		/// <remarks>
		/// Unit is not actually disposed.<br/>
		/// <see cref="IGroupDa"/>, <see cref="IItemDa"/> are disposed.
		/// </remarks>
		private async Task disposeGroup(IGroup group, CancellationToken token)
		{
			var groupDa = group.GroupDa;
			var serverDa = group.ServerDa;
			if (groupDa is null || serverDa is null)
				return;
			var itemsDa = new List<IItemDa>();
			foreach(var unit in group.GetChildren())
			{
				// Nested groups are torn down depth first, before this group's own DA objects are
				// removed.
				if(unit is IGroup nestedGroup)
					await disposeGroup(nestedGroup, token);
				else if(unit is IItem item)
				{
					// The item's DA reference is collected for bulk removal and cleared on the
					// unit before the DA group is touched. The unit ends up detached even when
					// removal below fails. Items that were never subscribed add a null entry here.
					itemsDa.Add(item.ItemDa!);
					item.ItemDa = null;
					item.GroupDa = null;
				}
			}
			try
			{
				// The group is removed from the server before its items are taken out of it, and
				// the whole sequence shares one catch. If RemoveGroup throws, the items are never
				// removed and the group is neither disabled nor disposed, yet the unit references
				// were already cleared above.
				serverDa.RemoveGroup(groupDa);
				groupDa.RemoveItems(itemsDa);
				groupDa.Disable();
				groupDa.Dispose();
			}
			catch(Exception ex)
			{
				_logger.Warning("Failed to dispose group. {0}", ex);
			}
			_logger.Debug("{0} group disposed", group.GroupId);
		}

		/// <summary>
		/// Removes item from group's items.
		/// </summary>
		/// <param name="item">Item unit.</param>
		/// <param name="token">Token.</param>
		/// <remarks>
		/// Unit is not actually disposed.<br/>
		/// <see cref="IItemDa"/> is disposed.
		/// </remarks>
		private async Task disposeItem(IItem item, CancellationToken token)
		{
			var itemDa = item.ItemDa;
			var groupDa = item.GroupDa;
			// An item with no DA links is treated as already removed. A removal failure is only
			// logged.
			if (itemDa is null || groupDa is null)
				return;
			try
			{
				groupDa.RemoveItems(new[] { itemDa });
			}
			catch(Exception ex)
			{
				_logger.Warning("Failed to remove items. {0}", ex);
			}
		}

		public void Dispose()
		{
		}
	}
}
