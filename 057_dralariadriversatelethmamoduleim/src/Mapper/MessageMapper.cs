/*
 * Builds one Msg from a driver's settings for a given source. MapToMsg creates the Msg and fills
 * the identity fields through MapBaseMsg. It then picks, by sourceType, which groups of device
 * fields to read. Each Map helper writes into one nested part of the same Msg, passed by ref, and
 * reads every value by key with a default passed alongside it. A sourceType that matches none of
 * the cases leaves only the identity fields set.
 */
namespace dralaria.driver.satel_ethma.module.impl.Mapper
{
    using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;
    using dralaria.primitives.poco.interfaces;
    using System.Net;

    /// <summary>
    /// MessageMapper class maps driver settings to Msg object
    /// </summary>
    internal class MessageMapper
    {
        /// <summary>
        /// Map basic properties to Msg object
        /// </summary>
        private void MapBaseMsg(ref Msg msg, ISettings settings, string uid, string sourceType, string action)
        {
            // uid, sourceType and action come straight from the caller; every other identity field
            // comes from settings with an empty string as its default.
            msg.SourceId = uid;
            msg.SourceType = sourceType;
            msg.Action = action;
            msg.ParentId = settings.Get<string>("parent_id", string.Empty);
            msg.ParentType = settings.Get<string>("parent_type", string.Empty);
            msg.UserId = settings.Get<string>("user_id", string.Empty);
            msg.UserName = settings.Get<string>("user_name", string.Empty);
            msg.Name = settings.Get<string>("name", string.Empty);
            msg.Sernder = settings.Get<string>("sender", string.Empty);
            // The "__src_sender" key feeds SrcSender and is kept apart from the "sender" key,
            // which feeds Sernder.
            msg.SrcSender = settings.Get<string>("__src_sender", string.Empty);
        }

        /// <summary>
        /// Map Satel Ethma Connection Service properties
        /// </summary>
        private void MapConnectionSetup(ref Msg msg, ISettings settings)
        {
            // The "_connection_ip" key is read here as an IPAddress with IPAddress.Any as default,
            // while MapSatelEthma reads the same key as a string with an empty default.
            msg.ConnectionSetupMessage.ConnectionIpControl = settings.Get<IPAddress>("_connection_ip", IPAddress.Any);
            // Port defaults to 0 and polling time to 10.
            msg.ConnectionSetupMessage.ConnectionPortControl = settings.Get<int>("_connection_port", 0);
            msg.ConnectionSetupMessage.PollingTime = settings.Get<int>("ssss", 10);
        }

        /// <summary>
        /// Map Satel Ethma IO element properties
        /// </summary>
        private void MapEthmaIo(ref Msg msg, ISettings settings)
        {
            // The IO id and icon inversion are read for every input, output, one-wire and AC
            // source type handled in MapToMsg.
            msg.EthmaIoMessage.IdControl = settings.Get<string>("_id_ethma_io", string.Empty);
            msg.EthmaIoMessage.ReverseIconControl = settings.Get<bool>("_invert_icon", false);
        }

        /// <summary>
        /// Map output properties
        /// </summary>
        private void MapOutput(ref Msg msg, ISettings settings)
        {
            // Only output sources reach this, and logic defaults to 1.
            msg.EthmaIoMessage.OutputMessage.LogicControl = settings.Get<int>("_output_logic", 1);
        }

        /// <summary>
        /// Map input properties concerning Analog Input event emulation
        /// </summary>
        public void MapAnalogInputEvents(ref Msg msg, ISettings settings)
        {
            // There is one text for each of the three analog levels plus flags to enable and
            // reverse analog events; input and one-wire sources read these.
            msg.EthmaIoMessage.InputMessage.AnalogInputMessage.NormalMsgControl = settings.Get<string>("_normal_msg", string.Empty);
            msg.EthmaIoMessage.InputMessage.AnalogInputMessage.WarningMsgControl = settings.Get<string>("_warning_msg", string.Empty);
            msg.EthmaIoMessage.InputMessage.AnalogInputMessage.AlarmMsgControl = settings.Get<string>("_alarm_msg", string.Empty);
            msg.EthmaIoMessage.InputMessage.AnalogInputMessage.EventsReadControl = settings.Get<bool>("_analog_events_enable", false);
            msg.EthmaIoMessage.InputMessage.AnalogInputMessage.ReverseEventsControl = settings.Get<bool>("_analog_events_reverse", false);
        }

        /// <summary>
        /// Map Satel Ethma IO Input element properties
        /// </summary>
        private void MapInputCommons(ref Msg msg, ISettings settings)
        {
            // Notification type defaults to 1 and is later cast to NotificationTypeEnum by the
            // digital input entities; reset-alarm defaults to off.
            msg.EthmaIoMessage.InputMessage.NotificationTypeControl = settings.Get<int>("_notification_type", 1);
            msg.EthmaIoMessage.InputMessage.ResetAlarmEnableControl = settings.Get<bool>("_reset_alarm", false);
        }

