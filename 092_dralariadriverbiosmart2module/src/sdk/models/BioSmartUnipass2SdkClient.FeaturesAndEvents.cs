/*
 * Declares which features this client type supports and reads events by combining the log-cache
 * read with the regular log read.
 */
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using DSDKTypes = dralaria.driver.biosmart2.module.dsdk.DeviceSDK.DSDKTypes;
namespace dralaria.driver.biosmart2.module.sdk.models;

public partial class BioSmartUnipass2SdkClient
{
    /// <summary>
    /// Any feature not listed returns false, including IOConfigDevice and IOConfigLevel, so
    /// hasIODevice and hasIOLevel report false for this client.
    /// </summary>
    public override bool HasFeature(Features feature) => feature switch
    {
        Features.Connect or
        Features.Init or
        Features.Firmware or
        Features.SetTime or
        Features.Logs or
        Features.GetSysParams or
        Features.SetSysParams or
        Features.Reset or
        Features.LogCache or
        Features.User or
        Features.BlockUser or
        Features.UpdateFirmware or
        Features.GetNetworkConfig or
        Features.SetNetworkConfig or
        Features.Diagnostic or
        Features.SetIdentMode or
        Features.SearchChildren or
        Features.FreePassMode or
        Features.BlockPassMode or
        Features.WorkModels 
            => true,
        _ => false,
    };

    public override bool ReadEventsAndStates(ref List<DeviceSDK.DSDK_LOG_RECORD>? logs, ref DeviceSDK.DSDK_RELAY_STATE? states)
    {
        DeviceSDK.DSDK_RELAY_STATE relayState = default;
        // The non-short-circuit | makes GetLogs run even when GetLogCache succeeds. The result is
        // true if either call returned zero, and LastError afterwards holds the GetLogs code.
        bool result = GetLogCache(ref logs, ref relayState) | GetLogs(ref logs);
        // states is assigned on every call, so a caller gets a non-null value even when the cache
        // read failed.
        states = relayState;
        return result;
    }
}
