/*
 * Describes the UniPass2 hardware: six inputs, two relays, and an empty list of supported IO
 * outputs.
 */
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using IOOut = dralaria.driver.biosmart2.module.dsdk.DeviceSDK.IOOut;

namespace dralaria.driver.biosmart2.module.sdk.models
{
    public class BioSmartUnipass2Description : BaseBioSmartDescription
    {
        public override int NumberOfInputs => 6;
        public override int NumberOfRelays => 2;
        public override IOOut[] SupportedIOOutputs =>
        [
        ];
    }
}
