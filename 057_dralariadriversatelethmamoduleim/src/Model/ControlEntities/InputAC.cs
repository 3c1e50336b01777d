using Microsoft.Extensions.Logging;
namespace dralaria.driver.satel_ethma.module.impl.Model.ControlEntities
{
    using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;

    /// <summary>
    /// SatelEthmaInputAC class represents an InputAC object coming from Satel module
    /// </summary>
    internal class InputAC : EthmaDigitalInput, IAppCommunication
    {
        /// <summary>
        /// Same digital handling as Input, but with no analog mode.
        /// </summary>
        public InputAC(
            Func<bool> isModuleConnectedFunc,
            Func<bool> isModuleDisabledFunc) : base(
                isModuleConnectedFunc: isModuleConnectedFunc,
                isModuleDisabledFunc: isModuleDisabledFunc)
        {
            this.Type = "SATEL_ETHMA_INPUT_AC";
        }


        /// <summary>
        /// Read control element from Application
        /// </summary>
        public void ReadFromApplication(Msg msg)
        {
            this.ReadEthmaInputProperties(msg);

            // The state is re-evaluated at once so that new reversal or notification settings take
            // effect without waiting for a device update.
            this.HandleWritingToApp((Enums.IOValueEnum)this.State);

            this._logger.LogInformation($"ReadFromApplication | INPUT AC ID: {this.Id} | {msg.EthmaIoMessage}");
        }

        /// <summary>
        /// Write state message to Application
        /// </summary>
        public void WriteToApplication()
        {
            // Skipped until the configuration has assigned an Id.
            if (string.IsNullOrEmpty(this.Id))
            {
                return;
            }

            this.HandleWritingToApp((Enums.IOValueEnum)this.State);
        }
    }
}
