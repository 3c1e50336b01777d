/*
 * Queries the device's IPAddress option, and exposes the queried key and its table next to the
 * command text.
 */
using dralaria.driver.zkteco.module.services.server.models.requests;

namespace dralaria.driver.zkteco.module.services.server.models.requests
{
    internal record struct GetIpAddressModel(int Id) : IPushOptionQueryIndexedMessage
    {
        public string Option => "IPAddress";

        public string Table => "options";

        /// <summary>
        /// Reuses Option, so the command and the reported key stay in step.
        /// </summary>
        public string GetCommand()
            => $"C:{Id}:GET OPTIONS {Option}";
    }
}
