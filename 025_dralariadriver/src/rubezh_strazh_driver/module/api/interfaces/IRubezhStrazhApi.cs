using dralaria.driver.rubezh_strazh_driver.module.api.interfaces;
using dralaria.driver.rubezh_strazh_driver.module.models;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_strazh_driver.module.api.interfaces;

/// <summary>
/// The driver-facing API over one controller connection. It must be connected before the data
/// calls, and disposing it ends its use.
/// </summary>
public interface IRubezhStrazhApi : IDisposable
{
    bool IsConnected { get; }
    Task Connect(string host, string login, string password, CancellationToken token);
    void Disconnect();
    /// <summary>
    /// Meant to be called from time to time while connected so the session does not lapse.
    /// </summary>
    Task CheckAndExtendedSessionAsync(CancellationToken token);

    #region GET
    /// <summary>
    /// Filled by LoadUserDefinedNotificationAsync, so it should be loaded before it is read.
    /// </summary>
    IDictionary<string, UserDefinedNotification> UserDefinedNotifications { get; }

    Task LoadUserDefinedNotificationAsync(CancellationToken token);

    Task<IEnumerable<RubezhDevice>> GetDeviceAsync(CancellationToken token);

    Task<IEnumerable<RubezhAccessPoint>> GetAccessPointAsync(CancellationToken token);

    /// <summary>
    /// Page and pageSize are passed on to the controller's paged listing; a short or empty page
    /// marks the end.
    /// </summary>
    Task<IReadOnlyList<Staff>> GetStaffPageAsync(int page, int pageSize, CancellationToken token);

    Task<IReadOnlyList<RubezhCard>> GetCardsPageAsync(int page, int pageSize, CancellationToken token);
    #endregion

    /// <summary>
    /// Bounds are Unix millisecond timestamps, as used by ToTimestamp and ToDateTime.
    /// </summary>
    IAsyncEnumerable<AccessEvent> GetMissedAccessEventsAsync(long tsFrom, long tsTo, CancellationToken token);

    IAsyncEnumerable<NotificationEvent> GetMissedNotificationEventsAsync(long tsFrom, long tsTo, CancellationToken token);

    #region Biometry
    Task<BiometryStatusResponse> GetBiometryStatusAsync(CancellationToken token);

    /// <summary>
    /// Associate card with the staff member
    /// </summary>
    Task<RubezhApiResult> SetStaffBiometryCard(string staffUuid, string cardCode, CancellationToken token);
    #endregion

    /// <summary>
    /// Live stream of access and notification events; it runs until the token is cancelled.
    /// </summary>
    IAsyncEnumerable<IRubezhEvent> StreamEventsAsync(CancellationToken token);

    #region Post
    Task<GeneralResponse> AccessPointSetStateAsync(string uuid, string state, CancellationToken token);

    Task<GeneralResponse> ConfirmAccessAsync(string requestUuid, bool isAllowed, CancellationToken token);

    Task SyncTimeAsync(CancellationToken token);

    /// <summary>
    /// Privilege is sent as a plain integer and side as a raw string, so both must be values the
    /// controller accepts.
    /// </summary>
    Task RequestAccessAsync(
        string accessPointUuid,
        string userUuid,
        string side,
        string CardCode,
        int privilege,
        CancellationToken token);

    /// <summary>
    /// Очищает кэш сотрудников.
    /// Помните, Driver хранит ссылки на Uid сотрудников и карт в своем локальном хранилище.
    /// Если сотрудники будут очищены, Driver перестанет корректно работать.
    /// До вызова ClearStaff убедитесь, что driver остановлен.
    /// </summary>
    Task<RubezhApiResult> ClearStaff(int page, int page_size, CancellationToken token);

    /// <summary>
    /// Очищает кэш карт в модуле.
    /// Помните, Driver хранит ссылки на Uid сотрудников и карт в своем локальном хранилище.
    /// Если карты будут очищены, Driver перестанет корректно работать.
    /// До вызова ClearCards убедитесь, что driver остановлен.
    /// </summary>
    Task<RubezhApiResult> ClearCards(int page, int page_size, CancellationToken token);