        /// <summary>
        /// Map analog input properties
        /// </summary>
        private void MapAnalogInputCommons(ref Msg msg, ISettings settings)
        {
            msg.EthmaIoMessage.InputMessage.AnalogInputMessage.EnableAnalogControl = settings.Get<bool>("_analog_enable", false);
            // Thresholds default to a 0 to 10 range with a buffer of 1.
            msg.EthmaIoMessage.InputMessage.AnalogInputMessage.LowThresholdControl = settings.Get<double>("_low_threshold", 0);
            msg.EthmaIoMessage.InputMessage.AnalogInputMessage.HighThresholdControl = settings.Get<double>("_high_threshold", 10);
            msg.EthmaIoMessage.InputMessage.AnalogInputMessage.BufferControl = settings.Get<double>("_buffer", 1);
            msg.EthmaIoMessage.InputMessage.AnalogInputMessage.DisplayedText = settings.Get<string>("_analog_displayed_text", string.Empty);
        }

        /// <summary>
        /// Map Satel Ethma control element properties
        /// </summary>
        private void MapSatelEthma(ref Msg msg, ISettings settings)
        {
            // Event-log reading defaults to off, with index, count and direction all 0.
            msg.SatelEthmaMessage.ConnectionIpControl = settings.Get<string>("_connection_ip", "");
            msg.SatelEthmaMessage.StartReadingControl = settings.Get<bool>("_events_start_reading", false);
            msg.SatelEthmaMessage.StartIndexControl = settings.Get<int>("_events_index", 0);
            msg.SatelEthmaMessage.CountControl = settings.Get<int>("_events_count", 0);
            msg.SatelEthmaMessage.DirectionControl = settings.Get<int>("_events_direction", 0);

            // Element counts default to 0 when not configured.
            msg.SatelEthmaMessage.InputCount = settings.Get<int>("_input_number", 0);
            msg.SatelEthmaMessage.OutputCount = settings.Get<int>("_output_number", 0);
            msg.SatelEthmaMessage.OnewireCount = settings.Get<int>("_onewire_number", 0);
            msg.SatelEthmaMessage.InputAcCount = settings.Get<int>("_input_ac_number", 0);
        }

        /// <summary>
        /// Map events notifications properties
        /// </summary>
        private void MapEventNotification(ref Msg msg, ISettings settings)
        {
            // Reverse and emulate flags default to off and the on/off texts to empty.
            msg.EthmaIoMessage.EventsNotificationMessage.ReverseEventsControl = settings.Get<bool>("_reverse_events", false);
            msg.EthmaIoMessage.EventsNotificationMessage.EmulateEventsControl = settings.Get<bool>("_emulate_events", false);
            msg.EthmaIoMessage.EventsNotificationMessage.OffDescriptionControl = settings.Get<string>("_off_description", string.Empty);
            msg.EthmaIoMessage.EventsNotificationMessage.OnDescriptionControl = settings.Get<string>("_on_description", string.Empty);
        }

        /// <summary>
        /// Transforms settings to Msg object
        /// </summary>
        /// <returns>Msg object</returns>
        public Msg MapToMsg(ISettings settings, string uid, string sourceType, string action, CancellationToken token)
        {
            // A new Msg is created on each call, so no values carry over from earlier calls.
            var msg = new Msg();

            // Identity fields are filled first for every sourceType, unknown ones included.
            this.MapBaseMsg(ref msg, settings, uid, sourceType, action);

            // Example: "SATEL_ETHMA_OUTPUT" runs MapSatelEthma, MapEthmaIo, MapEventNotification
            // and MapOutput. Its Msg then carries module, IO id, event-text and output-logic
            // fields but no input or analog fields.
            switch (sourceType)
            {
                case "SATEL_ETHMA_CONNECTION_SERVICE":
                    this.MapConnectionSetup(ref msg, settings);
                    break;

                case "SATEL_ETHMA":
                    this.MapSatelEthma(ref msg, settings);
                    break;

                // Input sources get common input fields plus analog thresholds and analog events,
                // which Input uses when its analog enable flag is on.
                case "SATEL_ETHMA_INPUT":
                    this.MapSatelEthma(ref msg, settings);
                    this.MapEthmaIo(ref msg, settings);
                    this.MapEventNotification(ref msg, settings);
                    this.MapInputCommons(ref msg, settings);
                    this.MapAnalogInputCommons(ref msg, settings);
                    this.MapAnalogInputEvents(ref msg, settings);
                    break;

                case "SATEL_ETHMA_OUTPUT":
                    this.MapSatelEthma(ref msg, settings);
                    this.MapEthmaIo(ref msg, settings);
                    this.MapEventNotification(ref msg, settings);
                    this.MapOutput(ref msg, settings);
                    break;

                // One-wire gets the analog fields but not the notification type or reset-alarm
                // fields.
                case "SATEL_ETHMA_ONE_WIRE":
                    this.MapSatelEthma(ref msg, settings);
                    this.MapEthmaIo(ref msg, settings);
                    this.MapEventNotification(ref msg, settings);
                    this.MapAnalogInputCommons(ref msg, settings);
                    this.MapAnalogInputEvents(ref msg, settings);
                    break;

                // AC inputs get the digital input fields but no analog ones.
                case "SATEL_ETHMA_INPUT_AC":
                    this.MapSatelEthma(ref msg, settings);
                    this.MapEthmaIo(ref msg, settings);
                    this.MapEventNotification(ref msg, settings);
                    this.MapInputCommons(ref msg, settings);
                    break;
            }

            return msg;
        }
    }
}
