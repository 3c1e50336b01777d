using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.sdk.models
{
    /// <summary>
    /// UniPass2 controller client; User, Relay and network configuration are not in its feature
    /// set.
    /// </summary>
    public class BioSmartUnipass2SdkClient(nint hlib, uint hdevice, string address, ushort port) : BaseBioSmartSdkClient(hlib, hdevice, address, port)
    {
        public override DeviceSDK.DSDKTypes Type => DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_UniPass2;

        public override bool HasFeature(Features feature) => feature switch
        {
            Features.Connect => true,
            Features.Init => true,
            Features.Firmware => true,
            Features.SetTime => true,
            Features.Logs => true,
            Features.Reset => true,
            Features.LogCache => true,
            Features.Schedule => true,
            Features.UpdateFirmware => true,
            _ => false,
        };

        public override BaseBioSmartDescription GetDescription()
        {
            return new BioSmartUnipass2Description();
        }
    }
}
