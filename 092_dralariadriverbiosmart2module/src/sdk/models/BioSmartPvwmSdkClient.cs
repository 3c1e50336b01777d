/*
 * Client for the PVWM device, built without address or port. Its feature list is short: Logs,
 * GetSysParams, Relay, ScanCard, ScanBiometric and IdentifyCard.
 */
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.sdk.models
{
    public class BioSmartPvwmSdkClient : BaseBioSmartSdkClient
    {
        public override DeviceSDK.DSDKTypes Type => DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_PVWM;

        public BioSmartPvwmSdkClient(nint hlib, uint hdevice) : base(hlib, hdevice, string.Empty, 0)
        {
        }

        /// <summary>
        /// Connect and Init are not listed, so both report false for this device.
        /// </summary>
        public override bool HasFeature(Features feature) => feature switch
        {

            Features.Logs => true,
            Features.GetSysParams => true,

            Features.Relay => true,
            Features.ScanCard => true,
            Features.ScanBiometric => true,
            Features.IdentifyCard => true,
            _ => false,
        };

        public override BaseBioSmartDescription GetDescription()
        {
            throw new NotImplementedException("GetDescription not implemented");
        }
    }
}
