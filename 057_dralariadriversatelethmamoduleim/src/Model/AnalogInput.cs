using dralaria.driver.satel_ethma.module.impl.Emulators;
using dralaria.driver.satel_ethma.module.impl.Model.ControlEntities;
using dralaria.driver.satel_ethma.module.impl.Enums;
using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;

namespace dralaria.driver.satel_ethma.module.impl.Model
{
    /// <summary>
    /// Represents an analog input configuration module with various properties and actions.
    /// </summary>
    internal class AnalogInput
    {
        private readonly EventsEmulator _eventsEmulator = EventsEmulator.GetInstance();
        private readonly Func<bool> _isModuleConnected;
        private readonly Func<bool> _isModuleDisabled;
        /// <summary>
        /// Starts at 0, so the first reading is compared against 0.
        /// </summary>
        private double _previousAnalogValue;
        private IOStateEnum _previousAnalogState = IOStateEnum.NONE;
        private IOStateEnum _previousAnalogEventState = IOStateEnum.NONE;
        public double LowThresholdControl { get; private set; }


        public double HighThresholdControl { get; private set; }

        public double BufferControl { get; private set; }

        public string NormalMsgControl { get; private set; }

        public string WarningMsgControl { get; private set; }
        public string AlarmMsgControl { get; private set; }
        public bool AnalogEventsEnableControl { get; private set; }
        public bool AnalogReverseEventsControl { get; private set; }
        public string CustomDisplayedText { get; private set; }

        /// <summary>
        /// Initializes a new instance of the AnalogInput class with specified connection and disabled state functions.
        /// </summary>
        /// <param name="isModuleConnectedFunc">A function that determines whether the module is connected.</param>
        /// <param name="isModuleDisabledFunc">A function that determines whether the module is disabled.</param>
        public AnalogInput(Func<bool> isModuleConnectedFunc, Func<bool> isModuleDisabledFunc)
        {
            _isModuleConnected = isModuleConnectedFunc;
            _isModuleDisabled = isModuleDisabledFunc;
            NormalMsgControl = string.Empty;
            WarningMsgControl = string.Empty;
            AlarmMsgControl = string.Empty;
            CustomDisplayedText = string.Empty;
        }
        /// <summary>
        /// Swaps normal and alarm only; every other state passes through unchanged.
        /// </summary>
        private IOStateEnum CheckReverseMode(IOStateEnum state, bool reverseMode)
        {
            if (reverseMode)
            {
                if (state == IOStateEnum.ANALOG_NORMAL)
                {
                    return IOStateEnum.ANALOG_ALARM;
                }
                else if (state == IOStateEnum.ANALOG_ALARM)
                {
                    return IOStateEnum.ANALOG_NORMAL;
                }
            }

            return state;
        }
        private IOStateEnum GetAnalogState(double inputValue, double stateBuffer, bool reverseMode)
        {
            // A result of normal or alarm needs both a threshold crossing and a jump larger than
            // the buffer. Everything else, including values between the thresholds, is warning.
            if (inputValue <= LowThresholdControl && stateBuffer > BufferControl)
            {
                return CheckReverseMode(IOStateEnum.ANALOG_NORMAL, reverseMode);
            }
            else if (inputValue >= HighThresholdControl && stateBuffer > BufferControl)
            {
                return CheckReverseMode(IOStateEnum.ANALOG_ALARM, reverseMode);
            }
            else
            {
                return IOStateEnum.ANALOG_WARNING;
            }
        }

        private string GetEventMessage(IOStateEnum eventState)
        {
            if (eventState == IOStateEnum.ANALOG_NORMAL)
            {
                return NormalMsgControl;
            }
            else if (eventState == IOStateEnum.ANALOG_ALARM)
            {
                return AlarmMsgControl;
            }
            else
            {
                return WarningMsgControl;
            }
        }

        /// <summary>
        /// Prepares a dynamic text value based on the state of the input.
        /// </summary>
        /// <param name="input">An object that inherits from EthmaIOBase representing the input whose state is formatted.</param>
        private void DisplayDynamicTextValue(EthmaIOBase input)
        {
            // A template holding only {0} shows the scaled value. For example, a State of 23500 is
            // shown as 23.5.
            string displayedText = string.Format(CustomDisplayedText, input.State / 1000.0);

            if (string.IsNullOrEmpty(displayedText))
            {
                displayedText = (input.State / 1000.0).ToString();
            }

            Dictionary<string, dynamic> analogValue = new Dictionary<string, dynamic>();
            analogValue.Add("text", displayedText);
            analogValue.Add("blink_state", "0");
        }

