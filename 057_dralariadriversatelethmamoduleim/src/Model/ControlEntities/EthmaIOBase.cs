using Microsoft.Extensions.Logging;
namespace dralaria.driver.satel_ethma.module.impl.Model.ControlEntities
{
    using dralaria.driver.satel_ethma.module.impl.Enums;
    using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;

    /// <summary>
    /// EthmaIOBase class represents SatelEthma IO object
    /// </summary>
    internal class EthmaIOBase : ControlBase
    {
        /// <summary>
        /// Gets or sets an id of element
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets output attribute id control
        /// </summary>
        public string IdControl
        {
            get
            {
                return this._idControl;
            }

            set
            {
                this.Update<string>(ref this._idControl, value, nameof(this.IdControl));
            }
        }

        /// <summary>
        /// Gets lock control
        /// </summary>
        public int LockControl
        {
            get
            {
                return this._lockControl;
            }

            set
            {
                this.Update<int>(ref this._lockControl, value, nameof(this.LockControl));
            }
        }

        /// <summary>
        /// Gets a value indicating whether generate output events
        /// </summary>
        public bool EmulateEventsControl { get; set; }

        /// <summary>
        /// Gets output state type description (when high state)
        /// </summary>
        public string OnDescriptionControl { get; private set; } = string.Empty;

        /// <summary>
        /// Gets output state type description (when low state)
        /// </summary>
        public string OffDescriptionControl { get; set; } = string.Empty;

        /// <summary>
        /// Gets a value indicating whether reversed events
        /// </summary>
        public bool ReverseEventControl { get; private set; }

        /// <summary>
        /// Gets a value indicating whether reversed icon
        /// </summary>
        public bool ReverseIconControl { get; private set; }

        /// <summary>
        /// Gets or sets a type of ethma element (INPUT/OUTPUT) read from device
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets a IO state
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// Gets or sets function to determine whether Satel Ethma is connected
        /// </summary>
        public Func<bool> IsModuleConnected { get; set; }

        /// <summary>
        /// Gets or sets function to determine whether Satel Ethma is disabled
        /// </summary>
        public Func<bool> IsModuleDisabled { get; set; }

        private string _idControl;
        private int _lockControl;


        /// <summary>
        /// The delegates are queried on each state evaluation, so the module status is always read
        /// live rather than stored.
        /// </summary>
        public EthmaIOBase(Func<bool> isConnectedFunc, Func<bool> isDisabledFunc)
        {
            this.IsModuleConnected = isConnectedFunc;
            this.IsModuleDisabled = isDisabledFunc;
        }

        /// <summary>
        /// Check if control has reverse control attribute set to true,
        /// if so returns reversed value
        /// </summary>
        private IOValueEnum CheckReverseMode(IOValueEnum valueEnum, bool reverseMode)
        {
            // Reversal just swaps HIGH and LOW; any other value becomes HIGH when reversal is on.
            if (!reverseMode)
            {
                return valueEnum;
            }

            if (valueEnum == IOValueEnum.HIGH)
            {
                return IOValueEnum.LOW;
            }

            return IOValueEnum.HIGH;
        }

        /// <summary>
        /// Check if notification type needs to be reversed based
        /// </summary>
        private IOStateEnum CheckNotificationType(IOValueEnum valueEnum, NotificationTypeEnum notificationType)
        {
            // Maps the effective level to a state for the chosen notification type. For example,
            // HIGH with NORMAL_ALARM gives ALARM, and LOW gives NORMAL.
            switch (notificationType)
            {
                case NotificationTypeEnum.ON_OFF:
                    {
                        if (valueEnum == IOValueEnum.HIGH)
                        {
                            return IOStateEnum.ON;
                        }
                        else
                        {
                            return IOStateEnum.OFF;
                        }
                    }

                case NotificationTypeEnum.NORMAL_ALARM:
                    {
                        if (valueEnum == IOValueEnum.HIGH)
                        {
                            return IOStateEnum.ALARM;
                        }
                        else
                        {
                            return IOStateEnum.NORMAL;
                        }
                    }

                case NotificationTypeEnum.NORMAL_FAILURE:
                    {
                        if (valueEnum == IOValueEnum.HIGH)
                        {
                            return IOStateEnum.FAILURE;
                        }
                        else
                        {
                            return IOStateEnum.NORMAL;
                        }
                    }

                // An unknown notification type is reported as LINK_LOST.
                default:
                    {
                        return IOStateEnum.LINK_LOST;
                    }
            }
        }

