/*
 * Writes configuration to the device. Each BCP settings section has its own setup call that takes
 * its own typed data record. TCO and SU configs have create, change and delete calls. Each call
 * returns an ApiResult without a payload, so success or failure is all the caller learns.
 */
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

public interface IRubezhChangeConfigApi
{
    ValueTask<ApiResult> SetupBcpAccessSettings(RubezhBcpAccessData data, CancellationToken token);
    ValueTask<ApiResult> SetupBcpPrinterSettings(RubezhBcpPrinterData data, CancellationToken token);
    ValueTask<ApiResult> SetupBcpPcSettings(RubezhBcpPcData data, CancellationToken token);
    ValueTask<ApiResult> SetupBcpRNetSettings(RubezhBcpRNetData data, CancellationToken token);
    ValueTask<ApiResult> SetupBcpUserSettings(RubezhBcpUserIdRecordData data, CancellationToken token);
    ValueTask<ApiResult> SetupBcpCommonSettings(RubezhBcpCommonData data, CancellationToken token);
    ValueTask<ApiResult> SetupBcpForcingPinCodeSettings(RubezhBcpForcingPinCodeData data, CancellationToken token);
    ValueTask<ApiResult> SetupBcpExtraSettings(RubezhBcpExtraData data, CancellationToken token);
    ValueTask<ApiResult> SetupBcpNetworkSettings(RubezhBcpNetworkData data, CancellationToken token);
    ValueTask<ApiResult> SetupBcpEthernetSettings(RubezhBcpEthernetData data, CancellationToken token);
    /// <summary>
    /// Create and change both take a full RubezhTco, while delete needs only its TcoId.
    /// </summary>
    ValueTask<ApiResult> CreateTcoConfig(RubezhTco data, CancellationToken token);
    ValueTask<ApiResult> ChangeTcoConfig(RubezhTco data, CancellationToken token);
    ValueTask<ApiResult> DeleteTcoConfig(TcoId tcoId, CancellationToken token);
    ValueTask<ApiResult> CreateSuConfig(RubezhSu data, CancellationToken token);
    ValueTask<ApiResult> ChangeSuConfig(RubezhSu data, CancellationToken token);
    /// <summary>
    /// SU configs are deleted by HardwareId rather than by an SU-specific id.
    /// </summary>
    ValueTask<ApiResult> DeleteSuConfig(HardwareId hardwareId, CancellationToken token);
}