        /// <summary>
        /// Updates and emulates analog events based on changes in state.
        /// </summary>
        /// <param name="input">An instance of EthmaIOBase, representing the input that is being monitored.</param>
        /// <param name="eventState">An IOStateEnum that represents the current state of the event.</param>
        /// <param name="eventMessage">An optional string that contains details about the event.</param>
        private void UpdateAnalogEvent(EthmaIOBase input, IOStateEnum eventState, string eventMessage = "")
        {
            // An event is raised only when the state changes and events are enabled. The previous
            // state is stored either way, so turning events on later does not replay the current
            // state.
            if (_previousAnalogEventState != eventState && AnalogEventsEnableControl)
            {
                _eventsEmulator.EmulateIOEvent(input, eventState, eventMessage);
            }

            _previousAnalogEventState = eventState;
        }

        /// <summary>
        /// Updates and displays the analog input state using a visual map.
        /// </summary>
        /// <param name="input">An object implementing the EthmaIOBase interface, representing the input to modify.</param>
        /// <param name="analogState">An IOStateEnum value representing the new state of the analog input.</param>
        private void UpdateAnalogOnMap(EthmaIOBase input, IOStateEnum analogState)
        {

            if (_previousAnalogState != analogState)
            {
                input.SendUpdateStateMsg(analogState.ToString());
            }

            _previousAnalogState = analogState;
        }

        /// <summary>
        /// Processes an analog input signal, updates its state, and triggers events based on its status.
        /// </summary>
        /// <param name="input">An EthmaIOBase instance representing the analog input hardware interface configuration and current value.</param>
        /// <param name="locked">A boolean indicating whether the input configuration is locked from changes.</param>
        public void ProcessAnalogInput(EthmaIOBase input, bool locked)
        {
            // The raw state is in thousandths, so 23500 becomes 23.5.
            double newVal = input.State / 1000.0;
            // Checks run in this order: disabled, then link lost, then locked. A disabled module
            // does not track the value, so the first reading after it is enabled is compared
            // against an old baseline.
            if (_isModuleDisabled.Invoke())
            {
                UpdateAnalogEvent(input, IOStateEnum.DISABLED);
                UpdateAnalogOnMap(input, IOStateEnum.DISABLED);
            }
            else if (!_isModuleConnected.Invoke())
            {
                UpdateAnalogEvent(input, IOStateEnum.LINK_LOST);
                UpdateAnalogOnMap(input, IOStateEnum.LINK_LOST);
                _previousAnalogValue = newVal;
            }
            else if (locked)
            {
                UpdateAnalogEvent(input, IOStateEnum.LOCKED);
                UpdateAnalogOnMap(input, IOStateEnum.LOCKED);
                _previousAnalogValue = newVal;
            }
            else
            {
                bool recovering = _previousAnalogState == IOStateEnum.LINK_LOST || _previousAnalogState == IOStateEnum.LOCKED;
                if (_previousAnalogValue == newVal && !recovering)
                {
                    return;
                }


                // A threshold range that is reversed or empty turns off evaluation. The baseline
                // is still not updated here, so it stays at the old value.
                if (LowThresholdControl >= HighThresholdControl)
                {
                    return;
                }

                // The buffer is a hysteresis on how far the value moved since the last accepted
                // reading. For example, with a buffer of 0.5, a move from 20.0 to 20.3 leaves the
                // state unchanged.
                double stateDifference = recovering ? double.PositiveInfinity : Math.Abs(_previousAnalogValue - newVal);
                if (stateDifference > BufferControl)
                {
                    // Events and the map icon use different reverse flags, so each can invert
                    // normal and alarm on its own.
                    IOStateEnum eventState = GetAnalogState(newVal, stateDifference, AnalogReverseEventsControl);

                    string EventMessage = GetEventMessage(eventState);

                    UpdateAnalogEvent(input, eventState, EventMessage);

                    IOStateEnum analogState = GetAnalogState(newVal, stateDifference, input.ReverseIconControl);

                    UpdateAnalogOnMap(input, analogState);

                    DisplayDynamicTextValue(input);

                    _previousAnalogValue = newVal;
                }
            }
        }

        /// <summary>
        /// Reads and updates properties from a given AnalogInputMessage.
        /// </summary>
        /// <param name="msg">The message containing analog input properties.</param>
        public void ReadProperties(AnalogInputMessage msg)
        {
            // Thresholds and buffer arrive in tenths, so 255 becomes 25.5.
            LowThresholdControl = msg.LowThresholdControl / 10.0;
            HighThresholdControl = msg.HighThresholdControl / 10.0;
            BufferControl = msg.BufferControl / 10.0;
            NormalMsgControl = msg.NormalMsgControl;
            WarningMsgControl = msg.WarningMsgControl;
            AlarmMsgControl = msg.AlarmMsgControl;
            AnalogEventsEnableControl = msg.EventsReadControl;
            AnalogReverseEventsControl = msg.ReverseEventsControl;
            CustomDisplayedText = msg.DisplayedText;

        }
    }
}
