/*
 * Client for the RFID device, built from library and device handles with an empty address and port
 * 0. It answers feature queries from a fixed list and returns empty event data without calling the
 * device.
 */
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.sdk.models
{
    public class BioSmartRfidSdkClient : BaseBioSmartSdkClient
    {
        public override DeviceSDK.DSDKTypes Type => DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_RFID;

        public BioSmartRfidSdkClient(nint hlib, uint hdevice) : base(hlib, hdevice, string.Empty, 0)
        {
        }

        /// <summary>
        /// Matches the Mini list except that ScanBiometric is missing and so reports false.
        /// </summary>
        public override bool HasFeature(Features feature) => feature switch
        {
            Features.Connect => true,
            Features.Init => true,
            Features.Firmware => true,
            Features.SetTime => true,
            Features.Logs => true,
            Features.GetSysParams => true,
            Features.SetSysParams => true,
            Features.Reset => true,
            Features.IOConfig => true,
            Features.LogCache => true,
            Features.Schedule => true,
            Features.User => true,
            Features.BlockUser => true,
            Features.UpdateFirmware => true,
            Features.Relay => true,
            Features.ScanCard => true,
            Features.FreePassMode => true,
            _ => false
        };

        /// <summary>
        /// No SDK call is made: the outputs become an empty list and a default relay state, and
        /// true is returned, so each poll succeeds with nothing in it.
        /// </summary>
        public override bool ReadEventsAndStates(
            ref List<DeviceSDK.DSDK_LOG_RECORD>? logs,
            ref DeviceSDK.DSDK_RELAY_STATE? states)
        {
            logs = [];
            states = new();

            return true;
        }

        public override BaseBioSmartDescription GetDescription()
        {
            throw new NotImplementedException("GetDescription not implemented");
        }

    }
}
