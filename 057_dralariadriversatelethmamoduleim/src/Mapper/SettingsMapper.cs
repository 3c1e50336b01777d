/*
 * Turns a module model into the flat settings dictionaries used when units are built, with one key
 * layout per unit type. MapToSettings picks the layout from an exact, case-sensitive type string.
 * For IO types, the id selects the first entry of the matching model list whose IdControl equals
 * it. Dictionaries built from data go through CreateSettings before they are returned. The empty
 * dictionaries returned for a null model, an unknown type or a missing IO entry skip that call.
 * Keys are fixed strings with an underscore prefix, and several, such as _invert_icon and the
 * event keys, are shared across layouts.
 */
using dralaria.driver.satel_ethma.module.impl.ExtensionMethods;
using dralaria.driver.satel_ethma.module.impl.Model;
using dralaria.driver.satel_ethma.module.impl.Model.ControlEntities;
using dralaria.primitives.@extension;

namespace dralaria.driver.satel_ethma.module.impl.Mapper
{
    internal class SettingsMapper
    {
        private Dictionary<string, object> MapToEthmaModuleSettings(EthmaModel module)
        {
            Dictionary<string, object> settings = new();

            // EthmaIPAddress is stored as whatever type it has, without conversion to text.
            // GetEmptyModulSettings stores a string under the same _connection_ip key, so readers
            // may meet either form.
            Dictionary<string, object> satelEthma = new()
            {
                { "_connection_ip", module.EthmaIPAddress },
                { "_events_start_reading", module.Events.StartReadingEventsControl },
                { "_events_index", module.Events.StartIndexControl },
                { "_events_count", module.Events.EventsCountControl },
                { "_events_direction", module.Events.DirectionControl },
                { "_input_number", module.InputCount },
                { "_output_number", module.OutputCount },
                { "_onewire_number", module.OnewireCount },
                { "_input_ac_number", module.InputAcCount }
            };
            // The dictionary filled above is the instance that is returned, after CreateSettings
            // has run on it.
            satelEthma.CreateSettings();
            return satelEthma;
        }

        /// <summary>
        /// Uses the same keys as the input layout but has no analog keys. If several sensors share
        /// an id, the first wins. If none matches, an empty dictionary is returned without
        /// CreateSettings.
        /// </summary>
        private Dictionary<string, object> MapInputACSettings(IEnumerable<InputAC> sensors, string id)
        {
            Dictionary<string, object> settings = new();
            var sensor = sensors.FirstOrDefault(x => x.IdControl == id);
            if (sensor == null) return settings;
            // Replacing the dictionary here means the empty one created above is only ever
            // returned when no sensor matches.
            settings = new()
            {
                { "_id_ethma_io", id },
                { "_invert_icon", sensor.ReverseIconControl },
                { "_notification_type", sensor.NotificationTypeControl },
                { "_reset_alarm", sensor.ResetAlarmControl },
                { "_reverse_events", sensor.ReverseEventControl },
                { "_emulate_events", sensor.EmulateEventsControl },
                { "_off_description", sensor.OffDescriptionControl },
                { "_on_description", sensor.OnDescriptionControl },
            };
            settings.CreateSettings();
            return settings;
        }

        /// <summary>
        /// Extends the base input keys with analog keys. _analog_enable is read from the sensor
        /// itself, while the other _analog_ keys and the thresholds come from its nested
        /// AnalogInput.
        /// </summary>
        private Dictionary<string, object> MapInputSettings(IEnumerable<Input> sensors, string id)
        {
            Dictionary<string, object> settings = new();
            var sensor = sensors.FirstOrDefault(x => x.IdControl == id);
            if (sensor == null) return settings;
            settings = new()
            {
                { "_id_ethma_io", id },
                { "_invert_icon", sensor.ReverseIconControl },
                { "_notification_type", sensor.NotificationTypeControl },
                { "_reset_alarm", sensor.ResetAlarmControl },
                { "_analog_enable", sensor.AnalogEnableControl },
                { "_low_threshold", sensor.AnalogInput.LowThresholdControl },
                { "_high_threshold", sensor.AnalogInput.HighThresholdControl },
                { "_buffer", sensor.AnalogInput.BufferControl },
                { "_normal_msg", sensor.AnalogInput.NormalMsgControl },
                { "_warning_msg", sensor.AnalogInput.WarningMsgControl },
                { "_alarm_msg", sensor.AnalogInput.AlarmMsgControl },
                { "_analog_events_enable", sensor.AnalogInput.AnalogEventsEnableControl },
                { "_analog_events_reverse", sensor.AnalogInput.AnalogReverseEventsControl },
                { "_analog_displayed_text", sensor.AnalogInput.CustomDisplayedText },
                { "_reverse_events", sensor.ReverseEventControl },
                { "_emulate_events", sensor.EmulateEventsControl },
                { "_off_description", sensor.OffDescriptionControl },
                { "_on_description", sensor.OnDescriptionControl },
            };
            settings.CreateSettings();
            return settings;
        }

