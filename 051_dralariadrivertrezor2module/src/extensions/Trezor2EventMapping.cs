/*
 * Translates an event type string from the device API into one of the module's internal event
 * names. A case-insensitive dictionary is checked first. It maps English and Russian spellings of
 * most API types to the same internal event. If the type is unknown, the optional message text is
 * scanned for enable or disable keywords. Anything still unmatched falls back to the system-info
 * event. Both tables are static and read-only, so calls share no mutable state.
 */
using System;
using System.Collections.Generic;

namespace dralaria.driver.trezor2.module.extensions;

internal static class Trezor2EventMapping
{
    /// <summary>
    /// Keys compare with OrdinalIgnoreCase, so the same type spelled in any letter case hits one
    /// entry. Several API types fold into other events: block opening counts as tamper, remote
    /// control as system info, and a broken or restored circuit as disconnected or connected.
    /// Indexer initializers assign rather than add, so a repeated key would silently keep its last
    /// value.
    /// </summary>
    private static readonly Dictionary<string, string> EventTypeMap = new(StringComparer.OrdinalIgnoreCase)
    {
        [Consts.ApiEventTypes.ALARM] = Consts.Events.ALARM,
        [Consts.ApiEventTypes.ALARM_RU] = Consts.Events.ALARM,

        [Consts.ApiEventTypes.NORMAL_STATE] = Consts.Events.NORMAL,
        [Consts.ApiEventTypes.NORMAL_STATE_RU] = Consts.Events.NORMAL,

        [Consts.ApiEventTypes.DEVICE_MISSING] = Consts.Events.DEVICE_MISSING,
        [Consts.ApiEventTypes.DEVICE_MISSING_RU] = Consts.Events.DEVICE_MISSING,

        [Consts.ApiEventTypes.DEVICE_FOUND] = Consts.Events.DEVICE_FOUND,
        [Consts.ApiEventTypes.DEVICE_FOUND_RU] = Consts.Events.DEVICE_FOUND,

        [Consts.ApiEventTypes.TAMPER] = Consts.Events.TAMPER,
        [Consts.ApiEventTypes.TAMPER_RU] = Consts.Events.TAMPER,

        [Consts.ApiEventTypes.ARM] = Consts.Events.ARM,
        [Consts.ApiEventTypes.ARM_RU] = Consts.Events.ARM,

        [Consts.ApiEventTypes.DISARM] = Consts.Events.DISARM,
        [Consts.ApiEventTypes.DISARM_RU] = Consts.Events.DISARM,

        [Consts.ApiEventTypes.FAULT] = Consts.Events.FAULT,
        [Consts.ApiEventTypes.FAULT_RU] = Consts.Events.FAULT,

        [Consts.ApiEventTypes.OFF] = Consts.Events.OFF,
        [Consts.ApiEventTypes.OFF_RU] = Consts.Events.OFF,

        [Consts.ApiEventTypes.CABLE_BREAK] = Consts.Events.CABLE_BREAK,
        [Consts.ApiEventTypes.CABLE_BREAK_RU] = Consts.Events.CABLE_BREAK,

        [Consts.ApiEventTypes.CABLE_SHORT_CIRCUIT] = Consts.Events.CABLE_SHORT_CIRCUIT,
        [Consts.ApiEventTypes.CABLE_SHORT_CIRCUIT_RU] = Consts.Events.CABLE_SHORT_CIRCUIT,

        [Consts.ApiEventTypes.RELAY] = Consts.Events.RELAY,
        [Consts.ApiEventTypes.RELAY_RU] = Consts.Events.RELAY,

        [Consts.ApiEventTypes.REMOTE_CONTROL] = Consts.Events.SYS_INFO,
        [Consts.ApiEventTypes.REMOTE_CONTROL_RU] = Consts.Events.SYS_INFO,

        [Consts.ApiEventTypes.BLOCK_OPENING] = Consts.Events.TAMPER,

        [Consts.ApiEventTypes.CIRCLE_BROKEN] = Consts.Events.DISCONNECTED,
        [Consts.ApiEventTypes.CIRCLE_BROKEN_RU] = Consts.Events.DISCONNECTED,

        [Consts.ApiEventTypes.CIRCLE_RESTORED] = Consts.Events.CONNECTED,
        [Consts.ApiEventTypes.CIRCLE_RESTORED_RU] = Consts.Events.CONNECTED
    };

    /// <summary>
    /// Rules are tried in array order and the first keyword found wins. A message containing both a
    /// disable and an enable keyword therefore maps to OFF, not NORMAL.
    /// </summary>
    private static readonly (string PartialWord, string Type)[] MessageKeywordRules =
    [
        (Consts.ApiMessageKeywords.DISABLE_EN, Consts.Events.OFF),
        (Consts.ApiMessageKeywords.DISABLE_RU, Consts.Events.OFF),
        (Consts.ApiMessageKeywords.ENABLE_EN, Consts.Events.NORMAL),
        (Consts.ApiMessageKeywords.ENABLE_RU, Consts.Events.NORMAL)
    ];

    /// <summary>
    /// The dictionary lookup always takes priority over the message, so a known type is never
    /// reclassified by its text. A null apiType makes TryGetValue throw, because dictionary keys
    /// cannot be null.
    /// </summary>
    internal static string MapEventType(string apiType, string? message)
    {
        if (EventTypeMap.TryGetValue(apiType, out var mapped))
            return mapped;

        if (message != null)
        {
            foreach (var (keyword, type) in MessageKeywordRules)
            {
                // This is a case-insensitive substring test, so the keyword may sit anywhere
                // inside a longer word or sentence.
                if (message.Contains(keyword, StringComparison.OrdinalIgnoreCase))
                    return type;
            }
        }

        // Reached for an unknown type with a null message or with no matching keyword.
        return Consts.Events.SYS_INFO;
    }
}
