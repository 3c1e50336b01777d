/*
 * Turns a digital input's raw high/low value into the states sent to the application, with
 * separate results for the event stream and the icon. HandleWritingToApp picks a state in priority
 * order: disabled, link lost, locked, then the computed value. Computed values pass through an
 * alarm latch, and SendToApp forwards only changes. ReadEthmaInputProperties loads the
 * notification type and reset-alarm flag the computation uses. ClearAlarm drops the latch for one
 * pass and reports whether an alarm is still held.
 */
namespace dralaria.driver.satel_ethma.module.impl.Model.ControlEntities
{
    using dralaria.driver.satel_ethma.module.impl.Enums;
    using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;

    /// <summary>
    /// EthmaDigitalInput class represents SatelEthma digital input
    /// </summary>
    internal class EthmaDigitalInput : EthmaIOBase
    {
        /// <summary>
        /// Gets Notification type control
        /// </summary>
        public int NotificationTypeControl { get; private set; }

        /// <summary>
        /// Each stream has its own latch flag, set when that stream's state becomes ALARM, because
        /// event and icon reversal can differ.
        /// </summary>
        private bool _eventAlarmState = false;
        private bool _iconAlarmState = false;

        /// <summary>
        /// Gets a value indicating whether re-set alarm control
        /// </summary>
        public bool ResetAlarmControl { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether locked
        /// </summary>
        public bool Locked { get; set; }

        /// <summary>
        /// The latch is active while this is true; it mirrors ResetAlarmControl except during
        /// ClearAlarm.
        /// </summary>
        private bool _lockedAlarm = false;

        /// <summary>
        /// These hold the last states sent and start at NONE, so the first real state counts as a
        /// change.
        /// </summary>
        protected IOStateEnum _previousEventResult = IOStateEnum.NONE;

        protected IOStateEnum _previousIconResult = IOStateEnum.NONE;

        public EthmaDigitalInput(
            Func<bool> isModuleConnectedFunc,
            Func<bool> isModuleDisabledFunc) :
            base(
                isConnectedFunc: isModuleConnectedFunc,
                isDisabledFunc: isModuleDisabledFunc)
        {
        }


        /// <summary>
        /// Inform Apllication Icon and Events about new state of input
        /// </summary>
        private void SendToApp(IOStateEnum eventState, bool EmulateEvents, IOStateEnum iconState)
        {
            // Events go out only on change and only with emulation on; with emulation off the
            // stored event state is left as is, so enabling it later sends the next state that
            // differs from the last one sent.
            if ((_previousEventResult != eventState) && EmulateEvents)
            {
                this.SendAdditionalEvent(eventState);
                this._previousEventResult = eventState;
            }

            if (this._previousIconResult != iconState)
            {
                this.SendUpdateStateMsg(iconState.ToString());
                this._previousIconResult = iconState;
            }
        }

        private void CheckAlarmMode(ref IOStateEnum state, ref bool alarmState)
        {
            if (state == IOStateEnum.ALARM)
            {
                alarmState = true;
            }

            // Example with reset-alarm on: ALARM sets the flag and is reported. The next non-alarm
            // state is still reported as ALARM and clears the flag. The one after that is reported
            // as computed.
            if (this._lockedAlarm && alarmState && (state != IOStateEnum.ALARM))
            {
                alarmState = false;
                state = IOStateEnum.ALARM;
            }
        }


        /// <summary>
        /// Inform about state of Input
        /// Function has all needed logic based on current state, events control, reversed mode, notification type
        /// </summary>
        /// <param name="inputValue">input value from module (high, low)</param>
        protected void HandleWritingToApp(IOValueEnum inputValue)
        {
            // These three states bypass the latch and the notification type.
            if (this.IsModuleDisabled())
            {
                this.SendToApp(IOStateEnum.DISABLED, this.EmulateEventsControl, IOStateEnum.DISABLED);
            }
            else if (!this.IsModuleConnected())
            {
                this.SendToApp(IOStateEnum.LINK_LOST, this.EmulateEventsControl, IOStateEnum.LINK_LOST);
            }
            else
            {
                if (this.Locked)
                {
                    this.SendToApp(IOStateEnum.LOCKED, this.EmulateEventsControl, IOStateEnum.LOCKED);
                }
                else
                {
                    // Event and icon use the same raw value and notification type but each has its
                    // own reverse flag and latch.
                    var eventState = this.GetIOValue(inputValue, (NotificationTypeEnum)this.NotificationTypeControl, this.ReverseEventControl);
                    this.CheckAlarmMode(ref eventState, ref this._eventAlarmState);
                    var iconState = this.GetIOValue(inputValue, (NotificationTypeEnum)this.NotificationTypeControl, this.ReverseIconControl);
                    this.CheckAlarmMode(ref iconState, ref this._iconAlarmState);
                    this.SendToApp(eventState, this.EmulateEventsControl, iconState);
                }
            }

            // Restores the latch setting after every pass, undoing the reset made by ClearAlarm.
            this._lockedAlarm = this.ResetAlarmControl;
        }

        protected void ReadEthmaInputProperties(Msg msg)
        {
            this.ReadProperties(msg);
            this.NotificationTypeControl = msg.EthmaIoMessage.InputMessage.NotificationTypeControl;
            this.ResetAlarmControl = msg.EthmaIoMessage.InputMessage.ResetAlarmEnableControl;
            // The latch starts in step with the configured reset-alarm flag.
            this._lockedAlarm = this.ResetAlarmControl;
        }

        public string ClearAlarm()
        {
            this._lockedAlarm = false;
            // State is cast to IOValueEnum as the raw value to replay below.
            IOValueEnum inputValue = (IOValueEnum)this.State;

            // The event-stream flag is read before the replay: CMD_FAIL if an alarm is still
            // latched or active from the last pass, otherwise CMD_DONE. The result is also emitted
            // as an event.
            var commandresult = this._eventAlarmState ? "CMD_FAIL" : "CMD_DONE";
            this._eventsEmulator.EmulateEvent(this.Type, this.Id, commandresult);

            this.HandleWritingToApp(inputValue);

            return commandresult;
        }
    }
}
