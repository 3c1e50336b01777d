/*
 * Describes the BioSmart 4 hardware: no inputs or relays counted, and seven IO outputs, including
 * two BUR relays, three LEDs, a speaker and an optorelay.
 */
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.sdk.models
{
    public class BioSmart4Description : BaseBioSmartDescription
    {
        public override int NumberOfInputs => 0;
        public override int NumberOfRelays => 0;
        /// <summary>
        /// The collection expression builds a new array on every read, so a caller changing it does
        /// not affect later reads.
        /// </summary>
        public override DeviceSDK.IOOut[] SupportedIOOutputs =>
        [
            DeviceSDK.IOOut.IOO_RELAY_BUR_1,
            DeviceSDK.IOOut.IOO_RELAY_BUR_2,
            DeviceSDK.IOOut.IOO_LED_RED,
            DeviceSDK.IOOut.IOO_LED_BLUE,
            DeviceSDK.IOOut.IOO_LED_GREEN,
            DeviceSDK.IOOut.IOO_SPEAKER,
            DeviceSDK.IOOut.IOO_OPTORELAY
        ];
    }
}
