using System.Runtime.CompilerServices;
using System.Threading.Channels;
using dralaria.driver.opc.da.module.api.interfaces;
using dralaria.driver.opc.da.module.api.models;
using dralaria.driver.opc.da.module.consts;
using dralaria.driver.opc.da.module.interfaces;
using dralaria.driver.opc.da.module.interfaces.units;
using dralaria.driver.opc.da.module.utils;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using AxxOpcRcw;
using AxxOpcRcw.Misc;
using AutoMapper;
using dralaria.primitives.poco.interfaces.nodes;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace dralaria.driver.opc.da.module.api.impl;

/// <summary>
///     Implementation of a class for working with events.
/// </summary>
internal sealed class EventApi: IEventApi, IConfigurationChangesObserver
{
	private readonly IOpcDaApi              _api;
	private readonly ILogger                _logger;
	private readonly IMapper                _mapper;
	private readonly RootSettings           _settings;
	private readonly IStringLocalizer       _localizer;
	private readonly IConfigurationChangesObservable _configurationChanges;
	private readonly Channel<UnitEvent>     _channel;


	/// <summary>
	///     Constructs an instance of <see cref="EventApi" />.
	/// </summary>
	/// <param name="api">DA API.</param>
	/// <param name="logger">Logger.</param>
	/// <param name="mapper">Universal mapper.</param>
	/// <param name="settings">Instance settings.</param>
	/// <param name="localizer">Еventual localizer.</param>
	/// <param name="configurationChanges">Configuration changes observable.</param>
	public EventApi( IOpcDaApi api,
					 ILogger logger,
					 IMapper mapper,
					 RootSettings settings,
					 IStringLocalizer localizer,
					 IConfigurationChangesObservable configurationChanges )
	{
		_api                  = api;
		_logger               = logger;
		_mapper               = mapper;
		_settings             = settings;
		_localizer            = localizer;
		_configurationChanges = configurationChanges;

		// With the default full mode, once 100 events are queued a write completes only after the
		// reader frees a slot.
		_channel = Channel.CreateBounded<UnitEvent>( 100 );
	}


	/// <summary>
	///     Freeing resources.
	/// </summary>
	public void Dispose()
		=> _channel.Writer.Complete();


	public async IAsyncEnumerable<IIxrarenModel> GetEvents( IUnit root, [EnumeratorCancellation] CancellationToken token )
	{
#region CoreServersConfigs

		// The observer stays registered only while this enumeration runs.
		using var sub = _configurationChanges.Subscribe( this ); // Set up configuration changes observer

		foreach ( var server in root.GetNodes().OfType<IServer>() )
			subscribe( server );

		// The reconnect loop runs alongside the read loop and is awaited only after the read loop
		// ends. Cancelling the token makes ReadAllAsync throw, so it is not awaited in that case.
		using var reconnectCts = CancellationTokenSource.CreateLinkedTokenSource( token );
		var reconnectTask = processReconnect( root, reconnectCts.Token );

#endregion


#region ReadItemEvents

		try
		{
		await foreach ( var e in _channel.Reader.ReadAllAsync( token ) )
		{
			// Events carry a predicate rather than a unit, so they are resolved against the tree
			// as it is when read. A unit removed in the meantime resolves to null, and its event
			// is dropped with a warning.
			var item = root.GetNode( e.Predicate );

			if ( item is null )
			{
				_logger.LogWarning( DriverConsts.LogId, "{0} event skipped", e.EventType );
				continue;
			}

			// A type that does not match its unit kind, or an unknown type, yields nothing.
			var events = e.EventType switch
						 {
							 "CONNECTED"       when item is IServer server       => connectionEstablished( server ),
							 "DISCONNECTED"    when item is IServer server       => connectionLost( server ),
							 "ENABLED"         when item    is IGroup group       => groupEnabled( group ),
							 "DISABLED"        when item    is IGroup group       => groupDisabled( group ),
							 "VALUE_CHANGED"   when item    is IItem it           => valueChanged( it, e ),
							 "UPDATE_ITEM_STATE" when item is IItem it            => await updateItemState( it, token ),
							 _ => Array.Empty<IIxrarenModel>()
						 };

			foreach ( var model in events )
				yield return model;
		}

#endregion

		await reconnectTask;
		}
		finally
		{
			// Stops the reconnect loop when the enumeration ends early.
			reconnectCts.Cancel();
		}
	}


