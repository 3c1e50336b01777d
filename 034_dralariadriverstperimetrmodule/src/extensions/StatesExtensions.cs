using dralaria.driver.st_perimetr.module.api.models;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.st_perimetr.module.extensions
{
    public static class StatesExtensions
    {
        /// <summary>
        /// Maps a state name to its alarm level. Fault and intrusion states are Alarm, and anything
        /// unlisted falls back to Normal.
        /// </summary>
        internal static AlarmLevel GetAlarmLevel(this string message)
        {
            return message switch
                   {
                       "ALARM" => AlarmLevel.Alarm,
                       "FAKED" => AlarmLevel.Alarm,
                       "MALFUNCTION" => AlarmLevel.Alarm,
                       "VOLTAGE_DROP" => AlarmLevel.Alarm,
                       "OPENING" => AlarmLevel.Alarm,
                       "CONNECTION_LOSS" => AlarmLevel.Alarm,
                       _ => AlarmLevel.Normal,
                   };
        }
    }
}
