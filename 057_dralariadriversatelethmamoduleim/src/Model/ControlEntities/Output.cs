/*
 * Reports an output's state to the application and handles block commands. WriteToApplication
 * turns the raw State into ON or OFF using the ON_OFF notification type, with separate reverse
 * flags for event and icon. It then overrides that result with DISABLED or LINK_LOST from the
 * module status and sends only what changed since the last call.
 */
using Microsoft.Extensions.Logging;
namespace dralaria.driver.satel_ethma.module.impl.Model.ControlEntities
{
    using dralaria.driver.satel_ethma.module.impl.Enums;
    using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;

    /// <summary>
    /// Output class represents an output object coming from Satel module
    /// </summary>
    internal class Output : EthmaIOBase, IAppCommunication
    {
        /// <summary>
        /// Gets logic control
        /// </summary>
        public int LogicControl
        {
            get
            {
                return this._logicControl;
            }

            set
            {
                this.Update<int>(ref this._logicControl, value, nameof(this.LogicControl));
            }
        }

        /// <summary>
        /// These hold the last states sent and start at NONE, so the first call counts as a change.
        /// </summary>
        protected IOStateEnum _previousEventResult = IOStateEnum.NONE;

        protected IOStateEnum _previousIconResult = IOStateEnum.NONE;

        private int _logicControl;

        public Output(
            Func<bool> isModuleConnectedFunc,
            Func<bool> isModuleDisabledFunc) :
            base(
                isConnectedFunc: isModuleConnectedFunc,
                isDisabledFunc: isModuleDisabledFunc)
        {
            this.Type = "SATEL_ETHMA_OUTPUT";
        }


        /// <summary>
        /// Read Control element from Application
        /// </summary>
        public void ReadFromApplication(Msg msg)
        {
            this.ReadProperties(msg);
            this.LogicControl = msg.EthmaIoMessage.OutputMessage.LogicControl;
            this._logger.LogInformation($"ReadFromApplication | OUTPUT ID: {this.Id} | {msg}");
        }

        /// <summary>
        /// Write state message to Application
        /// </summary>
        public void WriteToApplication()
        {
            if (string.IsNullOrEmpty(this.Id))
            {
                return;
            }

            var inputValue = (IOValueEnum)this.State;
            // The default of LINK_LOST means a state is set even when the ON_OFF branch below is
            // skipped.
            var eventState = IOStateEnum.LINK_LOST;
            var iconState = IOStateEnum.LINK_LOST;

            // Outputs always use ON_OFF; no notification type setting applies.
            if (!this.IsModuleDisabled() && this.IsModuleConnected())
            {
                eventState = this.GetIOValue(inputValue, NotificationTypeEnum.ON_OFF, this.ReverseEventControl);
                iconState = this.GetIOValue(inputValue, NotificationTypeEnum.ON_OFF, this.ReverseIconControl);
            }

            if (this.IsModuleDisabled())
            {
                this._logger.LogInformation($"WriteToApplication | {this.Type} ID: {this.Id} | Disabled object");
                eventState = IOStateEnum.DISABLED;
                iconState = IOStateEnum.DISABLED;
            }

            // This check runs after the disabled one, so a module both disabled and disconnected
            // reports LINK_LOST, while the digital inputs give DISABLED in that case.
            if (!this.IsModuleConnected())
            {
                this._logger.LogInformation($"WriteToApplication | {this.Type} ID: {this.Id} | Lost connection");
                eventState = IOStateEnum.LINK_LOST;
                iconState = IOStateEnum.LINK_LOST;
            }

            // The event goes out only on change with emulation on; the icon goes out on any
            // change.
            if (this.EmulateEventsControl && this._previousEventResult != eventState)
            {
                this.SendAdditionalEvent(eventState);
            }

            if (this._previousIconResult != iconState)
            {
                this.SendUpdateStateMsg(iconState.ToString());
            }

            // Both states are stored on every call, even when no event was sent, so turning
            // emulation on later fires only on the next change.
            this._previousEventResult = eventState;
            this._previousIconResult = iconState;
        }

        /// <summary>
        /// Here disable stores 0 and enable stores 1. Example: with LockControl at 0, Block(true)
        /// leaves it at 0 and returns CMD_FAIL; Block(false) then sets it to 1 and returns
        /// CMD_DONE.
        /// </summary>
        public override string Block(bool disable)
        {
            var oldValue = this.LockControl;

            // For output block means switching state to LOW
            if (disable)
            {
                this.LockControl = 0;
            }
            else
            {
                this.LockControl = 1;
            }

            if (oldValue == this.LockControl)
            {
                return "CMD_FAIL";
            }

            return "CMD_DONE";
        }
    }
}
