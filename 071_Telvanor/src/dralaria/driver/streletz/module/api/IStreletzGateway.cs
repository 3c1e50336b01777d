/*
 * Describes one connection to the Streletz gateway. A caller starts and authenticates it, then
 * queries configuration, users, geodata, schemas, analog values, server times and connection
 * states. It can also push user and group changes or device commands, and read unsolicited changes
 * from BroadcastEvents. Every user and group change, and SaveSystemAsync, takes a caller-supplied
 * commandToken Guid first. Owners can release it through either Dispose or DisposeAsync.
 */
using System.Threading.Channels;

using Telvanor.StreletzIntegral.Api.Types;
using Telvanor.StreletzIntegral.Api.Types.CommadResults;

using dralaria.driver.streletz.module.domain; 

namespace dralaria.driver.streletz.module.api;

/// <summary>
/// Интерфейс для взаимодействия со шлюзом Streletz, поддерживающий различные операции,
/// такие как аутентификация, получение конфигурационных данных, управление пользователями,
/// групп пользователей, записей и т.д.
/// </summary>
/// <remarks>Запросы на исполнение возвращают успешность отправки запроса, не его качество исполнение. 
/// Качество исполнения запроса следует отслеживать через получаемые от драйвера события. Всё прогрессирующие операции прогрессия 
/// (продолжительные во времени работы и ожидание) следует также отслеживать через получаемые от драйвера события.</remarks>
public interface IStreletzGateway : IAsyncDisposable, IDisposable
{
    string ConnectionId { get; }
    /// <summary>
    /// IsConnected and IsReady are separate flags, and this contract does not tie one to the other.
    /// </summary>
    bool IsConnected { get; }
    bool IsReady { get; }

    // Приёмная сторона событий, для вещания информации об изменении состояния или запроса другой информации из арбитра/шлюза
    // События выполнения запроса не поступают в данном канале. Слушать канал если драйвер "живой"
    ChannelReader<BroadcastEnvelope> BroadcastEvents { get; }

    /// <summary>
    /// Start-up and authentication are one awaited Task here, while EnsureAuthenticatedAsync is a
    /// separate member for checking authentication again.
    /// </summary>
    Task StartAndAuthenticate(CancellationToken token);

    Task EnsureAuthenticatedAsync(CancellationToken token);

    #region [Системные]

    /// <summary>
    /// The configuration comes back as raw XML text, which the caller must parse.
    /// </summary>
    ValueTask<string> GetConfigurationXmlAsync(CancellationToken token);

    ValueTask<IReadOnlyList<ExportedKeyInfo>> GetConfigurationTypesAsync(CancellationToken token);

    ValueTask<IReadOnlyList<UserGroupInfo>> GetSysUserGroupsAsync(CancellationToken token);

    /// <summary>
    /// Users are listed per group Guid, such as one returned by GetSysUserGroupsAsync; segment
    /// groups are found by segment Guid through GetSegmentUserGroupsAsync.
    /// </summary>
    ValueTask<IReadOnlyList<UserInfo>> GetSysUsersAsync(Guid groupGuid, CancellationToken token);

    ValueTask<IReadOnlyList<UserGroupInfo>> GetSegmentUserGroupsAsync(Guid segmentGuid, CancellationToken token);

    ValueTask<IReadOnlyList<UserInfo>> GetSegmentUsersAsync(Guid groupGuid, CancellationToken token);

    /// <summary>
    /// AddUserAsync needs the target group and the full UserInfo, while DeleteUserAsync and
    /// MoveUserAsync identify objects by Guid alone.
    /// </summary>
    ValueTask<ApiBaseCommandResult> AddUserAsync(Guid commandToken, Guid userGroupGuid, UserInfo userInfo, CancellationToken token);

    ValueTask<ApiBaseCommandResult> DeleteUserAsync(Guid commandToken, Guid userGuid, CancellationToken token);

    ValueTask<ApiBaseCommandResult> UpdateUserAsync(Guid commandToken, Guid userGuid, UserInfo userInfo, CancellationToken token);

    ValueTask<ApiBaseCommandResult> MoveUserAsync(Guid commandToken, Guid userGuid, Guid newUserGroupGuid, CancellationToken token);

    ValueTask<ApiBaseCommandResult> AddUserGroupAsync(Guid commandToken, Guid segmentGuid, UserGroupInfo userGroupInfo, CancellationToken token);

