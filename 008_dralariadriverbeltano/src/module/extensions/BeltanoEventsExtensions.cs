/*
 * Turns driver log events and driver actions into IEvent records with localized text. CreateEvent
 * first finds the unit the event belongs to. It then chooses an access-in, access-out or
 * system-info event from the message subtype. The access builders take a localized title plus a
 * detail string keyed by the subtype's integer value. The command and connection-error builders
 * produce events of a fixed kind from localized strings.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.beltano.module.extensions;

public static class BeltanoEventsExtensions
{
    public static IEvent CreateEvent(this RootNode<api.IBeltanoApi> root, BeltanoEvent @event, IStringLocalizer localizer)
    {
        // get unit of event or root unit
        var unit = @event.DriverId is not null ? BeltanoExtensions.GetUnitById(root, @event.DriverId) ?? root : root;
        
        // The switch only routes. A subtype missing from both groups falls through to default and
        // is reported as system info rather than access.
        switch (@event.MessageSubType)
        {
            // Entry subtypes for access points and gates: person, key, car and face entries all
            // become ACCESS_IN.
            case 
                LogMsgSubType.AccessPointEntry:
            case
                LogMsgSubType.AccessPointFirstPersonEntry:
            case
                LogMsgSubType.AccessPointSecondPersonEntry:
            case
                LogMsgSubType.AccessPointEntryByKey:
            case
                LogMsgSubType.AccessPointKeyAppliedEntry:
            case
                LogMsgSubType.GateCarKeyAppliedEntry:
            case
                LogMsgSubType.GateCarEntry:
            case
                LogMsgSubType.GateCarEntryByKey:
            case
                LogMsgSubType.GateCarFirstPersonEntry:
            case
                LogMsgSubType.GateCarSecondPersonEntry:
            case
                LogMsgSubType.AccessPointFaceEntry:
            case
                LogMsgSubType.GateFaceEntry:
                // ACCESS_IN
                return unit.CreateAccessInEvent(@event, localizer);

            // Exit subtypes, including the card-receiver variants, all become ACCESS_OUT1.
            case
                LogMsgSubType.AccessPointExit:
            case
                LogMsgSubType.AccessPointExitByCardReceiver:
            case 
                LogMsgSubType.AccessPointFirstPersonExit:
            case
                LogMsgSubType.AccessPointSecondPersonExit:
            case 
                LogMsgSubType.AccessPointSecondPersonExitByCardReceiver:
            case
                LogMsgSubType.AccessPointExitByKey:
            case
                LogMsgSubType.AccessPointKeyAppliedExit:
            case
                LogMsgSubType.GateCarKeyAppliedExit:
            case
                LogMsgSubType.GateCarExit:
            case
                LogMsgSubType.GateCarExitByCardReceiver:
            case
                LogMsgSubType.GateCarExitByKey:
            case
                LogMsgSubType.GateCarFirstPersonExit:
            case
                LogMsgSubType.GateCarFirstPersonExitByCardReceiver:
            case
                LogMsgSubType.GateCarSecondPersonExit:
            case
                LogMsgSubType.GateCarSecondPersonExitByCardReceiver: 
            case
                LogMsgSubType.AccessPointFaceExit:
            case
                LogMsgSubType.GateFaceExit:
            case
                LogMsgSubType.AccessPointFaceExitByCardReceiver:
            case
                LogMsgSubType.GateFaceExitByCardReceiver:
                // ACCESS_OUT1
                return unit.CreateAccessOutEvent(@event, localizer);
            
            default:
                // Joins Message and Details with ", ". For example, "Door open" and "Relay 2" give
                // "Door open, Relay 2". A null element is joined as an empty string, so a null
                // Details gives "Door open, ".
                return unit.CreateSysInfoEvent(localizer, string.Join(", ", @event.Message, @event.Details), @event.Time);
        }
    }
    
    /// <summary>
    /// The title key is the lowercased code "access_in". The detail key is built from the subtype's
    /// integer value: a subtype with value 12 looks up "event_message_sub_type_12". The event keeps
    /// the source event's Time.
    /// </summary>
    public static IEvent CreateAccessInEvent(this IUnit unit, BeltanoEvent @event, IStringLocalizer localizer)
    {
        var info = localizer["ACCESS_IN".ToLower()];
        var detail = localizer[$"event_message_sub_type_{(int)@event.MessageSubType}"];
        
        return unit.CreateEvent("ACCESS_IN", info, detail, @event.Time);
    }
    
    /// <summary>
    /// Same lookup as the entry builder, but with the title key "access_out1" and the code
    /// ACCESS_OUT1.
    /// </summary>
    public static IEvent CreateAccessOutEvent(this IUnit unit, BeltanoEvent @event, IStringLocalizer localizer)
    {
        var info = localizer["ACCESS_OUT1".ToLower()];
        var detail = localizer[$"event_message_sub_type_{(int)@event.MessageSubType}"];
        
        return unit.CreateEvent("ACCESS_OUT1", info, detail, @event.Time);
    }
    
    /// <summary>
    /// The action id is lowercased before lookup, so "OpenDoor" reads the key "opendoor". No time
    /// is passed to CreateEvent here.
    /// </summary>
    public static IEvent CreateCommandSendedEvent(this IUnit unit, IStringLocalizer localizer, string actionId)
    {
        var info = localizer["command_sended"];
        var action = localizer[actionId.ToLower()];
        
        return unit.CreateEvent("COMMAND_SENDED", info, action);
    }
    
    /// <summary>
    /// Raised on the root rather than on a unit, with the text from
    /// "event_message_connection_error".
    /// </summary>
    public static IEvent CreateConnectionErrorEvent(this RootNode<api.IBeltanoApi> root, IStringLocalizer localizer)
    {
        var message = localizer["event_message_connection_error"];
        
        return root.CreateErrorEvent(localizer, message);
    }
}
