/*
 * Extension methods that read driver settings from the root node and keep unit states in step with
 * the data bus. State changes pass from SetInitStates or SetState(bus, string) down to the
 * SetState(IState) overload. That overload updates the unit's current-state list and, only when
 * the list reports a change, returns it with a localized event. The bus-writing callers then write
 * the states first and the event second. On root nodes, setting a state first deactivates the
 * other states of its ROOT_BINDS group.
 */
using System.Runtime.CompilerServices;

using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.hikvision.acs.module.extensions;

internal static class UnitExtensions
{
    internal static api.models.ConnectionSettings GetConnectionSettings( this lib.driver.abstraction.RootNode<api.interfaces.IHikvisionApi> root )
        => new()
        {
            Login    = root.Settings.Get<string>( "param_login",      "" ),
            Password = root.Settings.Get<string>( "password",         "" ),
            Ip       = root.Settings.Get<string>( "param_ip_address", "127.0.0.1" ),
            Port     = (ushort) root.Settings.Get<int>( "param_port", 8000 )
        };

    /// <summary>
    /// Display text comes from the localizer. With no level given, the level is derived from the
    /// state name through GetAlarmLevel, and a missing occurrence time becomes the current UTC
    /// time.
    /// </summary>
    internal static primitives.poco.interfaces.messages.IState CreateLocalizedState( this primitives.poco.interfaces.IUnit           unit,
                                                                                     string                                        state,
                                                                                     Microsoft.Extensions.Localization.IStringLocalizer localizer,
                                                                                     primitives.poco.interfaces.messages.AlarmLevel? level       = null,
                                                                                     string?                                       description = "",
                                                                                     DateTime?                                     wasOccurred = null,
                                                                                     bool                                          isActive    = true )
        => unit.CreateState( state, localizer.GetStateLocalization( state ), isActive, description, wasOccurred ?? DateTime.UtcNow, level ?? consts.DriverStates.GetAlarmLevel( state ) );

    /// <summary>
    /// Creates an event whose display name comes from the localizer. When settings is null, an
    /// empty IxrarenSettings is used in its place.
    /// </summary>
    internal static primitives.poco.interfaces.messages.IEvent CreateLocalizedEvent( this primitives.poco.interfaces.IUnit           unit,
                                                                                     string                                        @event,
                                                                                     Microsoft.Extensions.Localization.IStringLocalizer localizer,
                                                                                     string?                                       description = "",
                                                                                     DateTime?                                     wasOccured  = null,
                                                                                     primitives.poco.interfaces.ISettings?         settings    = null )
        => unit.CreateEvent( @event, localizer.GetEventLocalization( @event ), description, settings: settings ?? new IxrarenSettings<object>(), wasOccured ?? DateTime.UtcNow );

    /// <summary>
    /// Resets each node from GetNodes in turn: input, output and case nodes get OBTAINED, and every
    /// other node type gets UNKNOWN. Nodes are awaited one at a time, and each may write to the
    /// bus.
    /// </summary>
    internal static async Task SetInitStates( this primitives.poco.interfaces.IUnit              unit,
                                              IDataBus<primitives.poco.interfaces.IIxrarenModel>    bus,
                                              Microsoft.Extensions.Localization.IStringLocalizer localizer,
                                              CancellationToken                                  token )
    {
        IEnumerable<primitives.poco.interfaces.IUnit> nodes = unit.GetNodes();

        foreach( primitives.poco.interfaces.IUnit node in nodes )
        {
            string initState = node.InternalType switch
            {
                "AX_HIKVISION_ACS_INPUTS"  => consts.DriverStates.OBTAINED,
                "AX_HIKVISION_ACS_OUTPUTS" => consts.DriverStates.OBTAINED,
                "AX_HIKVISION_ACS_CASES"   => consts.DriverStates.OBTAINED,
                _ => consts.DriverStates.UNKNOWN
            };

            // Collects every active state except the target. If the initial state is already
            // active it stays untouched, and the SetState below then finds it present and writes
            // nothing.
            IEnumerable<string> deactivateStates = node.ListCurrentStates.StatesCollection
                                                       .Where( st => st is { IsActive: true, State: var state } && state != initState )
                                                       .Select( st => st.State );

            // This deactivation only changes the local list. It reaches the bus only as part of
            // the whole list written when the following SetState reports a change.
            node.ListCurrentStates.DisableStates( deactivateStates );

            await node.SetState( bus, initState, localizer, token );
        }
    }

