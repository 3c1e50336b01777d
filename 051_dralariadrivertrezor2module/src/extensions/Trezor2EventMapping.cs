using System;
using System.Collections.Generic;

namespace dralaria.driver.trezor2.module.extensions;

/// <summary>
/// Turns controller event names, English or Russian, into standard categories; anything unmatched
/// ends up as SYS_INFO.
/// </summary>
internal static class Trezor2EventMapping
{
    /// <summary>
    /// Keys match case-insensitively and must match the whole name; several keys may share one
    /// category, such as both tamper names.
    /// </summary>
    private static readonly Dictionary<string, string> EventTypeMap = new(StringComparer.OrdinalIgnoreCase)
    {
        ["alarm"] = "ALARM",
        ["Тревога"] = "ALARM",

        ["normal state"] = "NORMAL",
        ["Нормальное состояние"] = "NORMAL",

        ["device missing"] = "DEVICE_MISSING",
        ["Устройство отсутствует"] = "DEVICE_MISSING",

        ["device found"] = "DEVICE_FOUND",
        ["Найдено устройство"] = "DEVICE_FOUND",

        ["tamper"] = "TAMPER",
        ["Корпус вскрыт"] = "TAMPER",

        ["arm"] = "ARM",
        ["Взятие"] = "ARM",

        ["disarm"] = "DISARM",
        ["Снятие"] = "DISARM",

        ["fault"] = "FAULT",
        ["Неисправность"] = "FAULT",

        ["off"] = "OFF",
        ["Выключено"] = "OFF",

        ["cable break"] = "CABLE_BREAK",
        ["Обрыв кабеля"] = "CABLE_BREAK",

        ["cable short circuit"] = "CABLE_SHORT_CIRCUIT",
        ["КЗ кабеля"] = "CABLE_SHORT_CIRCUIT",

        ["relay"] = "RELAY",
        ["Реле"] = "RELAY",

        ["remote control"] = "SYS_INFO",
        ["Дистанционный контроль"] = "SYS_INFO",

        ["block opening"] = "TAMPER",

        ["circle broken"] = "DISCONNECTED",
        ["Проблемы с подключением"] = "DISCONNECTED",

        ["broken circle restored"] = "CONNECTED",
        ["Подключение восстановлено"] = "CONNECTED"
    };

    /// <summary>
    /// Checked in array order and the first hit wins, so a message holding both "disable" and
    /// "enable" maps to OFF.
    /// </summary>
    private static readonly (string PartialWord, string Type)[] MessageKeywordRules =
    [
        ("disable", "OFF"),
        ("Деактивация", "OFF"),
        ("enable", "NORMAL"),
        ("Активация", "NORMAL")
    ];

    internal static string MapEventType(string apiType, string? message)
    {
        // A known event name always takes precedence over the message text.
        if (EventTypeMap.TryGetValue(apiType, out var mapped))
            return mapped;

        if (message != null)
        {
            foreach (var (keyword, type) in MessageKeywordRules)
            {
                // Substring match, so "disabled" or "re-enable" also count.
                if (message.Contains(keyword, StringComparison.OrdinalIgnoreCase))
                    return type;
            }
        }

        // Unknown name with a null or unmatched message.
        return "SYS_INFO";
    }
}