        /// <summary>
        /// Returns calculated value of EthmaIoObject (Digital IO/OneWire/Analog Input)
        /// Checks Reverse mode, IO value (LOW/HIGH) and Notification type using functions (HC format)
        /// </summary>
        /// <param name="value">IO Value (Low/High) - module hardware read</param>
        /// <param name="notificationType">Notification type</param>
        /// <param name="reversed">Reverse control </param>
        protected IOStateEnum GetIOValue(IOValueEnum value, NotificationTypeEnum notificationType, bool reversed)
        {
            // Reversal is applied before the notification mapping. For example, HIGH with reversal
            // on and ON_OFF gives OFF.
            IOValueEnum reversedValue = this.CheckReverseMode(value, reversed);

            return this.CheckNotificationType(reversedValue, notificationType);
        }

        /// <summary>
        /// Send IO events to Application
        /// </summary>
        protected void SendAdditionalEvent(IOStateEnum state)
        {
            // NORMAL and ON take the on description. LOCKED and LINK_LOST get an empty
            // description. Every other state, including OFF, ALARM, FAILURE and DISABLED, takes
            // the off description.
            if (state == IOStateEnum.NORMAL || state == IOStateEnum.ON)
            {
                this._eventsEmulator.EmulateIOEvent(
                    entity: this,
                    stateResult: state,
                    description: this.OnDescriptionControl);
            }
            else if (state == IOStateEnum.LOCKED || state == IOStateEnum.LINK_LOST)
            {
                this._eventsEmulator.EmulateIOEvent(
                    entity: this,
                    stateResult: state,
                    description: string.Empty);
            }
            else
            {
                this._eventsEmulator.EmulateIOEvent(
                    entity: this,
                    stateResult: state,
                    description: this.OffDescriptionControl);
            }
        }


        /// <summary>
        /// Send update state to Application
        /// </summary>
        public void SendUpdateStateMsg(
            string state,
            string logDescription = "")
        {
            // The log line is written only when no log description is passed, and it logs the
            // numeric State, not the state that was sent.
            this._stateEmulator.EmulateMessage(this.Type, this.Id, state);
            if (string.IsNullOrEmpty(logDescription))
            {
                this._logger.LogDebug($"SendUpdateStateMsg | {this.Type} ID: {this.Id} | State: {this.State}");
            }
        }

        /// <summary>
        /// Copies shared IO settings from the message; Id comes from the message source id.
        /// </summary>
        public void ReadProperties(Msg msg)
        {
            this.Id = msg.SourceId;
            this.IdControl = msg.EthmaIoMessage.IdControl;
            this.EmulateEventsControl = msg.EthmaIoMessage.EventsNotificationMessage.EmulateEventsControl;
            this.OnDescriptionControl = msg.EthmaIoMessage.EventsNotificationMessage.OnDescriptionControl;
            this.OffDescriptionControl = msg.EthmaIoMessage.EventsNotificationMessage.OffDescriptionControl;
            this.ReverseEventControl = msg.EthmaIoMessage.EventsNotificationMessage.ReverseEventsControl;
            this.ReverseIconControl = msg.EthmaIoMessage.ReverseIconControl;
        }

        /// <summary>
        /// Sets LockControl to 1 to block and 0 to unblock. It returns CMD_FAIL when the value is
        /// already what was asked for.
        /// </summary>
        public virtual string Block(bool disable)
        {
            var oldValue = this.LockControl;

            if (disable)
            {
                this.LockControl = 1;
            }
            else
            {
                this.LockControl = 0;
            }

            if (oldValue == this.LockControl)
            {
                return "CMD_FAIL";
            }

            return "CMD_DONE";
        }
    }
}
