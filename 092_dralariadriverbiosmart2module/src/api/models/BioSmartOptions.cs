/*
 * Timing settings for device connections: a connect timeout in whole seconds, plus polling,
 * reconnect and read-restart intervals in fractional seconds.
 */
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Options;

namespace dralaria.driver.biosmart2.module.api.models
{
    public class BioSmartOptions
    {
        public ushort ConnectTimeoutInSeconds { get; set; }
        public float PollingIntervalInSeconds { get; set; }
        public float TryReconnectIntervalInSeconds { get; set; }
        public float ReadRestartDelayInSeconds { get; set; }
    }
}
