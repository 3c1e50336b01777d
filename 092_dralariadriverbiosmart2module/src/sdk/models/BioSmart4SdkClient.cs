/*
 * Client for the BioSmart 4 controller: it reports its DSDK type, hands out a
 * BioSmart4Description, answers feature queries from a fixed list and reads events through the log
 * cache alone.
 */
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.sdk.models
{
    public class BioSmart4SdkClient(nint hlib, uint hdevice, string address, ushort port) : BaseBioSmartSdkClient(hlib, hdevice, address, port)
    {
        public override DeviceSDK.DSDKTypes Type => DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_4;

        public override BaseBioSmartDescription GetDescription()
        {
            return new BioSmart4Description();
        }

        /// <summary>
        /// Any feature not listed, such as SearchChildren or IdentifyCard, falls to the default arm
        /// and reports false.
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
            Features.GetNetworkConfig => true,
            Features.SetNetworkConfig => true,
            Features.Relay => true,
            Features.ScanCard => true,
            Features.ScanBiometric => true,
            Features.SetIdentMode => true,
            Features.FreePassMode => true,
            _ => false
        };


        public override bool ReadEventsAndStates(
            ref List<DeviceSDK.DSDK_LOG_RECORD>? logs,
            ref DeviceSDK.DSDK_RELAY_STATE? states)
        {
            bool result = false;

            List<DeviceSDK.DSDK_LOG_RECORD> logsTemp = [];
            DeviceSDK.DSDK_RELAY_STATE statesTemp = new();

            // Only the log cache is read here, with no GetLogs call, so the result equals that one
            // call's return value, since it starts from false.
            result |= GetLogCache(ref logsTemp, ref statesTemp);

            // Both outputs are overwritten with the local values even when GetLogCache returned
            // false, so callers get a list and a state object rather than null.
            logs = logsTemp;
            states = statesTemp;

            return result;
        }
    }
}
