/*
 * Wraps IStringLocalizer lookups behind named extension methods: fixed keys for command, system,
 * error and upload messages, and keys built from a unit's internal type and a state or event name,
 * or from an error code.
 */
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.brivimex.mqtt.module.utils
{
    public static class LocalizerExtension
    {
        internal static string GetCommandExecuted(this IStringLocalizer l) => l.GetString("cmnd_executed");
        internal static string GetCommandFailed(this IStringLocalizer l) => l.GetString("cmnd_error");
        internal static string GetSysMsg(this IStringLocalizer l) => l.GetString("sys_info");
        internal static string GetErrorMsg(this IStringLocalizer l) => l.GetString("error");
        
        internal static string GetUploadDataError(this IStringLocalizer l) => l.GetString("upload_data_error");
        
        /// <summary>
        /// The key is lower-cased as a whole, so "BRIVIMEX_MQTT_ACCESS_POINT_DOOR" with state "OPEN"
        /// looks up "state_brivimex_mqtt_access_point_door_open".
        /// </summary>
        internal static string GetLocalizedState(this IStringLocalizer l, IUnit unit, string state) => l.GetString($"state_{unit.InternalType}_{state}".ToLower());
        internal static string GetLocalizedEvent(this IStringLocalizer l, IUnit unit, string @event) => l.GetString($"event_{unit.InternalType}_{@event}".ToLower());
        /// <summary>
        /// Math.Abs makes -12 and 12 both look up "error_12"; int.MinValue has no positive int and
        /// makes Math.Abs throw OverflowException.
        /// </summary>
        internal static string GetLocalizedError(this IStringLocalizer l, int errorCode) => l.GetString($"error_{System.Math.Abs(errorCode)}");
        /// <summary>
        /// HTTP codes are used as given, so 404 looks up "http_error_404".
        /// </summary>
        internal static string GetLocalizedHttpError(this IStringLocalizer l, int errorCode) => l.GetString($"http_error_{errorCode}");

        
    }
}
