/*
 * Client for the ProxE controller: it reports its DSDK type, hands out a BioSmartProxeDescription,
 * answers feature queries from a fixed list and gathers events from both the log cache and the log
 * store.
 */
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.sdk.models
{
    public class BioSmartProxeSdkClient(nint hlib, uint hdevice, string address, ushort port) : BaseBioSmartSdkClient(hlib, hdevice, address, port)
    {
        public override DeviceSDK.DSDKTypes Type => DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_ProxE;

        /// <summary>
        /// SearchChildren and the network config features are listed, while User, Relay and the
        /// scan features are not and report false.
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
            Features.UpdateFirmware => true,
            Features.GetNetworkConfig => true,
            Features.SetNetworkConfig => true,
            Features.SetIdentMode => true,
            Features.SearchChildren => true,
            _ => false,
        };

        public override bool ReadEventsAndStates(
            ref List<DeviceSDK.DSDK_LOG_RECORD>? logs,
            ref DeviceSDK.DSDK_RELAY_STATE? states)
        {
            bool result = false;

            List<DeviceSDK.DSDK_LOG_RECORD> logsTemp = [];
            DeviceSDK.DSDK_RELAY_STATE statesTemp = new();


            // Both calls always run, because |= does not short-circuit; the result is true if
            // either succeeded, e.g. false then true gives true.
            result |= GetLogCache(ref logsTemp, ref statesTemp);
            // GetLogs receives the same list GetLogCache worked on, so the returned list holds
            // whatever both calls left in it.
            result |= GetLogs(ref logsTemp);

            logs = logsTemp;
            states = statesTemp;

            return result;
        }

        public override BaseBioSmartDescription GetDescription()
        {
            return new BioSmartProxeDescription();
        }

    }
}
