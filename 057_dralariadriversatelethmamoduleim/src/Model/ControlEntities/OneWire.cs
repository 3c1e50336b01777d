using Microsoft.Extensions.Logging;
namespace dralaria.driver.satel_ethma.module.impl.Model.ControlEntities
{
    using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;

    /// <summary>
    /// OneWire Class represents an input OneWire object coming from Satel module
    /// </summary>
    internal class OneWire : EthmaIOBase, IAppCommunication
    {
        /// <summary>
        /// Gets or sets a value indicating whether blocked
        /// </summary>
        public bool Locked { get; set; }

        /// <summary>
        /// Gets or sets analog input handling of OneWire input.
        /// </summary>
        public AnalogInput AnalogInput { get; set; }

        /// <summary>
        /// A 1-Wire point is always handled by its analog handler, which shares the module status
        /// delegates.
        /// </summary>
        public OneWire(
            Func<bool> isModuleConnectedFunc,
            Func<bool> isModuleDisabledFunc) :
            base(
                isConnectedFunc: isModuleConnectedFunc,
                isDisabledFunc: isModuleDisabledFunc)
        {
            this.AnalogInput = new AnalogInput(
                isModuleConnectedFunc: this.IsModuleConnected,
                isModuleDisabledFunc: this.IsModuleDisabled);

            this.Type = "SATEL_ETHMA_ONE_WIRE";
        }


        /// <summary>
        /// Read Control element from Application
        /// </summary>
        public void ReadFromApplication(Msg msg)
        {
            this.ReadProperties(msg);

            // Analog properties are read before the write, so the write below uses the new
            // thresholds.
            this.AnalogInput.ReadProperties(msg.EthmaIoMessage.InputMessage.AnalogInputMessage);
            this.WriteToApplication();

            this._logger.LogInformation($"ReadFromApplication | ONEWIRE ID: {this.Id} | {msg.EthmaIoMessage}");
        }

        /// <summary>
        /// Write state message to Application
        /// </summary>
        public void WriteToApplication()
        {
            // Skipped until an Id is assigned.
            if (string.IsNullOrEmpty(this.Id))
            {
                return;
            }

            this.AnalogInput.ProcessAnalogInput(this, this.Locked);
        }
    }
}