    ValueTask<ApiBaseCommandResult> DeleteUserGroupAsync(Guid commandToken, Guid userGroupGuid, CancellationToken token);

    ValueTask<ApiBaseCommandResult> UpdateUserGroupAsync(Guid commandToken, Guid userGroupGuid, UserGroupInfo userGroupInfo, CancellationToken token);

    /// <summary>
    /// Unlike the user and group calls, saving returns only a bool, with no ApiBaseCommandResult
    /// details.
    /// </summary>
    ValueTask<bool> SaveSystemAsync(Guid commandToken, CancellationToken token);

    #endregion

    #region [Команды]

    /// <summary>
    /// The token comes before the command array because a params parameter must be last; with no
    /// result value, the call reports nothing beyond completion.
    /// </summary>
    ValueTask ExecuteCommandAsync(CancellationToken token, params ExCommandContainer[] commands);

    #endregion

    #region [Состояние]

    #region [Геоданные]

    ValueTask<IReadOnlyList<DeviceInfo>> GetAllGeoDevicesAsync(CancellationToken token);

    /// <summary>
    /// GetGeoDevicesAsync filters on the gnssOn flag, while GetAllGeoDevicesAsync takes no filter.
    /// </summary>
    ValueTask<IReadOnlyList<DeviceInfo>> GetGeoDevicesAsync(bool gnssOn, CancellationToken token);

    /// <summary>
    /// This and the next three queries share LogicalObjectInfo as their item type, each for a
    /// different kind of object.
    /// </summary>
    ValueTask<IReadOnlyList<LogicalObjectInfo>> GetPartitionsInfosAsync(CancellationToken token);

    ValueTask<IReadOnlyList<LogicalObjectInfo>> GetPartitionGroupsInfosAsync(CancellationToken token);

    ValueTask<IReadOnlyList<LogicalObjectInfo>> GetOutputGroupsInfosAsync(CancellationToken token);

    ValueTask<IReadOnlyList<LogicalObjectInfo>> GetFireAutomaticZonesInfosAsync(CancellationToken token);

    ValueTask<IReadOnlyList<AccessAreaInfo>> GetAccessAreasAsync(CancellationToken token);

    ValueTask<IReadOnlyList<Geodata>> GetInitialGeodataInfoItemsAsync(CancellationToken token);

    ValueTask<IReadOnlyList<Geodata>> GetGeoDeviceTrackAsync(GeoDeviceTrackInfo trackInfo, CancellationToken token);

    /// <summary>
    /// Returns one Geodata for a single object Guid, unlike the list-returning initial and track
    /// queries.
    /// </summary>
    ValueTask<Geodata> GetGeoDeviceLastGeodataAsync(Guid objectGuid, CancellationToken token);

    #endregion

    #region [Схемы]

    ValueTask<IReadOnlyList<LightSchemaDtoInfo>> GetAllSchemasAsync(CancellationToken token);

    /// <summary>
    /// Takes the same DevicesFromSchemaRequest as GetDevicesFromSchemaAsync but returns geo links
    /// instead of a device list.
    /// </summary>
    ValueTask<ViewerSchemaGeoLinksInfo> GetGeoLinksFromSchemaAsync(DevicesFromSchemaRequest request, CancellationToken token);

    ValueTask<IReadOnlyList<SchemaDeviceInfo>> GetDevicesFromSchemaAsync(DevicesFromSchemaRequest request, CancellationToken token);

    #endregion

    #region [Сервер времени]

    /// <summary>
    /// Geo, analog and common server times each have their own getter and come back as strings.
    /// </summary>
    ValueTask<string> GetGeoServerTimeAsync(CancellationToken token);

    #endregion

    #region [Аналоги]

    ValueTask<IReadOnlyList<AnalogValuesObject>> GetInitialAnalogValuesAsync(CancellationToken token);

    ValueTask<string> GetAnalogServerTimeAsync(CancellationToken token);

    #endregion

    #region [Состояния системы]

    /// <summary>
    /// System connection state is a single object, while segment states come back as a list of
    /// SegmentConnectionStateInfo.
    /// </summary>
    ValueTask<SystemConnectionStateInfo> GetInitialSystemConnectionStateAsync(CancellationToken token);

    ValueTask<IReadOnlyList<SegmentConnectionStateInfo>> GetInitialSegmentConnectionStateAsync(CancellationToken token);

    #endregion

    #region [Сервер времени]

    ValueTask<string> GetCommonServerTimeAsync(CancellationToken token);

    #endregion

    #endregion
}