        /// <summary>
        /// Uses the same threshold, message and analog event keys as the input layout, but has no
        /// notification type, reset alarm or _analog_enable key.
        /// </summary>
        private Dictionary<string, object> MapOneWireSettings(IEnumerable<OneWire> inputs, string id)
        {
            Dictionary<string, object> settings = new();
            var oneWire = inputs.FirstOrDefault(x => x.IdControl == id);
            if (oneWire == null) return settings;
            settings = new()
            {
                { "_id_ethma_io", id },
                { "_invert_icon", oneWire.ReverseIconControl },
                { "_low_threshold", oneWire.AnalogInput.LowThresholdControl },
                { "_high_threshold", oneWire.AnalogInput.HighThresholdControl },
                { "_buffer", oneWire.AnalogInput.BufferControl },
                { "_normal_msg", oneWire.AnalogInput.NormalMsgControl },
                { "_warning_msg", oneWire.AnalogInput.WarningMsgControl },
                { "_alarm_msg", oneWire.AnalogInput.AlarmMsgControl },
                { "_analog_events_enable", oneWire.AnalogInput.AnalogEventsEnableControl },
                { "_analog_events_reverse", oneWire.AnalogInput.AnalogReverseEventsControl },
                { "_analog_displayed_text", oneWire.AnalogInput.CustomDisplayedText },
                { "_reverse_events", oneWire.ReverseEventControl },
                { "_emulate_events", oneWire.EmulateEventsControl },
                { "_off_description", oneWire.OffDescriptionControl },
                { "_on_description", oneWire.OnDescriptionControl },
            };
            settings.CreateSettings();
            return settings;
        }

        /// <summary>
        /// Beyond the shared icon and event keys, only the output logic code is added.
        /// </summary>
        private Dictionary<string, object> MapToOutputSettings(IEnumerable<Output> outputs, string id)
        {
            Dictionary<string, object> settings = new();
            var output = outputs.FirstOrDefault(x => x.IdControl == id);
            if (output == null) return settings;
            settings = new()
            {
                { "_id_ethma_io", id },
                { "_invert_icon", output.ReverseIconControl },
                { "_output_logic", output.LogicControl },
                { "_reverse_events", output.ReverseEventControl },
                { "_emulate_events", output.EmulateEventsControl },
                { "_off_description", output.OffDescriptionControl },
                { "_on_description", output.OnDescriptionControl },
            };
            settings.CreateSettings();
            return settings;
        }

        /// <summary>
        /// For example, (model, "SATEL_ETHMA_OUTPUT", "2") returns the layout of the first output
        /// whose IdControl is "2". For "SATEL_ETHMA" the id is ignored.
        /// </summary>
        public Dictionary<string, object> MapToSettings(EthmaModel module, string settingsType, string id = "")
        {
            // A null model gives an empty dictionary for every type, without CreateSettings.
            if (module == null)
                return new();
            switch (settingsType)
            {
                case "SATEL_ETHMA":
                    return MapToEthmaModuleSettings(module);

                case "SATEL_ETHMA_OUTPUT":
                    return MapToOutputSettings(module.Outputs, id);

                case "SATEL_ETHMA_INPUT":
                    return MapInputSettings(module.Inputs, id);

                case "SATEL_ETHMA_ONE_WIRE":
                    return MapOneWireSettings(module.OneWires, id);

                case "SATEL_ETHMA_INPUT_AC":
                    return MapInputACSettings(module.AcInputs, id);
            }
            // Reached for any type string not matched above, such as a different letter case; the
            // result is an empty dictionary that skips CreateSettings.
            return new();
        }

        /// <summary>
        /// Gives the settings for a module whose model is not known: only _connection_ip is set,
        /// and it defaults to an empty string. Unlike the other results, the IP here is always
        /// text.
        /// </summary>
        public Dictionary<string, object> GetEmptyModulSettings(string ipAddress = "")
        {
            Dictionary<string, object> settings = new();
            Dictionary<string, object> satelEthma = new()
            {
                { "_connection_ip", ipAddress },
            };
            satelEthma.CreateSettings();
            return satelEthma;
        }
    }
}