	/// <summary>
	///     Updates the state of the item.
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="token">Cancellation token.</param>
	/// <returns>Models produced by the state change.</returns>
	private async Task<IEnumerable<IIxrarenModel>> updateItemState( IItem item, CancellationToken token )
	{
		// An item that is not attached has nothing to read.
		if ( item.GroupDa is null || item.ItemDa is null )
			return Array.Empty<IIxrarenModel>();

		var valueResult = await _api.Read( item.GroupDa, item.ItemDa, token );

		// A failed read leaves the state untouched.
		if ( !valueResult.Success )
			return Array.Empty<IIxrarenModel>();

		// The read succeeded but the value carries an error, so the item falls back to UNKNOWN.
		if ( valueResult.Data.Error != Error.Ok )
		{
			var badResult = item.SetState( "UNKNOWN", _localizer );
			_logger.LogError( DriverConsts.LogId, "Failed to read data and set state of item {0}. Error: {1}", item.ItemId, valueResult.Error );
			// Models are returned only when the state actually changed.
			return badResult.Changed ? [ badResult.States, badResult.Event ] : [];
		}

		try
		{
			// The same steps as valueChanged, but with no timestamp, so the state and event use
			// the default time.
			var itemData = _mapper.Map<ItemData>( valueResult.Data );
			var newState = item.GetStateOnValueChanged( itemData );
			var eventDesc = string.Format( _localizer["state_changed_desc"], item.ItemId, newState );
			var state = item.CreateLocalizedState( newState, _localizer );
			var ev = item.CreateLocalizedEvent( newState, _localizer, eventDesc );
			var su = item.SetState( state, ev, _localizer );

			if ( su.Changed )
			{
				_logger.LogDebug( DriverConsts.LogId, "{0} item changed value to {1}", item.ItemId, valueResult.Data.Value );
				return [ su.States, su.Event ];
			}
		}
		catch ( Exception e )
		{
			// When this throws, nothing is returned and the exception is only logged.
			_logger.LogWarning( DriverConsts.LogId, e, "Failed to update item state. ItemId: {0}. Value: {1}", item.ItemId, valueResult.Data );
		}

		return Array.Empty<IIxrarenModel>();
	}


	/// <summary>
	///     Value changed event treatment method.
	/// </summary>
	/// <param name="item">Item unit.</param>
	/// <param name="e">Opc data.</param>
	private IEnumerable<IIxrarenModel> valueChanged( IItem item, UnitEvent e )
	{
		// Data that is not ValueData produces no events at all.
		if ( e.Data is not ValueData data )
			yield break;

		var localizedValueChanged = string.Format( _localizer["value_changed_desc"], data.Value, data.Timestamp );
		// VALUE_CHANGED is yielded for every value, before the state is worked out and whether or
		// not the state then changes.
		yield return item.CreateLocalizedEvent( "VALUE_CHANGED", _localizer, localizedValueChanged, data.Timestamp );
		_logger.LogTrace( DriverConsts.LogId,
						  $"Item {item.ItemId} changed value to {data.Value}. Group: {item.GroupId}. Time: {data.Timestamp}. Error: {data.Error}" );

		var su = default(StateUpdate);

		// A yield return cannot appear inside a try block that has a catch clause, so the state
		// work is done here and the results are yielded after it.
		try
		{
			var itemData = _mapper.Map<ItemData>( data );
			var newState = item.GetStateOnValueChanged( itemData );
			var eventDesc = string.Format( _localizer["state_changed_desc"], item.ItemId, newState );
			var state = item.CreateLocalizedState( newState, _localizer, wasOccurred: data.Timestamp );
			var ev = item.CreateLocalizedEvent( newState, _localizer, eventDesc, data.Timestamp );
			su = item.SetState( state, ev, _localizer );
		}
		catch ( Exception err )
		{
			_logger.LogWarning( DriverConsts.LogId, err, "Failed to update item state. ItemId: {0}", item.ItemId );
		}

		if ( !su.Changed )
			yield break;

		yield return su.States;
		yield return su.Event;
	}


