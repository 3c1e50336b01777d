/*
 * Digital input that can switch to analog handling. When the analog enable flag from the message
 * is on, its AnalogInput child evaluates the value; otherwise the inherited digital path does.
 * ReadFromApplication loads settings and pushes a state at once, and WriteToApplication repeats
 * the push for later values.
 */
using Microsoft.Extensions.Logging;
namespace dralaria.driver.satel_ethma.module.impl.Model.ControlEntities
{
    using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;

    /// <summary>
    /// Input class represents and Input object coming from Satel module
    /// </summary>
    internal class Input : EthmaDigitalInput, IAppCommunication
    {
        /// <summary>
        /// Gets a value indicating whether Analog events control
        /// </summary>
        public bool AnalogEnableControl { get; private set; }

        public AnalogInput AnalogInput { get; set; }

        public Input(
            Func<bool> isModuleConnectedFunc,
            Func<bool> isModuleDisabledFunc) :
            base(
                isModuleConnectedFunc: isModuleConnectedFunc,
                isModuleDisabledFunc: isModuleDisabledFunc)
        {
            // The child gets the same connection and disabled checks, so both paths see one module
            // status.
            this.AnalogInput = new AnalogInput(
                isModuleConnectedFunc: this.IsModuleConnected,
                isModuleDisabledFunc: this.IsModuleDisabled);

            this.Type = "SATEL_ETHMA_INPUT";
        }


        /// <summary>
        /// Read control element from Application
        /// </summary>
        public void ReadFromApplication(Msg msg)
        {
            this.ReadEthmaInputProperties(msg);
            this.AnalogEnableControl = msg.EthmaIoMessage.InputMessage.AnalogInputMessage.EnableAnalogControl;

            this._logger.LogInformation($"ReadFromApplication | INPUT ID: {this.Id} | {msg}");

            // The flag is read just before branching, so a message that turns analog off falls
            // back to the digital path immediately.
            if (this.AnalogEnableControl)
            {
                this.AnalogInput.ReadProperties(msg.EthmaIoMessage.InputMessage.AnalogInputMessage);
                this.AnalogInput.ProcessAnalogInput(this, this.Locked);
            }
            else
            {
                this.HandleWritingToApp((Enums.IOValueEnum)this.State);
            }
        }

        /// <summary>
        /// Write state message to Application
        /// </summary>
        public void WriteToApplication()
        {
            // Id is set from the message's SourceId during ReadFromApplication; until then nothing
            // is sent.
            if (string.IsNullOrEmpty(this.Id))
            {
                return;
            }

            if (this.AnalogEnableControl)
            {
                this.AnalogInput.ProcessAnalogInput(this, this.Locked);
            }
            else
            {
                // Only raw values 0 and 1 go to the digital path here, whereas ReadFromApplication
                // casts State without this check.
                if (this.State == 0 || this.State == 1)
                {
                    this.HandleWritingToApp((Enums.IOValueEnum)this.State);
                }
            }
        }
    }
}
