/*
 * Describes the ProxE hardware: six inputs, two relays, and four drivable outputs, two plain
 * relays and two BUR relays.
 */
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.sdk.models
{
    public class BioSmartProxeDescription : BaseBioSmartDescription
    {
        public override int NumberOfInputs => 6;
        public override int NumberOfRelays => 2;
        public override DeviceSDK.IOOut[] SupportedIOOutputs =>
        [
            DeviceSDK.IOOut.IOO_RELAY_1,
            DeviceSDK.IOOut.IOO_RELAY_2,
            DeviceSDK.IOOut.IOO_RELAY_BUR_1,
            DeviceSDK.IOOut.IOO_RELAY_BUR_2
        ];
    }
}