    /// <summary>
    /// Clears the access profiles on the controller; staff and cards that point to them may need to
    /// be cleared or reloaded too.
    /// </summary>
    Task<RubezhApiResult> ClearAccessProfiles(CancellationToken token);

    Task<RubezhApiResult> ClearSchedules(CancellationToken token);

    /// <summary>
    /// Массовая загрузка из IXRAREN в модуль (по-одному)
    /// </summary>
    Task<RubezhApiResult> AddTimeZones(IEnumerable<boilerplate.data.model.Timezone> items, CancellationToken token);

    /// <summary>
    /// Массовая загрузка из IXRAREN в модуль (по-одному)
    /// </summary>
    Task<RubezhApiResult> AddAccessLevels(
        IEnumerable<boilerplate.data.model.Level> items,
        IReadOnlyDictionary<string, string> ixrarenToRubezhAccessPoints,
        CancellationToken token);

    /// <summary>
    /// Загрузка сотрудников (персон) из IXRAREN в модуль
    /// </summary>
    Task<RubezhApiResult> AddPerson(
        IEnumerable<boilerplate.data.model.Person> items,
        int defaultPrivilege,
        CancellationToken token);

    Task<RubezhApiResult> AddCard(RubezhCard card, CancellationToken token);
    #endregion

    /// <summary>
    /// Predifined access profiles and schedules
    /// </summary>
    Task<RubezhApiResult> AddPredifined<T>(T entity, CancellationToken token);


    #region Biometry
    Task<RubezhApiResult> AddStaffBiometry(StaffBiometryRequest request, CancellationToken token);

    Task<RubezhApiResult> AddPersonBiometry(boilerplate.data.model.Person person, CancellationToken token);
    #endregion

    #region Deletion
    /// <summary>
    /// Удаляет режим доступа
    /// </summary>
    Task<RubezhApiResult> DeleteSchedule(string uid, CancellationToken token);

    /// <summary>
    /// Удаляет профиль доступа
    /// </summary>
    Task<RubezhApiResult> DeleteAccessProfile(string uid, CancellationToken token);

    /// <summary>
    /// Удаляет сотрудника
    /// </summary>
    Task<RubezhApiResult> DeleteStaff(string uid, CancellationToken token);

    /// <summary>
    /// Удаление карты
    /// </summary>
    Task<RubezhApiResult> DeleteCard(string uid, CancellationToken token);

    /// <summary>
    /// Удаление карты, связанной с сотрудником
    /// </summary>
    public Task<RubezhApiResult> DeleteStaffBiometryCard(string staffUuid, CancellationToken token);

    /// <summary>
    /// Удаляет образцы сотрудника со всеми событиями и связанную с ним карту
    /// </summary>
    public Task<RubezhApiResult> DeleteStaffBiometry(string staffUuid, CancellationToken token);

    /// <summary>
    /// Удаляет выбранную модель образцов сотрудника
    /// </summary>
    public Task<RubezhApiResult> DeleteStaffBiometryByModel(string staffUuid, string biometryModel, CancellationToken token);

    #endregion

    #region Updating
    /// <summary>
    /// The target of each update is the entity's Uuid, so it must be set to an existing record.
    /// </summary>
    Task<RubezhApiResult> UpdateSchedule(Schedule schedule, CancellationToken token);

    /// <summary>
    /// Можно обновлять только зоны и расписание.
    /// </summary>
    Task<RubezhApiResult> UpdateAccessProfile(AccessProfile profile, CancellationToken token);

    Task<RubezhApiResult> UpdateStaff(Staff staff, CancellationToken token);

    Task<RubezhApiResult> UpdateCard(RubezhCard card, CancellationToken token);

    Task<RubezhApiResult> BanStaff(string staffUuid, CancellationToken token);

    Task<RubezhApiResult> UnbanStaff(string staffUuid, CancellationToken token);
    #endregion
}
