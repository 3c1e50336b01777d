using dralaria.driver.protege.module.consts;

namespace dralaria.driver.protege.module.api
{
    /// <summary>
    /// Values are explicit device-type codes, not sequential, so entries must keep their numbers;
    /// declaration order carries no meaning.
    /// </summary>
    public enum DeviceTypeTable
    {
        /// Узел
        PROTEGE_SITE = 103,
        /// Контроллер
        PROTEGE_CONTROLLER = 105,
        /// Дверь
        PROTEGE_DOOR = 102,
        /// Область
        PROTEGE_AREA = 110,
        /// Шлейф
        PROTEGE_INPUT = 108,
        /// Релейный выход
        PROTEGE_OUTPUT = 113,

        /// <summary>
        /// Same code set as the other entries; GetConfiguration takes one of these to pick which
        /// level of the tree to fetch.
        /// </summary>
        PROTEGE_TROUBLE_INPUT = 117
    }
    
    /// <summary>
    /// Disposable, so a caller owns the instance and releases it after Logout.
    /// </summary>
    public interface IProtegeClient : IDisposable
    {
        /// <summary>
        /// Выполнить команду управления устройством Protege GX
        /// </summary>
        /// <param name="siteId">Id узла</param>
        /// <param name="controllerId">Id контроллера</param>
        /// <param name="controlType">Тип управляемого устройства</param>
        /// <param name="deviceId">Id устройства</param>
        /// <param name="controlOperation">Выполняемая операция</param>
        /// <param name="token">Cancellation token</param>
        /// <param name="settings">Дополнительные параметры</param>
        ValueTask<bool> ControlDevice(long siteId,long controllerId, long controlType,long deviceId,
          int controlOperation, CancellationToken token, params long[]  settings);
        
        /// <summary>
        /// Получить состояние устройству Protege GX
        /// </summary>
        /// <param name="siteId">Id узла</param>
        /// <param name="controllerId">Id контроллера</param>
        /// <param name="controlType">Тип управляемого устройства</param>
        /// <param name="deviceId">Id устройства</param>
        ValueTask<DeviceStatus> GetState(long siteId, long controllerId, long controlType, long deviceId, CancellationToken token);

        /// <summary>
        /// Получить историю событий
        /// </summary>
        /// <param name="startId">ID начального события</param>
        ValueTask<ArrayOfEventReportData> GetEvents(int siteID, long startId, CancellationToken token);

        /// <summary>
        /// Получить дерево устройств, подключенных к контроллеру
        /// </summary>
        ValueTask<List<DeviceUnit>> GetConfiguration(DeviceTypeTable deviceType, long parentId, CancellationToken token);

        /// <summary>
        /// Подключение к серверу
        /// </summary>
        bool Login(string url, string login, string pass);

        /// <summary>
        /// Отключиться от сервера
        /// </summary>
        bool Logout();
        /// <summary>
        /// Only member here with no cancellation token; it returns a task, while device calls
        /// return ValueTask.
        /// </summary>
        Task<bool> PingAsync();
    }
}