	/// <summary>
	///     <see cref="ServerDa" /> connection established event treatment method.
	/// </summary>
	/// <param name="server">Server unit.</param>
	private IEnumerable<IIxrarenModel> connectionEstablished( IServer server )
	{
		var eventDesc = string.Format( _localizer.GetEventDescriptionLocalization( server, "CONNECTED" ),
									   server.ServerName );
		var state = server.CreateLocalizedState( "CONNECTED", _localizer );
		var ev = server.CreateLocalizedEvent( "CONNECTED", _localizer, eventDesc );
		var su = server.SetState( state, ev, _localizer );

		if ( !su.Changed )
			yield break;

		_logger.LogDebug( DriverConsts.LogId, eventDesc );
		yield return su.States;
		yield return su.Event;
	}


	/// <summary>
	///     <see cref="ServerDa" /> connection lost event treatment method.
	/// </summary>
	/// <param name="server">Server unit.</param>
	private IEnumerable<IIxrarenModel> connectionLost( IServer server )
	{
		// The lost connection is released so the reconnect loop retries the server.
		unsubscribe( server );

		var eventDesc = string.Format( _localizer.GetEventDescriptionLocalization( server, "DISCONNECTED" ),
									   server.ServerName );
		var state = server.CreateLocalizedState( "DISCONNECTED", _localizer );
		var ev = server.CreateLocalizedEvent( "DISCONNECTED", _localizer, eventDesc );
		var su = server.SetState( state, ev, _localizer );

		if ( !su.Changed )
			yield break;

		_logger.LogDebug( DriverConsts.LogId, eventDesc );
		yield return su.States;
		yield return su.Event;

		// Child units are reset to their initial states only when the server's state actually
		// changed.
		foreach ( var m in server.SetInitStates( _localizer ) )
			yield return m;
	}


	/// <summary>
	///     <see cref="GroupDa" /> is enabled event treatment method.
	/// </summary>
	/// <param name="group">Group unit.</param>
	private IEnumerable<IIxrarenModel> groupEnabled( IGroup group )
	{
		var eventDesc = string.Format( _localizer.GetEventDescriptionLocalization( group, "ENABLED" ), group.GroupId );
		var state = group.CreateLocalizedState( "ENABLED", _localizer );
		var ev = group.CreateLocalizedEvent( "ENABLED", _localizer, eventDesc );
		var su = group.SetState( state, ev, _localizer );

		if ( !su.Changed )
			yield break;

		_logger.LogDebug( DriverConsts.LogId, eventDesc );
		yield return su.States;
		yield return su.Event;

		// Only direct child items get a state refresh; nested groups are skipped. These writes
		// happen only when the caller enumerates past the event.
		foreach ( var child in group.GetChildren() )
		{
			if ( child is not IItem item )
				continue;

			_channel.Writer.WriteAsync(
									   new UnitEvent( Predicate: x => x.Uid == item.Uid,
													  EventType: "UPDATE_ITEM_STATE" ) );
		}
	}


	/// <summary>
	///     <see cref="GroupDa" /> is disabled event treatment method.
	/// </summary>
	/// <param name="group">Group unit.</param>
	private IEnumerable<IIxrarenModel> groupDisabled( IGroup group )
	{
		var eventDesc = string.Format( _localizer.GetEventDescriptionLocalization( group, "DISABLED" ), group.GroupId );
		var state = group.CreateLocalizedState( "DISABLED", _localizer );
		var ev = group.CreateLocalizedEvent( "DISABLED", _localizer, eventDesc );
		var su = group.SetState( state, ev, _localizer );

		if ( !su.Changed )
			yield break;

		_logger.LogDebug( DriverConsts.LogId, eventDesc );
		yield return su.States;
		yield return su.Event;
	}


	/// <summary>
	///     Notifies a module instance that a unit has been added to the database.
	/// </summary>
	/// <param name="root">Root of the tree.</param>
	/// <param name="parent">Unit parent.</param>
	/// <param name="unit">Tree unit.</param>
	/// <remarks>
	///     Called after the unit has been added to the database and has been assigned an identifier other than zero.
	/// </remarks>
	public void NodeIsAdded( IUnit root, IUnit parent, IUnit unit )
	{
		switch ( unit )
		{
			case IServer server:
				subscribe( server );

				return;

			case IGroup group:
			{
				// Only groups directly under a server are subscribed here.
				if ( parent is IServer parentServer )
					subscribe( parentServer, group );

				break;
			}

			case IItem item:
			{
				// A state refresh is queued only when the item was actually attached, that is,
				// when the parent group already has a GroupDa.
				if ( parent is IGroup group && subscribe( group, item ) )
					_channel.Writer.WriteAsync( new UnitEvent( x => x.Uid == item.Uid, "UPDATE_ITEM_STATE" ) );

				break;
			}
		}
	}


