using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.sdk.models
{
    /// <summary>
    /// UniPass2 controller client; its feature set and event reading stand in BioSmartUnipass2SdkClient.FeaturesAndEvents.cs.
    /// </summary>
    public partial class BioSmartUnipass2SdkClient(nint hlib, uint hdevice, string address, ushort port) : BaseBioSmartSdkClient(hlib, hdevice, address, port)
    {
        public override DeviceSDK.DSDKTypes Type => DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_UniPass2;

        public override BaseBioSmartDescription GetDescription()
        {
            return new BioSmartUnipass2Description();
        }
    }
}
