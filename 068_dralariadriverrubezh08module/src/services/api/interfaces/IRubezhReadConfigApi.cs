using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

/// <summary>
/// API for receiving configurations of the Rubezh system.
/// </summary>
public interface IRubezhReadConfigApi
{
    #region Bcp

    /// <summary>
    /// Gets bcp access data configuration.
    /// </summary>
    ValueTask<ApiResult<RubezhBcpAccessData>> GetBcpAccessData(CancellationToken token);


    /// <summary>
    /// Gets bcp printer data configuration.
    /// </summary>
    ValueTask<ApiResult<RubezhBcpPrinterData>> GetBcpPrinterData(CancellationToken token);

    /// <summary>
    /// Gets bcp pc data configuration.
    /// </summary>
    ValueTask<ApiResult<RubezhBcpPcData>> GetBcpPcData(CancellationToken token);


    /// <summary>
    /// Gets bcp r net data configuration.
    /// </summary>
    ValueTask<ApiResult<RubezhBcpRNetData>> GetBcpRNetData(CancellationToken token);


    /// <summary>
    /// Gets bcp user id record data configuration.
    /// </summary>
    ValueTask<ApiResult<RubezhBcpUserIdRecordData>> GetBcpUserData(CancellationToken token);


    /// <summary>
    /// Gets bcp common data configuration.
    /// </summary>
    ValueTask<ApiResult<RubezhBcpCommonData>> GetBcpCommonData(CancellationToken token);

    /// <summary>
    /// Gets bcp forcing pin code data configuration.
    /// </summary>
    ValueTask<ApiResult<RubezhBcpForcingPinCodeData>> GetBcpForcingPinCodeData(CancellationToken token);

    /// <summary>
    /// Gets bcp extra settings configuration.
    /// </summary>
    ValueTask<ApiResult<RubezhBcpExtraData>> GetBcpExtraData(CancellationToken token);


    /// <summary>
    /// Gets bcp network data configuration.
    /// </summary>
    ValueTask<ApiResult<RubezhBcpNetworkData>> GetBcpNetworkData(CancellationToken token);


    /// <summary>
    /// Gets bcp ethernet data configuration.
    /// </summary>
    ValueTask<ApiResult<RubezhBcpEthernetData>> GetBcpEthernetData(CancellationToken token);

    #endregion // Bcp

    #region RuSupervisor

    /// <summary>
    /// Gets scripts configuration.
    /// </summary>
    IAsyncEnumerable<ApiResult<RubezhScript>> GetScriptConfigs(CancellationToken token);


    /// <summary>
    /// Gets instructions configuration.
    /// </summary>
    /// <param name="scriptNumber">The instructions belong to.</param>
    IAsyncEnumerable<ApiResult<RubezhInstruction>> GetInstructionConfigs(ushort scriptNumber, CancellationToken token);

    #endregion


    #region SU

    /// <summary>
    /// Gets words configuration.
    /// </summary>
    IAsyncEnumerable<ApiResult<RubezhWord>> GetWordConfigs(CancellationToken token);


    /// <summary>
    /// Gets groups configuration.
    /// </summary>
    IAsyncEnumerable<ApiResult<RubezhGroup>> GetGroupConfigs(CancellationToken token);


    /// <summary>
    /// Gets zones configuration.
    /// </summary>
    IAsyncEnumerable<ApiResult<RubezhZone>> GetZoneConfigs(CancellationToken token);


    /// <summary>
    /// Gets discrete devices configuration.
    /// </summary>
    IAsyncEnumerable<ApiResult<RubezhTco>> GetTcoConfigs(CancellationToken token);


    /// <summary>
    /// Gets analog devices configuration.
    /// </summary>
    IAsyncEnumerable<ApiResult<RubezhSu>> GetSuConfigs(CancellationToken token);


    /// <summary>
    /// Gets discrete train devices configuration.
    /// </summary>
    IAsyncEnumerable<ApiResult<Config>> GetTrainConfigs(CancellationToken token);


    /// <summary>
    /// Gets analog train devices configuration.
    /// </summary>
    IAsyncEnumerable<ApiResult<Config>> GetTrainAnalogConfigs(CancellationToken token);

    #endregion
}