	/// <summary>
	///     Notifies a module instance that a unit has been (or is about to be) deleted from the database.
	/// </summary>
	/// <param name="root">Root of the tree.</param>
	/// <param name="unit">Tree unit.</param>
	/// <remarks>
	///     Called before the unit of stem or item type is removed from the database and has an identifier other than zero.
	/// </remarks>
	public void NodeIsRemoved( IUnit root, IUnit unit )
	{
		switch ( unit )
		{
			case IServer server:
				unsubscribe( server );

				return;

			case IGroup group:
				unsubscribe( group );

				return;

			case IItem item:
				unsubscribe( item );

				return;
		}
	}


	/// <summary>
	///     Notifies an instance that a unit has been changed in the database.
	/// </summary>
	/// <param name="root">Root of the tree.</param>
	/// <param name="unit">Changed unit.</param>
	/// <param name="changes">A dictionary that contains all changed values and their pairs.</param>
	/// <remarks>
	///     Called when any database unit is changed and has an identifier other than zero.
	/// </remarks>
	public void NodeIsChanged( IUnit root, IUnit unit, IDictionary<string, (object? oldValue, object newValue)> changes )
	{
		if ( unit is not IGroup group )
			return;

		var isChangeUpdateRate = changes.Any( x => x.Key == "update_rate" );
		// The parent server is the first unit in the whole tree whose Clsid matches that of the
		// group's connection.
		var parentServerUnit = root.GetNode( x => x is IServer server && server.Clsid == group.ServerDa?.Info.Clsid );

		// Only an update_rate change needs the group to be recreated. Other changes are ignored.
		if ( !isChangeUpdateRate )
			return;

		if ( parentServerUnit is not IServer parentServer )
			return;

		// The group must be unsubscribed first. subscribe(IServer, IGroup) creates a new group
		// only when both ServerDa and GroupDa are null; otherwise it only queues ENABLED again,
		// and the new update rate would never be applied.
		unsubscribe( group );
		subscribe( parentServer, group );
	}


	/// <summary>
	///     Handles disconnected servers and connects to them again.
	/// </summary>
	/// <param name="root">Root tree unit.</param>
	/// <param name="token">Cancellation token.</param>
	private async Task processReconnect( IUnit root, CancellationToken token )
	{
		while ( !token.IsCancellationRequested )
		{
			// Only direct children of the root without a connection are retried.
			var disconnectedServerUnits
				= root
				  .GetChildren()
				  .OfType<IServer>()
				  .Where( x => x.ServerDa is null )
				  .ToList();

			var successfulServers = _api.GetServers();

			foreach ( var disconnectedServer in disconnectedServerUnits )
			{
				// A server counts as available when the API lists a server with the same Clsid.
				var connected = successfulServers.FirstOrDefault( x => x.Clsid == disconnectedServer.Clsid ) is not null;

				if ( connected )
					subscribe( disconnectedServer );
			}

			// Retries every 3000 ms. Cancelling the token ends the delay with an
			// OperationCanceledException.
			await Task.Delay( 3000, token );
		}
	}


	/// <summary>
	///     Connects to the OPC-server and initializes the callback.
	/// </summary>
	/// <param name="server">Server unit.</param>
	/// <returns>Success flag.</returns>
	private bool subscribe( IServer server )
	{
		// Returns true only when a new connection was made. An existing connection only queues
		// CONNECTED again and returns false.
		var wasConnected = true;

		if ( server.ServerDa is not null )
		{
			// A connection made by an earlier event API reports its shutdown to this one too.
			server.ServerDa.OnShutdown -= onServerShutdown;
			server.ServerDa.OnShutdown += onServerShutdown;

			_channel.Writer.WriteAsync(
									   new UnitEvent( x => x is IServer srv && srv.Clsid == server.Clsid,
													  "CONNECTED" ) );

			wasConnected = false;
		}
		else
		{
			var connection = Factory.CreateDAServer( server.Clsid, _settings.IpAddress );

			if ( connection is null )
				return false;

			server.ServerDa = connection;

			// This handler is detached in disposeServer.
			connection.OnShutdown += onServerShutdown;

			_channel.Writer.WriteAsync(
									   new UnitEvent( x => x is IServer srv && srv.Clsid == server.Clsid,
													  "CONNECTED" ) );

			wasConnected = true;
		}

		// Child groups are visited on both paths. Groups that are already attached only queue
		// ENABLED again.
		foreach ( var group in server.GetChildren().OfType<IGroup>() )
			subscribe( server, group );

		return wasConnected;
	}


