using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.interfaces;

namespace dralaria.driver.hikvision.acs.module.api.interfaces;

/// <summary>
/// Hikvision API
/// </summary>
internal interface IHikvisionApi : IDisposable
{
    /// <summary>
    /// device abilities
    /// </summary>
    DeviceAbilityData DeviceAbilities { get; }

    /// <summary>
    /// device serial number
    /// </summary>
    string SerialNumber { get; }

    /// <summary>
    /// connects to device
    /// </summary>
    Task<ApiResult> Init(ConnectionSettings settings, CancellationToken token);

    /// <summary>
    /// get api for device events
    /// </summary>
    IEventApi GetEventApi(ICardConverter converter);

    /// <summary>
    /// get api for device commands
    /// </summary>
    ICommandApi GetCommandApi();

    /// <summary>
    /// get api for device configurations
    /// </summary>
    IConfigurationApi GetConfigurationsApi();

    /// <summary>
    /// get api for device persons
    /// </summary>
    IPersonApi GetPersonApi();

    /// <summary>
    /// get api for device cards
    /// </summary>
    ICardApi GetCardApi(ICardConverter converter);

    /// <summary>
    /// get api for device timezones
    /// </summary>
    ITimezoneApi GetTimezoneApi();

    /// <summary>
    /// get api for device fingerprints
    /// </summary>
    IFingerPrintApi GetFingerPrintApi();

    /// <summary>
    /// get api for device faces
    /// </summary>
    IFaceApi GetFaceApi();
}
