/*
 * Builds an indexed command that sets the device's MachineTZ option from
 * ZKTimeConverter.GetServerTZ.
 */
using dralaria.driver.zkteco.module.services.server.models.requests;
using dralaria.driver.zkteco.module.services.server.extensions;

namespace dralaria.driver.zkteco.module.services.server.models.requests
{
    internal record struct MachineTzModel(int Id) : IPushIndexedMessage
    {
        /// <summary>
        /// The time zone is read on each call, not when the record is created.
        /// </summary>
        public string GetCommand()
            => $"C:{Id}:SET OPTIONS MachineTZ={ZKTimeConverter.GetServerTZ()}";
    }
}
