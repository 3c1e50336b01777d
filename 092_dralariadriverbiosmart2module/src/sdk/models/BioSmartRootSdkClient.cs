/*
 * A client with no device behind it: built with default handle values, an empty address and port
 * 0. Connect and GetSystemParameters succeed at once without any SDK call, giving serial 0 and an
 * empty parameter list.
 */
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using System;
using System.Collections.Generic;

namespace dralaria.driver.biosmart2.module.sdk.models
{
    internal class BioSmartRootSdkClient : BaseBioSmartSdkClient
    {
        public BioSmartRootSdkClient() : base(default, default, string.Empty, 0)
        {
        }
        public override DeviceSDK.DSDKTypes Type => DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_Root;

        public override bool HasFeature(Features feature)
        {
            throw new NotImplementedException();
        }

        public override bool Connect(ushort timeout)
        {
            // Serial is set to 0 and success reported without touching any library handle.
            Serial = 0;
            return true;
        }

        public override bool GetSystemParameters(ref List<DeviceSDK.DSDK_SYS_PARAMETER>? parameters)
        {
            // An empty list, never null, is handed back with success.
            parameters = new ();
            return true;
        }

        public override bool ReadEventsAndStates(ref List<DeviceSDK.DSDK_LOG_RECORD>? logs, ref DeviceSDK.DSDK_RELAY_STATE? states)
        {
            throw new NotImplementedException();
        }

        public override BaseBioSmartDescription GetDescription()
        {
            throw new NotImplementedException();
        }
    }
}
