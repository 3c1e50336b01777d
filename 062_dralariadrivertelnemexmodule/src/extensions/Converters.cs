/*
 * Maps Telnemex API models to internal ones. Device and alarm lists become flat AcrcApiModels of
 * id, state text and time, and alarm details become an AlarmInfo with averaged and peak counts. An
 * integer status becomes a state constant, and ToTiter picks a titer builder by the alarm type
 * letter.
 */
using dralaria.driver.telnemex.module.models;
using dralaria.driver.telnemex.module.models.api_models;
using dralaria.primitives.poco.interfaces;
using dralaria.lib.data_titrator.model;
using dralaria.driver.telnemex.module.consts;

namespace dralaria.driver.telnemex.module.extensions
{
    internal static class Converters
    {
        internal static InternalUnit ToInternalUnit(this Device device)
        {
            return new InternalUnit(device.Id, device.Type, device.Name);
        }
        /// <summary>
        /// Each device is stamped with the current local time, since the device record carries
        /// none. Its state text comes from ToStr.
        /// </summary>
        internal static AcrcApiModels ToInternalStates(this Devices devices)
        {
            List<AcrcApiModel> lst = new();

            foreach (var device in devices.Device)
            {
                lst.Add(new AcrcApiModel(device.Id, device.Status.ToStr(), DateTime.Now));
            }
            
            return new AcrcApiModels(lst.ToArray());
        }
        /// <summary>
        /// Each alarm becomes the ALARM state, keyed by DeviceId and carrying the alarm's own time
        /// rather than the current time.
        /// </summary>
        internal static AcrcApiModels ToInternalStates(this Alarms alarms)
        {
            List<AcrcApiModel> lst = new();

            foreach (var alarm in alarms.Alarm)
            {
                lst.Add(new AcrcApiModel(alarm.DeviceId, TelnemexConsts.ALARM, alarm.Time));
            }

            return new AcrcApiModels(lst.ToArray());
        }

        internal static AlarmInfo ToAlarmInfo(this Alarminfo acrc)
        {
            var level = acrc.Level;
            // A null, empty or whitespace type falls back to ALARM_TYPE_OTHER.
            var type = string.IsNullOrWhiteSpace(acrc.Type) ? TelnemexConsts.ALARM_TYPE_OTHER : acrc.Type;
            double avGamma = 0;
            double avNeutron = 0;
            int maxGamma = 0;
            int maxNeutron = 0;

            // All four figures stay 0 when the profile or its Count list is null or empty, because
            // Average and Max throw on an empty sequence. For example, counts with Gamma 3 and 4
            // give avGamma 3.5 and maxGamma 4.
            if (acrc.Profile != null && acrc.Profile.Count != null && acrc.Profile.Count.Any())
            {
                avGamma = Math.Round(acrc.Profile.Count.Average(c => c.Gamma), 2);
                avNeutron = Math.Round(acrc.Profile.Count.Average(c => c.Neutron), 2);
                maxGamma = acrc.Profile.Count.Max(c => c.Gamma);
                maxNeutron = acrc.Profile.Count.Max(c => c.Neutron);
            }

            return new AlarmInfo(level, type, avGamma, maxGamma, avNeutron, maxNeutron);
        }

        /// <summary>
        /// 0 maps to DISCONNECTED and 2 to DEVICE_ERROR. Any other value, such as 1 or a negative
        /// number, maps to CONNECTED.
        /// </summary>
        internal static string ToStr(this int status)
        {
            
            return status switch
            {
                0 => TelnemexConsts.DISCONNECTED,
                2 => TelnemexConsts.DEVICE_ERROR,
                _ => TelnemexConsts.CONNECTED
            };
        }

        internal static IEnumerable<ITiter> ToTiter(this IUnit unit, Microsoft.Extensions.Localization.IStringLocalizer localizer, AlarmInfo alarmInfo)
        {
            // "g" builds gamma titers and "n" builds neutron titers. Any other type, including
            // null, uses the general builder.
            return alarmInfo.Type switch
            {
                "g" => unit.CreateGammaTiters(localizer, alarmInfo),
                "n" => unit.CreateNeutronTiters(localizer, alarmInfo),
                _ => unit.CreateTiters(localizer, alarmInfo),
            };
        }

    }
}