    /// <summary>
    /// Root nodes go through SetRootState so their bound states are cleared first; other units use
    /// the plain overload. Passing isActive false records the state as inactive rather than
    /// removing it.
    /// </summary>
    internal static async ValueTask SetState( this primitives.poco.interfaces.IUnit                  unit,
                                              IDataBus<primitives.poco.interfaces.IIxrarenModel>        bus,
                                              string                                                 state,
                                              Microsoft.Extensions.Localization.IStringLocalizer     localizer,
                                              CancellationToken                                      token,
                                              bool                                                   isActive = true )
    {
        models.StateUpdate u = unit is lib.driver.abstraction.RootNode<api.interfaces.IHikvisionApi>
                                   root ?
                                       SetRootState( root, state, localizer, token, isActive ) :
                                       SetState( unit, state, isActive, localizer );

        // Nothing is written when the state already exists with the same activity flag or Update
        // reports no change. Those are also the cases where States and Event are null.
        if( !u.Changed )
            return;

        // The full current-state list goes out before the event describing the change.
        await bus.Write( u.States, token );
        await bus.Write( u.Event,  token );
    }

    /// <summary>
    /// Returns an unchanged result if the state is already recorded with the same activity.
    /// Otherwise it clears the state's ROOT_BINDS group and applies the new state.
    /// </summary>
    internal static models.StateUpdate SetRootState( this lib.driver.abstraction.RootNode<api.interfaces.IHikvisionApi> rootNode,
                                                     string state,
                                                     Microsoft.Extensions.Localization.IStringLocalizer localizer,
                                                     CancellationToken token,
                                                     bool isActive = true )
    {
        if( rootNode.ListCurrentStates.StatesCollection.Any( x => x.State == state && x.IsActive == isActive ) )
            return new models.StateUpdate( false, null, null );

        // Example: BAT_POWER selects [ALT_POWER, BAT_POWER]. A state outside all groups gives
        // null, which is passed on to DisableStates unchanged.
        string[]? statesPack = consts.DriverStates.ROOT_BINDS.FirstOrDefault( b => b.Any( s => s == state ) );
        rootNode.ListCurrentStates.DisableStates( statesPack );

        // Because the group is disabled before the update, the new state ends up the only active
        // member of its group, and the event is named after it.
        return ( (primitives.poco.interfaces.IUnit) rootNode ).SetState( rootNode.CreateLocalizedState( state, localizer, isActive: isActive ), localizer );
    }

    internal static models.StateUpdate SetState( this primitives.poco.interfaces.IUnit unit,
                                                 string                                 state,
                                                 bool                                   isActive,
                                                 Microsoft.Extensions.Localization.IStringLocalizer localizer )
    {
        // A match needs both the name and the activity flag. For example, an active ON does not
        // block recording ON as inactive.
        if( unit.ListCurrentStates.StatesCollection.Any( x => x.State == state && x.IsActive == isActive ) )
            return new models.StateUpdate( false, null, null );

        return unit.SetState( unit.CreateLocalizedState( state, localizer, isActive: isActive ), localizer );
    }

