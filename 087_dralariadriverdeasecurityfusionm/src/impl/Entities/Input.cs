/*
 * Models one binary input under a parent device. IsOnState records the raw on/off level and raises
 * a property change only when the level actually changes. OnStateChanged turns connection status,
 * that level, NotificationType and ReverseStates into an InputStates value. When that value
 * changes, it can emit a synthetic On or Off event and then notifies the state change upward,
 * unless ResetAlarm is holding an alarm. GetCurrentStatesDictionary and GetSettings expose the
 * resulting state and the configuration.
 */
using dralaria.driver.dea_security_fusion.module.impl.ExtensionMethods;
using dralaria.primitives.@extension;

namespace dralaria.driver.dea_security_fusion.module.impl.Entities
{
    public class Input : DeviceBase
    {

        public string OffStateDescription { get; set; } = "Off";
        public string OnStateDescription { get; set; } = "On";
        public bool ReverseStates { get; set; }
        public bool EmulateExtraEvents { get; set; }
        public Enums.NotificationTypeEnum NotificationType { get; set; }
        public bool ResetAlarm { get; set; }

        private bool _isOnState = false;
        public bool IsOnState
        {
            get { return _isOnState; }
            set
            {
                if (_isOnState != value)
                {
                    _isOnState = value;
                    OnPropertyChanged(nameof(IsOnState));
                }
            }
        }
        /// <summary>
        /// Startup is never produced by the mapping in OnStateChanged, so the first evaluation
        /// always counts as a change and notifies.
        /// </summary>
        private Enums.InputStates _currentState = Enums.InputStates.LinkLost;
        private Enums.InputStates _previousState = Enums.InputStates.Startup;

        public Input(DeviceBase parent) : base
        (
            parent: parent,
            name: "DEA_SECURITY_FUSION_INPUT"
        )
        { }

        protected override void OnStateChanged()
        {
            if (!IsConnected)
            {
                _currentState = Enums.InputStates.LinkLost;
            }
            else
            {
                // ReverseStates swaps each pair. For example, with NormalAlarm, IsOnState true
                // gives Normal normally but Alarm when reversed. Query and any unmatched type give
                // LinkLost even while connected.
                _currentState = ReverseStates == false
                    ? NotificationType switch
                    {
                        Enums.NotificationTypeEnum.OnOff => (IsOnState ? Enums.InputStates.On : Enums.InputStates.Off),
                        Enums.NotificationTypeEnum.NormalAlarm => (IsOnState ? Enums.InputStates.Normal : Enums.InputStates.Alarm),
                        Enums.NotificationTypeEnum.NormalFailure => (IsOnState ? Enums.InputStates.Normal : Enums.InputStates.Failure),
                        Enums.NotificationTypeEnum.Query => Enums.InputStates.LinkLost,
                        _ => Enums.InputStates.LinkLost,
                    }
                    : NotificationType switch
                    {
                        Enums.NotificationTypeEnum.OnOff => (IsOnState ? Enums.InputStates.Off : Enums.InputStates.On),
                        Enums.NotificationTypeEnum.NormalAlarm => (IsOnState ? Enums.InputStates.Alarm : Enums.InputStates.Normal),
                        Enums.NotificationTypeEnum.NormalFailure => (IsOnState ? Enums.InputStates.Failure : Enums.InputStates.Normal),
                        Enums.NotificationTypeEnum.Query => Enums.InputStates.LinkLost,
                        _ => Enums.InputStates.LinkLost,
                    };
            }

            if (_currentState != _previousState)
            {
                // Alarm latch: once Alarm has been published and ResetAlarm is true, later changes
                // are not published and _previousState stays Alarm. Example: with NormalAlarm, not
                // reversed, IsOnState goes false and then true. Alarm is notified first. Normal is
                // then computed into _currentState but raises nothing, although
                // GetCurrentStatesDictionary, which reads _currentState, already reflects Normal.
                if (_previousState != Enums.InputStates.Alarm || !ResetAlarm)
                {
                    _previousState = _currentState;
                    if (EmulateExtraEvents)
                    {
                        // Failure, Alarm and Off each emit the Off event carrying
                        // OffStateDescription. LinkLost matches neither group, so losing the link
                        // emits no extra event.
                        if (_currentState == Enums.InputStates.Failure
                            || _currentState == Enums.InputStates.Alarm
                            || _currentState == Enums.InputStates.Off
                            )
                        {
                            NotifyExtraEventOccuredUpwards(this, Enums.InputEventsEnum.Off.GetDescription(), OffStateDescription);
                        }
                        if (_currentState == Enums.InputStates.Normal
                            || _currentState == Enums.InputStates.On
                            )
                        {
                            NotifyExtraEventOccuredUpwards(this, Enums.InputEventsEnum.On.GetDescription(), OnStateDescription);
                        }
                    }
                    // The extra event, when there is one, is queued before the state change
                    // notification.
                    NotifyStateChangeUpwards(this);
                }
            }
        }

        public override Dictionary<string, bool> GetCurrentStatesDictionary()
        {
            return _currentState.BuildEnumDescriptionMatchDictionary([
                Enums.InputStates.Startup,
            ]);
        }

        public override Dictionary<string, object> GetSettings()
        {
            // NotificationType is stored as the enum value itself, not as its number or
            // description.
            Dictionary<string, object> result = new()
            {
                { "device_number", DeviceNumber },
                { "reverse_states", ReverseStates },
                { "emulate_extra_events", EmulateExtraEvents },
                { "off_state_description", OffStateDescription },
                { "on_state_description", OnStateDescription },
                { "notification_type", NotificationType },
                { "reset_alarm", ResetAlarm },
            };
            result.CreateSettings();
            return result;
        }
    }
}
