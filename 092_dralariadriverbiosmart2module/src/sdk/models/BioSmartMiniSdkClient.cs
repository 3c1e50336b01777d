/*
 * Client for the BioSmart Mini device, constructed from a library handle and device handle only,
 * with an empty address and port 0. It answers feature queries from a fixed list; event reading is
 * left to the base class.
 */
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.sdk.models
{
    public class BioSmartMiniSdkClient : BaseBioSmartSdkClient
    {
        public override DeviceSDK.DSDKTypes Type => DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_Mini;

        /// <summary>
        /// Empty address and port 0 go to the base because the factory creates this client from a
        /// DeviceManager handle, with no endpoint.
        /// </summary>
        public BioSmartMiniSdkClient(nint hlib, uint hdevice) : base(hlib, hdevice, string.Empty, 0)
        {
        }

        /// <summary>
        /// The same list as the RFID client plus ScanBiometric; network config, SetIdentMode and
        /// SearchChildren are absent and report false.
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
            Features.ScanBiometric => true,
            Features.FreePassMode => true,
            _ => false,
        };

        public override BaseBioSmartDescription GetDescription()
        {
            throw new NotImplementedException("GetDescription not implemented");
        }
    }
}