	/// <summary>
	///     Connects OPC-group to a OPC-server and initializes the callback.
	/// </summary>
	/// <param name="server">Server unit.</param>
	/// <param name="group">Group unit.</param>
	/// <returns>Success flag.</returns>
	private bool subscribe( IServer server, IGroup group )
	{
		var wasConnected = true;

		// Either field being set counts as already subscribed.
		if ( group.ServerDa is not null || group.GroupDa is not null )
		{
			_channel.Writer.WriteAsync(
									   new UnitEvent( x => x is IGroup grp && grp.GroupId == group.GroupId,
													  "ENABLED" ) );

			wasConnected = false;
		}
		else
		{
			var connection = server.ServerDa;

			// If either step fails, the group stays detached and its children are not visited.
			if ( connection is null )
				return false;

			var groupDa = createGroupDa( server, group );

			if ( groupDa is null )
				return false;

			// NOTE: Just enable and don't subscribe because it will be subscribed among items in group
			_api.EnableGroup( groupDa );

			_channel.Writer.WriteAsync(
									   new UnitEvent( x => x is IGroup grp && grp.GroupId == group.GroupId,
													  "ENABLED" ) );

			// The fields are set only after the group is enabled and announced.
			group.ServerDa = connection;
			group.GroupDa  = groupDa;

			wasConnected = true;
		}

		foreach ( var child in group.GetChildren() )
			switch ( child )
			{
				case IGroup innerGroup:
					subscribe( server, innerGroup );

					break;

				case IItem item:
					subscribe( group, item );

					break;
			}

		return wasConnected;
	}


	/// <summary>
	///     Creates an item on a OPC-group and initializes the callback by an associated tag.
	/// </summary>
	/// <param name="group">Group unit.</param>
	/// <param name="item">Item unit.</param>
	private bool subscribe( IGroup group, IItem item )
	{
		// An item that is already attached is first removed from its old group, so it is never
		// left on two groups.
		if ( item.GroupDa is not null || item.ItemDa is not null )
			unsubscribe( item );

		var groupDa = group.GroupDa;

		if ( groupDa is null )
			return false;

		// The wrapper receives the same channel that GetEvents reads.
		var itemDa = new ItemDa( item, _channel );

		item.ItemDa  = itemDa;
		item.GroupDa = groupDa;

		groupDa.PushItems( [ itemDa ] );

		return true;
	}


	/// <summary>
	///     Disconnects and disposes of a OPC-server.
	/// </summary>
	/// <param name="server">Server unit.</param>
	private void unsubscribe( IServer server )
	{
		// Dispose before clearing the field, because disposeServer reads ServerDa.
		disposeServer( server );
		server.ServerDa = null;

		_logger.LogDebug( DriverConsts.LogId, "{0} server unsubscribed", server.ServerName );
	}


	/// <summary>
	///     Disables and disposes of a OPC-group.
	/// </summary>
	/// <param name="group">Group unit.</param>
	private void unsubscribe( IGroup group )
	{
		// Dispose before clearing the fields, because disposeGroup reads them.
		disposeGroup( group );
		group.ServerDa = null;
		group.GroupDa  = null;

		_logger.LogDebug( DriverConsts.LogId, "{0} group unsubscribed", group.GroupId );
	}


	/// <summary>
	///     Removes the item from OPC-server.
	/// </summary>
	/// <param name="item">Item unit.</param>
	private void unsubscribe( IItem item )
	{
		// Dispose before clearing the fields, because disposeItem reads them.
		disposeItem( item );
		item.ItemDa  = null;
		item.GroupDa = null;

		_logger.LogDebug( DriverConsts.LogId, "{0} item unsubscribed", item.ItemId );
	}