    /// <summary>
    /// This is the shared final step. Update decides whether the list changed, and only then is an
    /// event built for the state's name.
    /// </summary>
    internal static models.StateUpdate SetState( this primitives.poco.interfaces.IUnit unit,
                                                 primitives.poco.interfaces.messages.IState state,
                                                 Microsoft.Extensions.Localization.IStringLocalizer localizer )
    {
        bool changed = unit.ListCurrentStates.Update( state );

        if( !changed )
            return new models.StateUpdate( false, null, null );

        return new models.StateUpdate( changed, unit.ListCurrentStates, unit.CreateLocalizedEvent( state.State, localizer ) );
    }

    /// <summary>
    /// Applies a prebuilt state directly, even on root nodes. It skips the name-and-activity check
    /// and any ROOT_BINDS clearing; only Update's own change detection applies.
    /// </summary>
    internal static async ValueTask SetState( this primitives.poco.interfaces.IUnit unit,
                                              IDataBus<primitives.poco.interfaces.IIxrarenModel> bus,
                                              primitives.poco.interfaces.messages.IState state,
                                              Microsoft.Extensions.Localization.IStringLocalizer localizer,
                                              CancellationToken token )
    {
        models.StateUpdate u = unit.SetState( state, localizer );

        if( !u.Changed )
            return;

        await bus.Write( u.States, token );
        await bus.Write( u.Event,  token );
    }

    /// <summary>
    /// The stored integer is cast straight to CardFormat, with 0 when the setting is absent. A
    /// number with no matching member reaches the throwing arm of GetCardConverter.
    /// </summary>
    internal static models.CardFormat GetCardFormat( this lib.driver.abstraction.RootNode<api.interfaces.IHikvisionApi> root )
        => (models.CardFormat) root.Settings.Get<int>( "param_card_format", 0 );

    /// <summary>
    /// Str formats concatenate zero-padded facility and card digits, while Dec formats use the
    /// Wiegand code itself. 26-bit formats cap the facility at 255 and 32-bit formats at 65535; the
    /// two Mifare formats differ only in keeping leading zeros.
    /// </summary>
    internal static interfaces.ICardConverter GetCardConverter( this lib.driver.abstraction.RootNode<api.interfaces.IHikvisionApi> root )
        => root.GetCardFormat() switch
        {
            models.CardFormat.Hikvision        => new card_converters.HikvisionConverter(),
            models.CardFormat.Wiegand26Str     => new card_converters.WiegandConverter( true, 255ul ),
            models.CardFormat.Wiegand26Dec     => new card_converters.WiegandConverter( false, 255ul ),
            models.CardFormat.Wiegand32Str     => new card_converters.WiegandConverter( true, 65535ul ),
            models.CardFormat.Wiegand32Dec     => new card_converters.WiegandConverter( false, 65535ul ),
            models.CardFormat.Mifare           => new card_converters.MifareConverter( false ),
            models.CardFormat.MifareLeadingZeros => new card_converters.MifareConverter( true ),
            _                                  => throw new primitives.server.exceptions.CoreException( "Unsupported card format" )
        };

    /// <summary>
    /// Returns -1 when the unit has no number setting.
    /// </summary>
    internal static int GetNumber( this primitives.poco.interfaces.IUnit unit )
        => unit.Settings.Get<int>( "param_number", -1 );

    /// <summary>
    /// Resolves the uids in the reader's param_apb_route setting to the numbers of the matching
    /// root nodes. Results follow GetNodes order, not route order, and uids with no node are
    /// dropped. A missing setting gives an empty array, and nodes without a number contribute -1.
    /// </summary>
    internal static IReadOnlyCollection<int> GetAPBReaderNumbers( this primitives.poco.interfaces.IUnit reader, lib.driver.abstraction.RootNode<api.interfaces.IHikvisionApi> root )
    {
        IReadOnlyCollection<string> uids = reader.Settings.Get<IReadOnlyCollection<string>>( "param_apb_route", Array.Empty<string>() );
        return root.GetNodes( n => uids.Contains( n.Uid ) )
                   .Select( GetNumber )
                   .ToArray();
    }
}
