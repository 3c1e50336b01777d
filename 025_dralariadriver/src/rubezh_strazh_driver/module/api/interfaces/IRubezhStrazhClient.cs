/*
 * Defines the transport contract for one module host. It covers session login and extension,
 * controller, device and clock queries, and generic create, read, update and delete calls selected
 * by model type. It also covers biometry operations, banning staff, paged event history and a
 * continuous streamed read. Instances come from IRubezhStrazhClientFactory.CreateClient, which
 * binds each one to a host.
 */
using System.Collections.Generic;
using dralaria.driver.rubezh_strazh_driver.module.models;

namespace dralaria.driver.rubezh_strazh_driver.module.api.interfaces;

public interface IRubezhStrazhClient : IDisposable
{
    /// <summary>
    /// The session's expiry time, exposed alongside LoginAsync and ExtendSessionAsync, which start
    /// and prolong the session.
    /// </summary>
    DateTime Expires { get; }
    Task LoginAsync(Auth auth, CancellationToken token);

    Task ExtendSessionAsync(CancellationToken token);

    Task<ICollection<string>> GetControllersAsync(CancellationToken token);

    /// <summary>
    /// Takes a controller identifier like those GetControllersAsync returns, so listing every
    /// device needs one call for the controllers plus one per controller.
    /// </summary>
    Task<ICollection<RubezhDevice>> GetDevicesByControllerAsync(string controller, CancellationToken token);

    Task<ICollection<RubezhTimezone>> GetDateTimeTimezoneAsync(CancellationToken token);

    Task<RubezhDateTime> GetDateTimeAsync(CancellationToken token);

    Task<GeneralResponse> SetDateTimeAsync(RubezhDateTime dateTime, CancellationToken token);

    Task<GeneralResponse> AccessPointSetStateAsync(string uuid, string state, CancellationToken token);

    Task<ICollection<T>> GetAllAsync<T>(CancellationToken token);

    /// <summary>
    /// The page number and page_size are passed through as given; the contract sets no rule for an
    /// empty or last page.
    /// </summary>
    Task<ICollection<T>> GetAllPagedAsync<T>(int page, int page_size, CancellationToken token);

    Task<GeneralResponse> PostAsync<T>(T entity, CancellationToken token);

    /// <summary>
    /// The IIdentifiable constraint ensures the entity exposes the Uuid that identifies it; T also
    /// selects which kind of resource is written.
    /// </summary>
    Task<GeneralResponse> PutAsync<T>(T entity, CancellationToken token)
        where T : IIdentifiable;

    /// <summary>
    /// The uuid is passed separately, while T, still constrained to IIdentifiable, names the kind
    /// of resource to delete.
    /// </summary>
    Task<GeneralResponse> DeleteAsync<T>(string uuid, CancellationToken token)
        where T : IIdentifiable;

    #region Biometry
    /// <summary>
    /// Load staff biometry + card to module
    /// </summary>
    Task<GeneralResponse> PostStaffBiometryAsync(StaffBiometryRequest request, CancellationToken token);

    Task<GeneralResponse> DeleteStaffBiometryAsync(string staffUuid, CancellationToken token);

    Task<GeneralResponse> DeleteStaffBiometryByModelAsync(string staffUuid, string biometryModel, CancellationToken token);

    Task<BiometryStatusResponse> GetBiometryStatusAsync(CancellationToken token);

    Task<GeneralResponse> PostStaffBiometryCardAsync(string staffUuid, string cardCode, CancellationToken token);

    Task<GeneralResponse> DeleteStaffBiometryCardAsync(string staffUuid, CancellationToken token);
    #endregion

    Task<GeneralResponse> BanStaffAsync(string staffUuid, CancellationToken token);
    Task<GeneralResponse> UnbanStaffAsync(string staffUuid, CancellationToken token);

    /// <summary>
    /// T must implement IRubezhEvent, so each yielded item carries a Timestamp; tsFrom and tsTo
    /// bound the range and pageSize sets how many events are fetched per request.
    /// </summary>
    IAsyncEnumerable<T> GetEvents<T>(long tsFrom, long tsTo, int pageSize, CancellationToken token)
        where T : IRubezhEvent;

    /// <summary>
    /// Yields each received message as a string-to-string dictionary until the token is cancelled
    /// or the stream ends.
    /// </summary>
    IAsyncEnumerable<IDictionary<string, string>> ReadSSEAsync(CancellationToken token);
}