	/// <summary>
	///     Disconnects and disposes of a OPC-server.
	/// </summary>
	/// <param name="server">Server unit.</param>
	private void disposeServer( IServer server )
	{
		var connection = server.ServerDa;

		if ( connection is null )
			return;

		// Only direct child groups that still hold a GroupDa are disabled, disposed and announced
		// as DISABLED.
		foreach ( var child in server.GetChildren() )
		{
			if ( child is not IGroup group )
				continue;

			if ( group.GroupDa is null )
				continue;

			_api.DisableGroup( group.GroupDa );
			unsubscribe( group );

			_channel.Writer.WriteAsync(
									   new UnitEvent( x => x is IGroup grp && grp.GroupId == group.GroupId,
													  "DISABLED" ) );
		}

		// Detached before Dispose so the disposed connection no longer queues DISCONNECTED.
		connection.OnShutdown -= onServerShutdown;

		try
		{
			connection.Dispose();
			_logger.LogDebug( DriverConsts.LogId, "{0} server disposed", server.ServerName );
		}
		catch ( Exception e )
		{
			_logger.LogWarning( DriverConsts.LogId, "Failed to dispose server. {0}", e );
		}
	}


	/// <summary>
	///     Disables and disposes of a OPC-group.
	/// </summary>
	/// <param name="group">Group unit.</param>
	private void disposeGroup( IGroup group )
	{
		var groupDa  = group.GroupDa;
		var serverDa = group.ServerDa;

		if ( groupDa is null || serverDa is null )
			return;

		var itemDas = new List<IItemDa>();

		// Nested groups are disposed first. Item links are collected and cleared before the
		// removal is attempted.
		foreach ( var child in group.GetChildren() )
			switch ( child )
			{
				case IGroup innerGroup:
					unsubscribe( innerGroup );

					break;

				case IItem item:
					if ( item.ItemDa is not null )
					{
						itemDas.Add( item.ItemDa );

						item.ItemDa  = null;
						item.GroupDa = null;
					}

					break;
			}

		try
		{
			// The order is: remove items, disable, dispose, then detach from the server. An
			// exception stops the remaining steps and is only logged; the item links are already
			// cleared by then.
			groupDa.RemoveItems( itemDas );
			groupDa.Disable();
			groupDa.Dispose();
			serverDa.RemoveGroup( groupDa );

			_logger.LogDebug( DriverConsts.LogId, "{0} group disposed", group.GroupId );
		}
		catch ( Exception e )
		{
			_logger.LogWarning( DriverConsts.LogId, "Failed to dispose group. {0}", e );
		}
	}


	/// <summary>
	///     Removes the item from OPC-server.
	/// </summary>
	/// <param name="item">Item unit.</param>
	private void disposeItem( IItem item )
	{
		var itemDa  = item.ItemDa;
		var groupDa = item.GroupDa;

		// NOTE: It is necessary to check both fields, because if there is no 'IItemDa' link, we cannot delete it
		if ( itemDa is null || groupDa is null )
			return;

		try
		{
			groupDa.RemoveItems( [ itemDa ] );

			_logger.LogDebug( DriverConsts.LogId, "{0} item disposed", item.ItemId );
		}
		catch ( Exception e )
		{
			_logger.LogWarning( DriverConsts.LogId, "Failed to remove items. {0}", e );
		}
	}


	/// <summary>
	///     Creates an OPC-group.
	/// </summary>
	/// <param name="server">Server unit.</param>
	/// <param name="group">Group unit.</param>
	/// <remarks>
	///     Use it only for create without subscribe to <see cref="IServer" />,
	///     because it done among child item subscription by method <see cref="subscribe(IGroup, IItem)" />.
	/// </remarks>
	private IGroupDa? createGroupDa( IServer server, IGroup group )
	{
		// Returns null when the server has no connection or CreateGroup returns null. The group
		// uses its own UpdateRate.
		var groupDa = server.ServerDa?.CreateGroup( group.GroupId, group.UpdateRate );

		if ( groupDa is null )
		{
			_logger.LogWarning( DriverConsts.LogId, "Failed to create group. GroupId: {0}", group.GroupId );

			return null;
		}

		_logger.LogDebug( DriverConsts.LogId, "{0} group created", group.GroupId );

		return groupDa;
	}


	/// <summary>
	///     Writes a <see cref="IServerDa" /> shutdown event to the event queue.
	/// </summary>
	/// <param name="sender">Event sender.</param>
	/// <param name="e">Shutdown server reason.</param>
	private void onServerShutdown( object? sender, string e )
	{
		if ( sender is not IServerDa opcServer )
			return;

		// The server is matched by the Clsid of the sending connection, and the shutdown reason
		// travels as event data.
		_channel.Writer.WriteAsync(
								   new UnitEvent( x => x is IServer server && server.Clsid == opcServer.Info.Clsid,
												  "DISCONNECTED",
												  e ) );
	}
}
