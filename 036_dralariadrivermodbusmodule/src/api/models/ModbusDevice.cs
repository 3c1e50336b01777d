/*
 * Defines state-update results, retry and timeout options, and root connection settings that
 * choose the ethernet or serial details by connection type.
 */
namespace dralaria.driver.modbus.module.api.models
{
    using dralaria.primitives.poco.interfaces.messages;
    using dralaria.driver.modbus.module.consts;

    public readonly record struct StateUpdate(bool Changed,IStates States, IEvent Event);

    public record ModbusOptions
    {
        /// <summary>
        /// These defaults apply unless set in an object initializer or a with-expression, because
        /// the properties are init-only.
        /// </summary>
        public int RequestRetries { get; init; } = 3;
        public uint RetryOnOldResponseThreshold { get; init; } = 3;
        public int WaitToRetryMilliseconds { get; init; } = 250;
        public int ReadTimeout { get; init; } = 500;
        public int WriteTimeout { get; init; } = 500;
    }

    public readonly record struct RootSettings(ConnectionType ConnectionType,ConfigurationSettings ConfigurationSettings,EthernetSettings EthernetSettings,ComSettings ComSettings)
    {
        /// <summary>
        /// Any connection type other than Com renders the ethernet settings, using the
        /// compiler-generated record text of IpAddress and Port.
        /// </summary>
        public string ConnectionInfo => ConnectionType!= ConnectionType.Com ? EthernetSettings.ToString() : ComSettings.ToString();
    }

    public readonly record struct ConfigurationSettings(byte DeviceCount);
    public readonly record struct EthernetSettings(string IpAddress, int Port);
}
