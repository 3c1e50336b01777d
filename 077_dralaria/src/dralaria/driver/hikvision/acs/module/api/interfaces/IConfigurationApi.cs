/*
 * Declares the calls that read a controller's configuration and info, and that write settings for
 * doors, readers, inputs and outputs, each unit addressed by its number.
 */
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.primitives.poco.interfaces;
using HikSDKWrapper.isapi.models;

namespace dralaria.driver.hikvision.acs.module.api.interfaces;

/// <summary> configurations </summary>
internal interface IConfigurationApi
{
    /// <summary>
    /// Returns a sequence of results rather than a single one, so the caller must enumerate it and
    /// check each item.
    /// </summary>
    IEnumerable<ApiResult<ApiUnit>> DownloadConfiguration(CancellationToken token);

    ApiResult<ControllerInfo> GetControllerInfo(CancellationToken token);

    ApiResult UploadDoorConfiguration(int number, ISettings settings, CancellationToken token);

    ApiResult UploadReaderConfiguration(int number, ISettings settings, IReadOnlyCollection<int> followUpCardReaders, CancellationToken token);
     
    ApiResult UploadInputConfiguration(int number, ISettings settings, CancellationToken token);

    ApiResult UploadOutputConfiguration(int number, ISettings settings, CancellationToken token);

    ApiResult<CardReaderAntiSneakCfg> GetAPBConfig(int readerNumber, CancellationToken token);
}
