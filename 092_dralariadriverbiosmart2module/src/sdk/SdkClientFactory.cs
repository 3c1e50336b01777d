/*
 * Builds the SDK client object for a device by switching on its DSDK type. One method serves
 * network controllers and takes address and port, the other serves child devices and gets its
 * handle and type from a DeviceManager. Both set the caller's thread id on the new client before
 * returning it, and an unrecognised type raises NotImplementedException instead of returning null.
 */
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.sdk
{
    internal static class SdkClientFactory
    {
        internal static BaseBioSmartSdkClient CreateControllerClient(DeviceSDK.DSDKTypes dsdkType,
            nint hlib, uint hdevice, string address, ushort port, int ownerThreadId)
        {
            // Only the three controller types have an arm here. Any other value, including the
            // child types handled by CreateChildClient, ends in the throw.
            BaseBioSmartSdkClient client = dsdkType switch
            {
                DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_4 => new BioSmart4SdkClient(hlib, hdevice, address, port),
                DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_ProxE => new BioSmartProxeSdkClient(hlib, hdevice, address, port),
                DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_UniPass2 => new BioSmartUnipass2SdkClient(hlib, hdevice, address, port),
                _ => throw new NotImplementedException($"Not implemented controller sdk client for type = {dsdkType}")
            };
            // The constructors take only handle and endpoint, so the owning thread id is assigned
            // here for whichever subtype the switch produced.
            client.OwnerThreadId = ownerThreadId;

            return client;
        }

        internal static BaseBioSmartSdkClient CreateChildClient(DeviceManager deviceManager, uint hdevice, int ownerThreadId)
        {
            var hlib = deviceManager.HLib;
            // The caller passes only hdevice; the type used to pick the subtype is asked of the
            // manager for that same handle.
            var dsdkType = deviceManager.GetDeviceType(hdevice);

            // Child clients are built without address or port; their constructors pass an empty
            // address and port 0 to the base.
            BaseBioSmartSdkClient client = dsdkType switch
            {
                DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_RFID => new BioSmartRfidSdkClient(hlib, hdevice),
                DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_Mini => new BioSmartMiniSdkClient(hlib, hdevice),
                DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_PVWM => new BioSmartPvwmSdkClient(hlib, hdevice),
                _ => throw new NotImplementedException($"Not implemented child sdk client for type = {dsdkType}")
            };
            client.OwnerThreadId = ownerThreadId;

            return client;
        }
    }
}
