using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading.Channels;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.utils;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bolid.module.api;

/// <summary>
/// Реализует клиента для взаимодействия с API Болид.
/// </summary>
// ReSharper disable once ClassNeverInstantiated.Global
// ReSharper disable once InconsistentNaming
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
internal class OrionProClient : ClientBase<IOrionPro>, IOrionApi, IOrionPro
{
    private readonly ILogger _logger;
    private string _loginToken;
    private bool _disposed;

    /// <summary>
    /// Конструктор для создания инстанса <see cref="OrionProClient" />
    /// </summary>
    /// <param name="options">Объект с настройками</param>
    /// <param name="endPoint">Конечная точка IPv4</param>
    /// <param name="logger">Экземпляр логгера</param>
    public OrionProClient(BolidOptions options, IPEndPoint endPoint, ILogger logger) : base(createBinding(options),
        createEndpoint(endPoint.Address, endPoint.Port))
    {
        _loginToken = string.Empty;
        _logger = logger;
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    /// <summary>
    /// Проверить соединение с сервером API
    /// </summary>
    /// <param name="token"></param>
    /// <returns>Результат операции. В случае успеха: 0 - соединение успешно</returns>
    public async Task<IApiResult> GetReplServiceAsync(CancellationToken token) =>
        await sendRequest(async () =>
        {
            var response = await GetReplServiceAsync();
            return (response.@return, 0, new TServiceError());
        }, token);

    /// <summary>
    /// Получить пин-код по коду ключа.
    /// </summary>
    /// <param name="tm">Код ключа</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Пин-код</returns>
    public async Task<IApiResult<string>> ConvertTouchMemoryToPinAsync(string tm, CancellationToken token) =>
        await sendRequest(async () =>
        {
            var response = await GetPinFromTouchMemoryAsync(tm);
            _logger.Log(Driver.LogId, response.@return.Success, $"Touch memory {tm} converted to Pin",
                $"Failed to convert Touch Memory {tm} to Pin");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить токен для авторизации.
    /// </summary>
    /// <param name="login">Имя пользователя</param>
    /// <param name="md5Passw">MD5 хеш пароля</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Токен для авторизации</returns>
    public async Task<IApiResult<string>> GetLoginTokenAsync(string login, string md5Passw, CancellationToken token) =>
        await sendRequest(async () =>
        {
            var response = await GetLoginTokenAsync(login, md5Passw);
            _logger.Log(Driver.LogId, response.@return.Success, "Login token received",
                "Failed to get login token");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Продлить срок действия токена.
    /// </summary>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Токен для авторизации</returns>
    public async Task<IApiResult<string>> ExtendTokenExpirationAsync(CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await ExtendTokenExpirationAsync(loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Login token extended",
                "Failed to extend login token");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Отправить команду для указанных элементов.
    /// </summary>
    /// <param name="items">Массив элементов для выполнения действия.</param>
    /// <param name="command">Номер команды (<see cref="ItemCommand" />).</param>
    /// <param name="action">Действие в команде (<see cref="ItemAction" />).</param>
    /// <param name="personId">ID лица, запросившего действие. Для системных запросов: значение = 0.</param>
    /// <param name="token"></param>
    /// <returns>В случае успешного выполнения команды: Массив элементов, отправленных нормально.</returns>
    public async Task<IApiResult<TItem[]>> ControlItemsAsync(TItem[] items, int command, int action, int personId,
        CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await ControlItemsAsync(loginToken, items, command, action, personId, 0);
            _logger.Log(Driver.LogId, response.@return.Success,
                $"Successful control items. Command: {command}. Action: {action}",
                $"Failed to control items. Command: {command}. Action: {action}");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить код Touch Memory по ПИН коду.
    /// </summary>
    /// <param name="pin">ПИН код.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: код Touch Memory.</returns>
    public async Task<IApiResult<string>> ConvertPinToTouchMemoryAsync(string pin, CancellationToken token) =>
        await sendRequest(async () =>
        {
            var response = await ConvertPinToTouchMemoryAsync(pin);
            _logger.Log(Driver.LogId, response.@return.Success, $"Pin {pin} converted to Touch Memory",
                $"Failed to convert Pin {pin} to Touch Memory");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Создать временное окно.
    /// </summary>
    /// <param name="timeWindow">Объект временного окна.</param>
    /// <param name="token"></param>
    /// <returns>В случае успешного выполнения операции: Созданное временное окно.</returns>
    public async Task<IApiResult<TTimeWindow>> CreateTimeWindowAsync(TTimeWindow timeWindow, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await CreateTimeWindowAsync(timeWindow, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Time window created", "Failed to create time window");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Удалить временное окно.
    /// </summary>
    /// <param name="timeWindow">Объект временного окна.</param>
    /// <param name="token"></param>
    /// <returns>В случае успешного выполнения операции: Удаленное временное окно.</returns>
    public async Task<IApiResult<TTimeWindow>> DeleteTimeWindowAsync(TTimeWindow timeWindow, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await DeleteTimeWindowAsync(timeWindow, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Time window deleted", "Failed to delete time window");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить временное окно по ID.
    /// </summary>
    /// <param name="id">ID временного окна.</param>
    /// <param name="token"></param>
    /// <returns>В случае успешного выполнения операции: Временное окно.</returns>
    public async Task<IApiResult<TTimeWindow>> GetTimeWindowByIdAsync(int id, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetTimeWindowByIdAsync(id, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Time window received",
                "Failed to get time window by id");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить массив временных окон.
    /// </summary>
    /// <param name="token"></param>
    /// <returns>В случае успешного выполнения операции: Массив временных окон.</returns>
    public async Task<IApiResult<TTimeWindow[]>> GetTimeWindowsAsync(CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetTimeWindowsAsync(loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Time windows received",
                "Failed to get time windows");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Удалить временной интервал.
    /// </summary>
    /// <param name="timeInterval">Объект временного интервала.</param>
    /// <param name="token"></param>
    /// <returns>В случае успешного удаления.</returns>
    public async Task<IApiResult> DeleteTimeIntervalAsync(TTimeInterval timeInterval, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await DeleteTimeIntervalAsync(timeInterval, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Time interval deleted",
                "Failed to delete time interval");
            return (response.@return.Success, 0, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить список объектов доступа.
    /// </summary>
    /// <param name="token"></param>
    /// <returns>В случае успеха: массив объектов доступа.</returns>
    public async Task<IApiResult<TAccessZone[]>> GetAccessZonesAsync(CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetAccessZonesAsync(loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Access zones received",
                "Failed to get access zones");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить количество точек доступа, отфильтрованных по настройкам.
    /// </summary>
    /// <param name="token"></param>
    /// <returns>В случае успеха: количество точек доступа, отфильтрованных по настройкам.</returns>
    public async Task<IApiResult<int>> GetEntryPointsCountAsync(CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetEntryPointsCountAsync(loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Entry points count received",
                "Failed to get entry points count");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить массив точек доступа, отфильтрованных по настройкам.
    /// </summary>
    /// <param name="offset">Отступ от начала списка.</param>
    /// <param name="count">Количество записей в отрезке списка.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: массив точек доступа, отфильтрованных по настройкам.</returns>
    public async Task<IApiResult<TEntryPoint[]>> GetEntryPointsAsync(int offset, int count, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetEntryPointsAsync(offset, count, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Entry points received", "Failed to get entry points");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить список компьютеров JMobile.
    /// </summary>
    /// <param name="token"></param>
    /// <returns>В случае успеха: массив компьютеров.</returns>
    public async Task<IApiResult<TComputer[]>> GetComputersAsync(CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetComputersAsync(loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Computers received", "Failed to get computers");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);


    /// <summary>
    /// Получить количество объектов контроля, отфильтрованных по настройкам.
    /// </summary>
    /// <param name="isIncludeItems">Если true, то в элементы объекта Section будет добавлен массив Items (по возможности).</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Количество объектов контроля, отфильтрованных по настройкам.</returns>
    public async Task<IApiResult<int>> GetSectionsCountAsync(bool isIncludeItems, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetSectionsCountAsync(isIncludeItems, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Sections count received",
                "Failed to get sections count");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить массив объектов контроля, отфильтрованных по настройкам.
    /// </summary>
    /// <param name="isIncludeItems">Если true, то в элементы объекта Section будет добавлен массив Items (по возможности).</param>
    /// <param name="offset">Отступ от начала списка.</param>
    /// <param name="count">Количество записей в отрезке списка.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Массив объектов контроля, отфильтрованных по настройкам.</returns>
    public async Task<IApiResult<TSection[]>> GetSectionsAsync(bool isIncludeItems, int offset, int count,
        CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetSectionsAsync(isIncludeItems, offset, count, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Sections received", "Failed to get sections");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить количество групп объектов контроля.
    /// </summary>
    /// <param name="isIncludeItems">Пока не требуется</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Количество групп объектов контроля.</returns>
    public async Task<IApiResult<int>> GetSectionsGroupsCountAsync(bool isIncludeItems, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetSectionsGroupsCountAsync(isIncludeItems, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Sections groups count received",
                "Failed to get sections groups count");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить массив групп объектов контроля, отфильтрованных по настройкам.
    /// </summary>
    /// <param name="isIncludeItems">Пока не требуется</param>
    /// <param name="offset">Отступ от начала списка.</param>
    /// <param name="count">Количество записей в отрезке списка.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Массив групп объектов контроля, отфильтрованных по настройкам.</returns>
    public async Task<IApiResult<TSectionsGroup[]>> GetSectionsGroupsAsync(bool isIncludeItems, int offset, int count,
        CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetSectionsGroupsAsync(isIncludeItems, offset, count, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Sections groups received",
                "Failed to get sections groups");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить список СОМ-портов.
    /// </summary>
    /// <param name="token"></param>
    /// <returns>В случае успеха: массив СОМ-портов.</returns>
    public async Task<IApiResult<TComPort[]>> GetComPortsAsync(CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetComPortsAsync(loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "COM ports received", "Failed to get COM ports");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить список устройств.
    /// </summary>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Массив устройств.</returns>
    public async Task<IApiResult<TDevice[]>> GetDevicesAsync(CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetDevicesAsync(loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Devices received", "Failed to get devices");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить селекторы по ID устройства.
    /// </summary>
    /// <param name="deviceId">ID устройства.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Массив селекторов устройства.</returns>
    public async Task<IApiResult<TDeviceItem[]>> GetDeviceItemsAsync(int deviceId, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetDeviceItemsAsync(deviceId, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Device items received", "Failed to get device items");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить состояния реакторов в устройствах по массиву.
    /// </summary>
    /// <param name="items">Массив устройств.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Массив устройств с заполненным полем State.</returns>
    public async Task<IApiResult<TItem[]>> GetItemsStatesAsync(TItem[] items, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetItemsStatesAsync(loginToken, items);
            _logger.Log(Driver.LogId, response.@return.Success, "Items states received", "Failed to get items states");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить количество записей в журнале событий по фильтру.
    /// </summary>
    /// <param name="eventTypes">Массив типов событий.</param>
    /// <param name="persons">Массив лиц.</param>
    /// <param name="entryPoints">Массив точек доступа.</param>
    /// <param name="sections">Массив объектов контроля.</param>
    /// <param name="sectionsGroups">Массив групп объектов контроля.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Количество записей в журнале событий по фильтру</returns>
    public async Task<IApiResult<int>> GetEventsCountAsync(
        TEventType[] eventTypes,
        TPersonData[] persons,
        TEntryPoint[] entryPoints,
        TSection[] sections,
        TSectionsGroup[] sectionsGroups,
        CancellationToken token) =>
        await sendRequest(
            async loginToken =>
            {
                var response = await GetEventsCountAsync(Driver.DefaultDate, DateTime.Now.ToUniversalTime(),
                    eventTypes, persons, entryPoints, sections, sectionsGroups, loginToken);
                _logger.Log(Driver.LogId, response.@return.Success, "Events count received",
                    "Failed to get events count");
                return (response.@return.Success, response.@return.OperationResult,
                    response.@return.ServiceError);
            }, token);

    /// <summary>
    /// Получить массив записей журнала событий.
    /// </summary>
    /// <param name="eventTypes">Массив типов событий.</param>
    /// <param name="offset">Отступ от начала списка</param>
    /// <param name="count">Количество записей в отрезке списка</param>
    /// <param name="persons">Массив лиц.</param>
    /// <param name="entryPoints">Массив точек доступа.</param>
    /// <param name="sections">Массив объектов контроля.</param>
    /// <param name="sectionsGroups">Массив групп объектов контроля.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Массив записей журнала событий, отфильтрованный по настройкам</returns>
    public async Task<IApiResult<TEvent[]>> GetEventsAsync(
        TEventType[] eventTypes,
        int offset, int count,
        TPersonData[] persons,
        TEntryPoint[] entryPoints,
        TSection[] sections,
        TSectionsGroup[] sectionsGroups,
        CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetEventsAsync(Driver.DefaultDate, DateTime.Now.ToUniversalTime(),
                eventTypes, offset, count, persons, entryPoints, sections, sectionsGroups, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Events received", "Failed to get events");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Установить блокировку доступа по лицу.
    /// </summary>
    /// <param name="personData">Объект с информацией о лице.</param>
    /// <param name="blocked">В случае true блокировка доступа будет установлена, в противном случае - снята.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Массив Pin-кодов лица</returns>
    public async Task<IApiResult<string[]>> BlockPersonAsync(TPersonData personData, bool blocked,
        CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await BlockPersonAsync(personData, blocked, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Person's block is set",
                "Failed to set person's block");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Обновить информацию о лице.
    /// </summary>
    /// <param name="personData">Объект с информацией о лице.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Лицо обновлено.</returns>
    public async Task<IApiResult<TPersonData>> UpdatePersonAsync(TPersonData personData, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await UpdatePersonAsync(personData, true, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Person updated", "Failed to update person");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Добавить запись о лице в БД сервера.
    /// </summary>
    /// <param name="personData">Объект с информацией о лице.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Запись добавлена.</returns>
    public async Task<IApiResult<TPersonData>> AddPersonAsync(TPersonData personData, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await AddPersonAsync(personData, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Person added", "Failed to add person");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Удалить лицо по ID или любому из доступных индентификаторов из БД.
    /// </summary>
    /// <param name="personData">Объект с информацией о лице.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Запись удалена.</returns>
    public async Task<IApiResult<string[]>> DeletePersonAsync(TPersonData personData, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await DeletePersonAsync(personData, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Person deleted", "Failed to delete person");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Отменить предыдущий запрос о считывании биометрии со считывателя.
    /// </summary>
    /// <param name="deviceId">ID считывателя.</param>
    /// <param name="printType">Тип сканируемого отпечатка (строковое значение).</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Заявка на считывание отменена.</returns>
    public async Task<IApiResult> CancelBioPrintReadingAsync(int deviceId, string printType, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await CancelBioPrintReadingAsync(deviceId, printType, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Bio print reading canceled",
                "Failed to cancel bio print reading");
            return (response.@return.Success, 0, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить биометрический шаблон со считывателя.
    /// </summary>
    /// <param name="deviceId">ID считывателя.</param>
    /// <param name="printType">Тип сканируемого отпечатка (строковое значение).</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Массив байт с считанным биометрическим шаблоном. Если пустой, то считывание еще не завершилось</returns>
    public async Task<IApiResult<string>> GetBioPrintFromReaderAsync(int deviceId, string printType,
        CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetBioPrintFromReaderAsync(deviceId, printType, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Bio print received", "Failed to get bio print");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить информацию о лице по его ID.
    /// </summary>
    /// <param name="id">ID лица</param>
    /// <param name="withoutPhoto">Не возвращать фото (для ускорения).</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Объект с информацией о лице.</returns>
    public async Task<IApiResult<TPersonData>> GetPersonByIdAsync(int id, bool withoutPhoto, CancellationToken token)
    {
        var result = await sendRequest(async loginToken =>
        {
            var response = await GetPersonByIdAsync(id, withoutPhoto, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Person received by ID",
                "Failed to get person by ID");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);
        if (result.Success)
            result.Result.Photo ??= [];
        return result;
    }

    /// <summary>
    /// Получить информацию о работнике/посетителе по его табельному номеру.
    /// </summary>
    /// <param name="tabNum">Табельный номер работника.</param>
    /// <param name="withoutPhoto">Не возвращать фото (для ускорения).</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Объект с информацией о работнике/посетителе.</returns>
    public async Task<IApiResult<TPersonData>> GetPersonByTabNumberAsync(string tabNum, bool withoutPhoto,
        CancellationToken token)
    {
        var result = await sendRequest(async loginToken =>
        {
            var response = await GetPersonByTabNumberAsync(tabNum, withoutPhoto, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Person received by TabNum",
                "Failed to get person by TabNum");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);
        if (result.Success)
            result.Result.Photo ??= [];
        return result;
    }

    /// <summary>
    /// Получить количество лиц, отфильтрованных по настройкам.
    /// </summary>
    /// <param name="filter">Массив фильтров по имени, должности, отделу, компании.</param>
    /// <param name="isEmployees">Переключатель выборки работников.</param>
    /// <param name="isVisitors">Переключатель выборки посетителей.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Количество лиц, отфильтрованных по настройкам.</returns>
    public async Task<IApiResult<int>> GetPersonsCountAsync(string[] filter, bool isEmployees, bool isVisitors,
        CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetPersonsCountAsync(filter, isEmployees, isVisitors, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Persons count received",
                "Failed to get persons count");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить массив лиц, отфильтрованных по настройкам.
    /// </summary>
    /// <param name="withoutPhoto">Не возвращать фото (для ускорения).</param>
    /// <param name="offset">Отступ от начала списка.</param>
    /// <param name="count">Количество записей в отрезке списка.</param>
    /// <param name="filter">Массив фильтров по имени, должности, отделу, компании.</param>
    /// <param name="isEmployees">Переключатель выборки работников.</param>
    /// <param name="isVisitors">Переключатель выборки посетителей.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Массив лиц, отфильтрованных по настройкам.</returns>
    public async Task<IApiResult<TPersonData[]>> GetPersonsAsync(bool withoutPhoto, int offset, int count,
        string[] filter, bool isEmployees, bool isVisitors, CancellationToken token)
    {
        var result = await sendRequest(async loginToken =>
        {
            var response =
                await GetPersonsAsync(withoutPhoto, offset, count, filter, isEmployees, isVisitors, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Persons received", "Failed to get persons");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);
        if (result.Success)
        {
            foreach (var item in result.Result)
                item.Photo ??= [];
        }

        return result;
    }

    /// <summary>
    /// Создать уровень доступа.
    /// </summary>
    /// <param name="accessLevel">Объект с информацией об уровне доступа. Если в массиве AccessLevelItems указать имена объектов доступа/точек доступа, то ссылка на них будет добавлена либо создана (при отсутствии).</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Созданный уровень доступа.</returns>
    public async Task<IApiResult<TAccessLevel>> CreateAccessLevelAsync(TAccessLevel accessLevel, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await CreateAccessLevelAsync(accessLevel, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Access level created",
                "Failed to create access level");
            return (response.@return.Success, response.@return.OperationResult,
                response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Удалить или отвязать уровень доступа.
    /// </summary>
    /// <param name="accessLevel">Уровень доступа</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Удаленный или изношенный уровень доступа.</returns>
    public async Task<IApiResult<TAccessLevel>> DeleteAccessLevelAsync(TAccessLevel accessLevel, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await DeleteAccessLevelAsync(accessLevel, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Access level deleted",
                "Failed to delete access level");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить уровень доступа по ID.
    /// </summary>
    /// <param name="id">ID уровня доступа.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Уровень доступа.</returns>
    public async Task<IApiResult<TAccessLevel>> GetAccessLevelByIdAsync(int id, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetAccessLevelByIdAsync(id, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Access level received by ID",
                "Failed to get access level by ID");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить количество уровней доступа, отфильтрованных по настройкам.
    /// </summary>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Количество уровней доступа.</returns>
    public async Task<IApiResult<int>> GetAccessLevelsCountAsync(CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetAccessLevelsCountAsync(loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Access levels count received",
                "Failed to get access levels count");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить массив уровней доступа, отфильтрованных по настройкам.
    /// </summary>
    /// <param name="offset">Отступ от начала списка.</param>
    /// <param name="count">Количество записей в отрезке списка.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Массив уровней доступа.</returns>
    public async Task<IApiResult<TAccessLevel[]>> GetAccessLevelsAsync(int offset, int count, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetAccessLevelsAsync(offset, count, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Access levels received",
                "Failed to get access levels");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Добавить код/пароль к лицу.
    /// </summary>
    /// <param name="keyData">Объект с информацией о ключе.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Ключ добавлен.</returns>
    public async Task<IApiResult<TKeyData>> AddKeyAsync(TKeyData keyData, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await AddKeyAsync(keyData, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Key added", "Failed to add key");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Обновить ключ. Ключ идентифицируется через ID ключа, если он превышает 0, в противном случае - через номер ключа/код пароля и тип кода.
    /// </summary>
    /// <param name="keyData">Объект с информацией о ключе</param>
    /// <param name="token"></param>
    /// <returns>В случае, если ключ найден: Ключ обновлен.</returns>
    public async Task<IApiResult<TKeyData>> UpdateKeyDataAsync(TKeyData keyData, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await UpdateKeyDataAsync(keyData, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Key updated", "Failed to update key");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Удалить ключ.
    /// </summary>
    /// <param name="cardNo">Номер ключа/код пароля.</param>
    /// <param name="codeType">Тип кода.</param>
    /// <param name="token"></param>
    /// <returns>В случае, если ключ найден: Ключ удален.</returns>
    public async Task<IApiResult<string>> DeletePassAsync(string cardNo, int codeType, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await DeletePassAsync(cardNo, codeType, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Key deleted", "Failed to delete key");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить количество ключей, отфильтрованных по типу кода и ID лица.
    /// </summary>
    /// <param name="codeType">Тип кода.</param>
    /// <param name="personId">ID лица.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Получить количество ключей, отфильтрованных по типу кода и ID лица.</returns>
    public async Task<IApiResult<int>> GetKeysCountAsync(int codeType, int personId, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetKeysCountAsync(codeType, personId, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Keys count received", "Failed to get keys count");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить ключ.
    /// </summary>
    /// <param name="cardNo">Номер ключа/код пароля.</param>
    /// <param name="codeType">Тип кода.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Ключ.</returns>
    public async Task<IApiResult<TKeyData>> GetKeyDataAsync(string cardNo, int codeType, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetKeyDataAsync(cardNo, codeType, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Key received", "Failed to get key");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить массив ключей, отфильтрованных по типу кода и ID лица.
    /// </summary>
    /// <param name="codeType">Тип кода.</param>
    /// <param name="personId">ID лица.</param>
    /// <param name="offset">Отступ от начала списка.</param>
    /// <param name="count">Количество записей в отрезке списка.</param>
    /// <param name="token"></param>
    /// <returns>В случае успеха: Массив ключей, отфильтрованных по типу кода и ID лица.</returns>
    public async Task<IApiResult<TKeyData[]>> GetKeysAsync(int codeType, int personId, int offset, int count,
        CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetKeysAsync(codeType, personId, offset, count, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Keys received", "Failed to get keys");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Привязать десять предыдущих запрошенных биометрический шаблонов ладоней для лица (основная ладонь считается последняя, остальные дополнительные).
    /// </summary>
    /// <param name="readerItem">Объект с информацией о считывателе.</param>
    /// <param name="token"></param>
    /// <returns>В случае успешного выполнения операции: Привязанный считыватель.</returns>
    public async Task<IApiResult<TReaderItem>> AddReaderItemAsync(TReaderItem readerItem, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await AddReaderItemAsync(readerItem, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Reader item added", "Failed to add reader item");
            return (response.@return.Success, response.@return.OperationResult,
                response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Удалить биометрический шаблон лица.
    /// </summary>
    /// <param name="readerItem">Объект с информацией о считывателе.</param>
    /// <param name="token"></param>
    /// <returns>В случае успешного выполнения операции: Подтверждение удаления.</returns>
    public async Task<IApiResult> DeleteReaderItemAsync(TReaderItem readerItem, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await DeleteReaderItemAsync(readerItem, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Reader item deleted", "Failed to delete reader item");
            return (response.@return.Success, 0, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить количество биометрических шаблонов у пользователя.
    /// </summary>
    /// <param name="readerId">ID считывателя. Если параметр = 0, то возвращается общее количество.</param>
    /// <param name="token"></param>
    /// <returns>В случае успешного выполнения операции: Количество.</returns>
    public async Task<IApiResult<int>> GetReaderItemsCountAsync(int readerId, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetReaderItemsCountAsync(readerId, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Reader items count received",
                "Failed to get reader items count");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Получить массив биометрических шаблонов пользователя.
    /// </summary>
    /// <param name="readerId">ID считывателя. Если параметр = 0, то возвращается общее количество.</param>
    /// <param name="offset">Отступ от начала списка.</param>
    /// <param name="count">Количество записей в отрезке списка.</param>
    /// <param name="token"></param>
    /// <returns>В случае успешного выполнения операции: Массив биометрических шаблонов.</returns>
    public async Task<IApiResult<TReaderItem[]>> GetReaderItemsAsync(int readerId, int offset, int count,
        CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await GetReaderItemsAsync(readerId, offset, count, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Reader items received",
                "Failed to get reader items");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Установить блокировку доступа по пропуску/коду.
    /// </summary>
    /// <param name="cardNo">Номер карты/код пароля</param>
    /// <param name="blocked">Блокировка доступа.</param>
    /// <param name="codeType">Тип кода.</param>
    /// <param name="token"></param>
    /// <returns>В случае успешного выполнения операции: Массив Pin-кодов лица</returns>
    public async Task<IApiResult<string>> BlockPassAsync(string cardNo, bool blocked, int codeType, CancellationToken token) =>
        await sendRequest(async loginToken =>
        {
            var response = await BlockPassAsync(cardNo, blocked, codeType, loginToken);
            _logger.Log(Driver.LogId, response.@return.Success, "Key's block is set",
                "Failed to set key's block");
            return (response.@return.Success, response.@return.OperationResult, response.@return.ServiceError);
        }, token);

    /// <summary>
    /// Таск для автоматического обновления токена
    /// </summary>
    /// <param name="interval">Интервал между обновлениями токена</param>
    /// <param name="connectionSettings">Настройки подключения</param>
    /// <param name="token">Токен для отмены</param>
    /// <returns>Таск, через который можно отменить автоматического обновления токена</returns>
    public async Task<Task> AutoExtendTokenExpiration(TimeSpan interval, ConnectionSettings connectionSettings, CancellationToken token)
    {
        _loginToken = await getLoginToken(connectionSettings, token);
        return Task.Run(async () =>
        {
            while (!token.IsCancellationRequested)
            {
                await Task.Delay(interval, token);
                try
                {
                    var loginToken = string.IsNullOrEmpty(_loginToken)
                        ? await getLoginToken(connectionSettings, token)
                        : await extendTokenExpiration(connectionSettings, token);

                    _loginToken = loginToken;
                }
                catch (Exception e) when (!token.IsCancellationRequested)
                {
                    _logger.LogError(Driver.LogId, "Failed to refresh login token. Error: {0}", e.Message);
                }
            }
        });
    }

    /// <summary>
    /// Метод для установки настроек подключения для сервера
    /// </summary>
    /// <param name="connectionSettings">Настройки подключения</param>
    public void SetConnectionSettings(ConnectionSettings connectionSettings)
    {
        var (ip, port, _, _) = connectionSettings;
        _logger.LogDebug(Driver.LogId, "Connection changed to {0}:{1}", ip, port);
        Endpoint.Address = createEndpoint(ip, port);
    }

    private async Task<IApiResult<T>> sendRequest<T>(Func<Task<(bool, T, TServiceError)>> request,
        CancellationToken token)
    {
        if (token.IsCancellationRequested || _disposed) throw new OperationCanceledException();
        var response = await request();
        var (success, result, serviceError) = response;
        var apiResult = getApiResult(success, result, serviceError);
        _logger.LogTrace(Driver.LogId, "{0}", apiResult);
        return apiResult;
    }

    private async Task<IApiResult<T>> sendRequest<T>(Func<string, Task<(bool, T, TServiceError)>> request,
        CancellationToken token)
    {
        if (token.IsCancellationRequested || _disposed) throw new OperationCanceledException();

        if (string.IsNullOrEmpty(_loginToken))
            throw new HttpRequestException("Not authorized", null, System.Net.HttpStatusCode.Unauthorized);
        var response = await request(_loginToken);
        var (success, result, serviceError) = response;
        var apiResult = getApiResult(success, result, serviceError);
        _logger.LogTrace(Driver.LogId, "{0}", apiResult);
        return apiResult;
    }

    private static IApiResult<T> getApiResult<T>(bool success, T result, TServiceError serviceError)
    {
        success &= result != null;
        var errorCode = success ? 0 : -1;
        var errorMessage = success
            ? string.Empty
            : !string.IsNullOrEmpty(serviceError?.InnerExceptionMessage)
                ? serviceError?.InnerExceptionMessage ?? string.Empty
                : serviceError?.Description ?? string.Empty;
        return new ApiResult<T>(result, success, errorMessage, errorCode);
    }

    private async Task<string> getLoginToken(ConnectionSettings connectionSettings, CancellationToken token)
    {
        var (_, _, login, pass) = connectionSettings;
        var md5 = MD5.Create().ComputeHash(Encoding.GetEncoding(1251).GetBytes(pass));
        var hash = string.Join(string.Empty, md5.Select(b => b.ToString("x2")));
        var loginToken = await GetLoginTokenAsync(login, hash, token);
        if (loginToken.Success)
        {
            _logger.LogTrace(Driver.LogId, "Login token received");
            return loginToken.Result;
        }

        _logger.LogError(Driver.LogId, "Failed to get login token. Error: {0}", loginToken.Error);
        return string.Empty;
    }

    private async Task<string> extendTokenExpiration(ConnectionSettings connectionSettings, CancellationToken token)
    {
        var newLoginToken = await ExtendTokenExpirationAsync(token);
        if (newLoginToken.Success)
        {
            _logger.LogTrace(Driver.LogId, "Login token extended");
            return newLoginToken.Result;
        }

        _logger.LogWarning(Driver.LogId, "Failed to extend login token. Error: {0}", newLoginToken.Error);
        _logger.LogDebug(Driver.LogId, "Trying to get new login token");
        return await getLoginToken(connectionSettings, token);
    }

    private static EndpointAddress createEndpoint(IPAddress ip, int port) =>
        new($"http://{ip}:{port}/soap/IOrionPro");

    private static Binding createBinding(BolidOptions options) => new BasicHttpBinding
    {
        MaxBufferSize = int.MaxValue,
        ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max,
        MaxReceivedMessageSize = int.MaxValue,
        AllowCookies = true,
        TextEncoding = Encoding.UTF8,
        SendTimeout = options.SendTimeout
    };

    /// <inheritdoc />
    public void Dispose()
    {
        _disposed = true;
        base.Close();
    }

    /// <inheritdoc />
    public new async ValueTask DisposeAsync()
    {
        _disposed = true;
        await base.CloseAsync();
    }

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    public OrionProClient() : base(GetDefaultBinding(),
        GetDefaultEndpointAddress())
    {
        Endpoint.Name = EndpointConfiguration.IOrionProPort.ToString();
    }

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    public OrionProClient(EndpointConfiguration endpointConfiguration) : base(
        GetBindingForEndpoint(endpointConfiguration),
        GetEndpointAddress(endpointConfiguration))
    {
        Endpoint.Name = endpointConfiguration.ToString();
    }

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    public OrionProClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : base(
        GetBindingForEndpoint(endpointConfiguration), new EndpointAddress(remoteAddress))
    {
        Endpoint.Name = endpointConfiguration.ToString();
    }

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    public OrionProClient(EndpointConfiguration endpointConfiguration, EndpointAddress remoteAddress) : base(
        GetBindingForEndpoint(endpointConfiguration), remoteAddress)
    {
        Endpoint.Name = endpointConfiguration.ToString();
    }

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    public OrionProClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetReplServiceResponse> IOrionPro.GetReplServiceAsync(GetReplServiceRequest request) => base.Channel.GetReplServiceAsync(request);

    /// <inheritdoc />
    // ReSharper disable once InconsistentNaming
    public Task<GetReplServiceResponse> GetReplServiceAsync()
    {
        var inValue = new GetReplServiceRequest();
        return ((IOrionPro)this).GetReplServiceAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetServiceInfoResponse> IOrionPro.GetServiceInfoAsync(GetServiceInfoRequest request) =>
        base.Channel.GetServiceInfoAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetServiceInfoResponse> GetServiceInfoAsync()
    {
        var inValue = new GetServiceInfoRequest();
        return ((IOrionPro)this).GetServiceInfoAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetEventTypesResponse> IOrionPro.GetEventTypesAsync(GetEventTypesRequest request) =>
        base.Channel.GetEventTypesAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetEventTypesResponse> GetEventTypesAsync(string Token)
    {
        var inValue = new GetEventTypesRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetEventTypesAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetEventsResponse> IOrionPro.GetEventsAsync(GetEventsRequest request) => base.Channel.GetEventsAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    public Task<GetEventsResponse> GetEventsAsync(DateTime BeginTime, DateTime EndTime, TEventType[] EventTypes,
        int Offset,
        int Count, TPersonData[] Persons, TEntryPoint[] EntryPoints, TSection[] Sections,
        TSectionsGroup[] SectionsGroups, string Token)
    {
        var inValue = new GetEventsRequest();
        inValue.BeginTime = BeginTime;
        inValue.EndTime = EndTime;
        inValue.EventTypes = EventTypes;
        inValue.Offset = Offset;
        inValue.Count = Count;
        inValue.Persons = Persons;
        inValue.EntryPoints = EntryPoints;
        inValue.Sections = Sections;
        inValue.SectionsGroups = SectionsGroups;
        inValue.Token = Token;
        return ((IOrionPro)this).GetEventsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetEventsFromIdResponse> IOrionPro.GetEventsFromIdAsync(GetEventsFromIdRequest request) =>
        base.Channel.GetEventsFromIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetEventsFromIdResponse> GetEventsFromIdAsync(int Id, TEventType[] EventTypes,
        TPersonData[] Persons, TEntryPoint[] EntryPoints, TSection[] Sections, TSectionsGroup[] SectionsGroups,
        string Token)
    {
        var inValue = new GetEventsFromIdRequest();
        inValue.Id = Id;
        inValue.EventTypes = EventTypes;
        inValue.Persons = Persons;
        inValue.EntryPoints = EntryPoints;
        inValue.Sections = Sections;
        inValue.SectionsGroups = SectionsGroups;
        inValue.Token = Token;
        return ((IOrionPro)this).GetEventsFromIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetEventsCountResponse> IOrionPro.GetEventsCountAsync(GetEventsCountRequest request) =>
        base.Channel.GetEventsCountAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetEventsCountResponse> GetEventsCountAsync(DateTime BeginTime, DateTime EndTime,
        TEventType[] EventTypes, TPersonData[] Persons, TEntryPoint[] EntryPoints, TSection[] Sections,
        TSectionsGroup[] SectionsGroups, string Token)
    {
        var inValue = new GetEventsCountRequest();
        inValue.BeginTime = BeginTime;
        inValue.EndTime = EndTime;
        inValue.EventTypes = EventTypes;
        inValue.Persons = Persons;
        inValue.EntryPoints = EntryPoints;
        inValue.Sections = Sections;
        inValue.SectionsGroups = SectionsGroups;
        inValue.Token = Token;
        return ((IOrionPro)this).GetEventsCountAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetAccessLevelsResponse> IOrionPro.GetAccessLevelsAsync(GetAccessLevelsRequest request) =>
        base.Channel.GetAccessLevelsAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetAccessLevelsResponse> GetAccessLevelsAsync(int Offset, int Count, string Token)
    {
        var inValue = new GetAccessLevelsRequest();
        inValue.Offset = Offset;
        inValue.Count = Count;
        inValue.Token = Token;
        return ((IOrionPro)this).GetAccessLevelsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetAccessLevelByIdResponse> IOrionPro.GetAccessLevelByIdAsync(GetAccessLevelByIdRequest request) =>
        base.Channel.GetAccessLevelByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetAccessLevelByIdResponse> GetAccessLevelByIdAsync(int Id, string Token)
    {
        var inValue = new GetAccessLevelByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetAccessLevelByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetAccessLevelsCountResponse> IOrionPro.GetAccessLevelsCountAsync(GetAccessLevelsCountRequest request) =>
        base.Channel.GetAccessLevelsCountAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetAccessLevelsCountResponse> GetAccessLevelsCountAsync(string Token)
    {
        var inValue = new GetAccessLevelsCountRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetAccessLevelsCountAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetAccessZonesResponse> IOrionPro.GetAccessZonesAsync(GetAccessZonesRequest request) =>
        base.Channel.GetAccessZonesAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetAccessZonesResponse> GetAccessZonesAsync(string Token)
    {
        var inValue = new GetAccessZonesRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetAccessZonesAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetEntryPointsResponse> IOrionPro.GetEntryPointsAsync(GetEntryPointsRequest request) =>
        base.Channel.GetEntryPointsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetEntryPointsResponse> GetEntryPointsAsync(int Offset, int Count, string Token)
    {
        var inValue = new GetEntryPointsRequest();
        inValue.Offset = Offset;
        inValue.Count = Count;
        inValue.Token = Token;
        return ((IOrionPro)this).GetEntryPointsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetEntryPointsCountResponse> IOrionPro.GetEntryPointsCountAsync(GetEntryPointsCountRequest request) =>
        base.Channel.GetEntryPointsCountAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetEntryPointsCountResponse> GetEntryPointsCountAsync(string Token)
    {
        var inValue = new GetEntryPointsCountRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetEntryPointsCountAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetEntryPointByIdResponse> IOrionPro.GetEntryPointByIdAsync(GetEntryPointByIdRequest request) =>
        base.Channel.GetEntryPointByIdAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    public Task<GetEntryPointByIdResponse> GetEntryPointByIdAsync(int Id, string Token)
    {
        var inValue = new GetEntryPointByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetEntryPointByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPersonsResponse> IOrionPro.GetPersonsAsync(GetPersonsRequest request) => base.Channel.GetPersonsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetPersonsResponse> GetPersonsAsync(bool WithoutPhoto, int Offset, int Count, string[] Filter,
        bool IsEmployees, bool IsVisitors, string Token)
    {
        var inValue = new GetPersonsRequest();
        inValue.WithoutPhoto = WithoutPhoto;
        inValue.Offset = Offset;
        inValue.Count = Count;
        inValue.Filter = Filter;
        inValue.IsEmployees = IsEmployees;
        inValue.IsVisitors = IsVisitors;
        inValue.Token = Token;
        return ((IOrionPro)this).GetPersonsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPersonsCountResponse> IOrionPro.GetPersonsCountAsync(GetPersonsCountRequest request) =>
        base.Channel.GetPersonsCountAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetPersonsCountResponse> GetPersonsCountAsync(string[] Filter, bool IsEmployees, bool IsVisitors,
        string Token)
    {
        var inValue = new GetPersonsCountRequest();
        inValue.Filter = Filter;
        inValue.IsEmployees = IsEmployees;
        inValue.IsVisitors = IsVisitors;
        inValue.Token = Token;
        return ((IOrionPro)this).GetPersonsCountAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPersonsForEntryPointResponse> IOrionPro.GetPersonsForEntryPointAsync(
        GetPersonsForEntryPointRequest request) => base.Channel.GetPersonsForEntryPointAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetPersonsForEntryPointResponse> GetPersonsForEntryPointAsync(TEntryPoint EntryPoint, string Token)
    {
        var inValue = new GetPersonsForEntryPointRequest();
        inValue.EntryPoint = EntryPoint;
        inValue.Token = Token;
        return ((IOrionPro)this).GetPersonsForEntryPointAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPersonByIdResponse> IOrionPro.GetPersonByIdAsync(GetPersonByIdRequest request) =>
        base.Channel.GetPersonByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetPersonByIdResponse> GetPersonByIdAsync(int Id, bool WithoutPhoto, string Token)
    {
        var inValue = new GetPersonByIdRequest();
        inValue.Id = Id;
        inValue.WithoutPhoto = WithoutPhoto;
        inValue.Token = Token;
        return ((IOrionPro)this).GetPersonByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPersonByExternalIdResponse> IOrionPro.GetPersonByExternalIdAsync(
        GetPersonByExternalIdRequest request) =>
        base.Channel.GetPersonByExternalIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetPersonByExternalIdResponse> GetPersonByExternalIdAsync(string ExternalId, bool WithoutPhoto,
        string Token)
    {
        var inValue = new GetPersonByExternalIdRequest();
        inValue.ExternalId = ExternalId;
        inValue.WithoutPhoto = WithoutPhoto;
        inValue.Token = Token;
        return ((IOrionPro)this).GetPersonByExternalIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPersonByAdditionalExternalIdResponse>
        IOrionPro.GetPersonByAdditionalExternalIdAsync(GetPersonByAdditionalExternalIdRequest request) =>
        base.Channel.GetPersonByAdditionalExternalIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetPersonByAdditionalExternalIdResponse> GetPersonByAdditionalExternalIdAsync(
        string AdditionalExternalId, bool WithoutPhoto, string Token)
    {
        var inValue = new GetPersonByAdditionalExternalIdRequest();
        inValue.AdditionalExternalId = AdditionalExternalId;
        inValue.WithoutPhoto = WithoutPhoto;
        inValue.Token = Token;
        return ((IOrionPro)this).GetPersonByAdditionalExternalIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPersonByTabNumberResponse> IOrionPro.GetPersonByTabNumberAsync(
        GetPersonByTabNumberRequest request) => base.Channel.GetPersonByTabNumberAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetPersonByTabNumberResponse> GetPersonByTabNumberAsync(string TabNum, bool WithoutPhoto, string Token)
    {
        var inValue = new GetPersonByTabNumberRequest();
        inValue.TabNum = TabNum;
        inValue.WithoutPhoto = WithoutPhoto;
        inValue.Token = Token;
        return ((IOrionPro)this).GetPersonByTabNumberAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddPersonResponse> IOrionPro.AddPersonAsync(AddPersonRequest request) => base.Channel.AddPersonAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<AddPersonResponse> AddPersonAsync(TPersonData PersonData, string Token)
    {
        var inValue = new AddPersonRequest();
        inValue.PersonData = PersonData;
        inValue.Token = Token;
        return ((IOrionPro)this).AddPersonAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdatePersonResponse> IOrionPro.UpdatePersonAsync(UpdatePersonRequest request) =>
        base.Channel.UpdatePersonAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<UpdatePersonResponse> UpdatePersonAsync(TPersonData PersonData, bool AllowClearPhoto,
        string Token)
    {
        var inValue = new UpdatePersonRequest();
        inValue.PersonData = PersonData;
        inValue.AllowClearPhoto = AllowClearPhoto;
        inValue.Token = Token;
        return ((IOrionPro)this).UpdatePersonAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPersonPassListResponse> IOrionPro.GetPersonPassListAsync(GetPersonPassListRequest request) =>
        base.Channel.GetPersonPassListAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetPersonPassListResponse> GetPersonPassListAsync(TPersonData PersonData, string Token)
    {
        var inValue = new GetPersonPassListRequest();
        inValue.PersonData = PersonData;
        inValue.Token = Token;
        return ((IOrionPro)this).GetPersonPassListAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPersonByPassResponse> IOrionPro.GetPersonByPassAsync(GetPersonByPassRequest request) =>
        base.Channel.GetPersonByPassAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetPersonByPassResponse> GetPersonByPassAsync(string CardNo, bool WithoutPhoto, int CodeType,
        string Token)
    {
        var inValue = new GetPersonByPassRequest();
        inValue.CardNo = CardNo;
        inValue.WithoutPhoto = WithoutPhoto;
        inValue.CodeType = CodeType;
        inValue.Token = Token;
        return ((IOrionPro)this).GetPersonByPassAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPersonPassListByPassResponse> IOrionPro.GetPersonPassListByPassAsync(
        GetPersonPassListByPassRequest request) => base.Channel.GetPersonPassListByPassAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    public Task<GetPersonPassListByPassResponse> GetPersonPassListByPassAsync(string CardNo, int CodeType,
        string Token)
    {
        var inValue = new GetPersonPassListByPassRequest();
        inValue.CardNo = CardNo;
        inValue.CodeType = CodeType;
        inValue.Token = Token;
        return ((IOrionPro)this).GetPersonPassListByPassAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<PutPassWithAccLevelsResponse> IOrionPro.PutPassWithAccLevelsAsync(
        PutPassWithAccLevelsRequest request) => base.Channel.PutPassWithAccLevelsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<PutPassWithAccLevelsResponse> PutPassWithAccLevelsAsync(string CardNo,
        TPersonData PersonData, TAccessLevel[] AccessLevels, DateTime DateBegin, DateTime DateEnd, string Token,
        int CodeType)
    {
        var inValue = new PutPassWithAccLevelsRequest();
        inValue.CardNo = CardNo;
        inValue.PersonData = PersonData;
        inValue.AccessLevels = AccessLevels;
        inValue.DateBegin = DateBegin;
        inValue.DateEnd = DateEnd;
        inValue.Token = Token;
        inValue.CodeType = CodeType;
        return ((IOrionPro)this).PutPassWithAccLevelsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<PutPassWithEntryPointsResponse> IOrionPro.PutPassWithEntryPointsAsync(
        PutPassWithEntryPointsRequest request) => base.Channel.PutPassWithEntryPointsAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    public Task<PutPassWithEntryPointsResponse> PutPassWithEntryPointsAsync(string CardNo,
        TPersonData PersonData, TEntryPoint[] EntryPoints, TAccessZone[] AccessZones, DateTime DateBegin,
        DateTime DateEnd, DateTime TimeBegin, DateTime TimeEnd, int AccessSaturday, int AccessSunday,
        int AccessHoliday, string Token)
    {
        var inValue = new PutPassWithEntryPointsRequest();
        inValue.CardNo = CardNo;
        inValue.PersonData = PersonData;
        inValue.EntryPoints = EntryPoints;
        inValue.AccessZones = AccessZones;
        inValue.DateBegin = DateBegin;
        inValue.DateEnd = DateEnd;
        inValue.TimeBegin = TimeBegin;
        inValue.TimeEnd = TimeEnd;
        inValue.AccessSaturday = AccessSaturday;
        inValue.AccessSunday = AccessSunday;
        inValue.AccessHoliday = AccessHoliday;
        inValue.Token = Token;
        return ((IOrionPro)this).PutPassWithEntryPointsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<BlockPassResponse> IOrionPro.BlockPassAsync(BlockPassRequest request) =>
        base.Channel.BlockPassAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    public Task<BlockPassResponse> BlockPassAsync(string CardNo, bool Blocked, int CodeType, string Token)
    {
        var inValue = new BlockPassRequest();
        inValue.CardNo = CardNo;
        inValue.Blocked = Blocked;
        inValue.CodeType = CodeType;
        inValue.Token = Token;
        return ((IOrionPro)this).BlockPassAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<BlockPersonResponse> IOrionPro.BlockPersonAsync(BlockPersonRequest request) =>
        base.Channel.BlockPersonAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<BlockPersonResponse> BlockPersonAsync(TPersonData PersonData, bool Blocked, string Token)
    {
        var inValue = new BlockPersonRequest();
        inValue.PersonData = PersonData;
        inValue.Blocked = Blocked;
        inValue.Token = Token;
        return ((IOrionPro)this).BlockPersonAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeletePassResponse> IOrionPro.DeletePassAsync(DeletePassRequest request) =>
        base.Channel.DeletePassAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<DeletePassResponse> DeletePassAsync(string CardNo, int CodeType, string Token)
    {
        var inValue = new DeletePassRequest();
        inValue.CardNo = CardNo;
        inValue.CodeType = CodeType;
        inValue.Token = Token;
        return ((IOrionPro)this).DeletePassAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeletePersonResponse> IOrionPro.DeletePersonAsync(DeletePersonRequest request) =>
        base.Channel.DeletePersonAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<DeletePersonResponse> DeletePersonAsync(TPersonData PersonData, string Token)
    {
        var inValue = new DeletePersonRequest();
        inValue.PersonData = PersonData;
        inValue.Token = Token;
        return ((IOrionPro)this).DeletePersonAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<StopPersonResponse> IOrionPro.StopPersonAsync(StopPersonRequest request) =>
        base.Channel.StopPersonAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    public Task<StopPersonResponse> StopPersonAsync(TPersonData PersonData, bool Stop, string Token)
    {
        var inValue = new StopPersonRequest();
        inValue.PersonData = PersonData;
        inValue.Stop = Stop;
        inValue.Token = Token;
        return ((IOrionPro)this).StopPersonAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetCompaniesResponse> IOrionPro.GetCompaniesAsync(GetCompaniesRequest request) =>
        base.Channel.GetCompaniesAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetCompaniesResponse> GetCompaniesAsync(bool IsEmployees, bool IsVisitors, string Token)
    {
        var inValue = new GetCompaniesRequest();
        inValue.IsEmployees = IsEmployees;
        inValue.IsVisitors = IsVisitors;
        inValue.Token = Token;
        return ((IOrionPro)this).GetCompaniesAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetCompanyByIdResponse> IOrionPro.GetCompanyByIdAsync(GetCompanyByIdRequest request) =>
        base.Channel.GetCompanyByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetCompanyByIdResponse> GetCompanyByIdAsync(int Id, string Token)
    {
        var inValue = new GetCompanyByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetCompanyByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<SearchCompanyResponse> IOrionPro.SearchCompanyAsync(SearchCompanyRequest request) =>
        base.Channel.SearchCompanyAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<SearchCompanyResponse> SearchCompanyAsync(string Name, string Token)
    {
        var inValue = new SearchCompanyRequest();
        inValue.Name = Name;
        inValue.Token = Token;
        return ((IOrionPro)this).SearchCompanyAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<CreateCompanyResponse> IOrionPro.CreateCompanyAsync(CreateCompanyRequest request) =>
        base.Channel.CreateCompanyAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<CreateCompanyResponse> CreateCompanyAsync(TCompany Company, string Token)
    {
        var inValue = new CreateCompanyRequest();
        inValue.Company = Company;
        inValue.Token = Token;
        return ((IOrionPro)this).CreateCompanyAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdateCompanyResponse> IOrionPro.UpdateCompanyAsync(UpdateCompanyRequest request) =>
        base.Channel.UpdateCompanyAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<UpdateCompanyResponse> UpdateCompanyAsync(TCompany Company, string Token)
    {
        var inValue = new UpdateCompanyRequest();
        inValue.Company = Company;
        inValue.Token = Token;
        return ((IOrionPro)this).UpdateCompanyAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteCompanyResponse> IOrionPro.DeleteCompanyAsync(DeleteCompanyRequest request) =>
        base.Channel.DeleteCompanyAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<DeleteCompanyResponse> DeleteCompanyAsync(TCompany Company, string Token)
    {
        var inValue = new DeleteCompanyRequest();
        inValue.Company = Company;
        inValue.Token = Token;
        return ((IOrionPro)this).DeleteCompanyAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetDepartmentsResponse> IOrionPro.GetDepartmentsAsync(GetDepartmentsRequest request) =>
        base.Channel.GetDepartmentsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetDepartmentsResponse> GetDepartmentsAsync(string Token)
    {
        var inValue = new GetDepartmentsRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetDepartmentsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetDepartmentByIdResponse> IOrionPro.GetDepartmentByIdAsync(GetDepartmentByIdRequest request) =>
        base.Channel.GetDepartmentByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetDepartmentByIdResponse> GetDepartmentByIdAsync(int Id, string Token)
    {
        var inValue = new GetDepartmentByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetDepartmentByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<SearchDepartmentResponse> IOrionPro.SearchDepartmentAsync(SearchDepartmentRequest request) =>
        base.Channel.SearchDepartmentAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    public Task<SearchDepartmentResponse> SearchDepartmentAsync(string Name, string Token)
    {
        var inValue = new SearchDepartmentRequest();
        inValue.Name = Name;
        inValue.Token = Token;
        return ((IOrionPro)this).SearchDepartmentAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<CreateDepartmentResponse> IOrionPro.CreateDepartmentAsync(CreateDepartmentRequest request) =>
        base.Channel.CreateDepartmentAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<CreateDepartmentResponse> CreateDepartmentAsync(TDepartment Department, string Token)
    {
        var inValue = new CreateDepartmentRequest();
        inValue.Department = Department;
        inValue.Token = Token;
        return ((IOrionPro)this).CreateDepartmentAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdateDepartmentResponse> IOrionPro.UpdateDepartmentAsync(UpdateDepartmentRequest request) =>
        base.Channel.UpdateDepartmentAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<UpdateDepartmentResponse> UpdateDepartmentAsync(TDepartment Department, string Token)
    {
        var inValue = new UpdateDepartmentRequest();
        inValue.Department = Department;
        inValue.Token = Token;
        return ((IOrionPro)this).UpdateDepartmentAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteDepartmentResponse> IOrionPro.DeleteDepartmentAsync(DeleteDepartmentRequest request) =>
        base.Channel.DeleteDepartmentAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<DeleteDepartmentResponse> DeleteDepartmentAsync(TDepartment Department, string Token)
    {
        var inValue = new DeleteDepartmentRequest();
        inValue.Department = Department;
        inValue.Token = Token;
        return ((IOrionPro)this).DeleteDepartmentAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetCompanyDepartmentsResponse> IOrionPro.GetCompanyDepartmentsAsync(
        GetCompanyDepartmentsRequest request) => base.Channel.GetCompanyDepartmentsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetCompanyDepartmentsResponse> GetCompanyDepartmentsAsync(TCompany Company, string Token)
    {
        var inValue = new GetCompanyDepartmentsRequest();
        inValue.Company = Company;
        inValue.Token = Token;
        return ((IOrionPro)this).GetCompanyDepartmentsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPositionsResponse> IOrionPro.GetPositionsAsync(GetPositionsRequest request) =>
        base.Channel.GetPositionsAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetPositionsResponse> GetPositionsAsync(string Token)
    {
        var inValue = new GetPositionsRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetPositionsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPositionByIdResponse> IOrionPro.GetPositionByIdAsync(GetPositionByIdRequest request) =>
        base.Channel.GetPositionByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetPositionByIdResponse> GetPositionByIdAsync(int Id, string Token)
    {
        var inValue = new GetPositionByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetPositionByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<SearchPositionResponse> IOrionPro.SearchPositionAsync(SearchPositionRequest request) =>
        base.Channel.SearchPositionAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<SearchPositionResponse> SearchPositionAsync(string Name, string Token)
    {
        var inValue = new SearchPositionRequest();
        inValue.Name = Name;
        inValue.Token = Token;
        return ((IOrionPro)this).SearchPositionAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<CreatePositionResponse> IOrionPro.CreatePositionAsync(CreatePositionRequest request) =>
        base.Channel.CreatePositionAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<CreatePositionResponse> CreatePositionAsync(TPosition Position, string Token)
    {
        var inValue = new CreatePositionRequest();
        inValue.Position = Position;
        inValue.Token = Token;
        return ((IOrionPro)this).CreatePositionAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdatePositionResponse> IOrionPro.UpdatePositionAsync(UpdatePositionRequest request) =>
        base.Channel.UpdatePositionAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<UpdatePositionResponse> UpdatePositionAsync(TPosition Position, string Token)
    {
        var inValue = new UpdatePositionRequest();
        inValue.Position = Position;
        inValue.Token = Token;
        return ((IOrionPro)this).UpdatePositionAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeletePositionResponse> IOrionPro.DeletePositionAsync(DeletePositionRequest request) =>
        base.Channel.DeletePositionAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<DeletePositionResponse> DeletePositionAsync(TPosition Position, string Token)
    {
        var inValue = new DeletePositionRequest();
        inValue.Position = Position;
        inValue.Token = Token;
        return ((IOrionPro)this).DeletePositionAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<SearchExitGroupResponse> IOrionPro.SearchExitGroupAsync(SearchExitGroupRequest request) =>
        base.Channel.SearchExitGroupAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<SearchExitGroupResponse> SearchExitGroupAsync(string Name, string Token)
    {
        var inValue = new SearchExitGroupRequest();
        inValue.Name = Name;
        inValue.Token = Token;
        return ((IOrionPro)this).SearchExitGroupAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<CreateExitGroupResponse> IOrionPro.CreateExitGroupAsync(CreateExitGroupRequest request) =>
        base.Channel.CreateExitGroupAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<CreateExitGroupResponse> CreateExitGroupAsync(TExitGroup ExitGroup, string Token)
    {
        var inValue = new CreateExitGroupRequest();
        inValue.ExitGroup = ExitGroup;
        inValue.Token = Token;
        return ((IOrionPro)this).CreateExitGroupAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdateExitGroupResponse> IOrionPro.UpdateExitGroupAsync(UpdateExitGroupRequest request) =>
        base.Channel.UpdateExitGroupAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<UpdateExitGroupResponse> UpdateExitGroupAsync(TExitGroup ExitGroup, string Token)
    {
        var inValue = new UpdateExitGroupRequest();
        inValue.ExitGroup = ExitGroup;
        inValue.Token = Token;
        return ((IOrionPro)this).UpdateExitGroupAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteExitGroupResponse> IOrionPro.DeleteExitGroupAsync(DeleteExitGroupRequest request) =>
        base.Channel.DeleteExitGroupAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<DeleteExitGroupResponse> DeleteExitGroupAsync(TExitGroup ExitGroup, string Token)
    {
        var inValue = new DeleteExitGroupRequest();
        inValue.ExitGroup = ExitGroup;
        inValue.Token = Token;
        return ((IOrionPro)this).DeleteExitGroupAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetExitGroupsResponse> IOrionPro.GetExitGroupsAsync(GetExitGroupsRequest request) =>
        base.Channel.GetExitGroupsAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetExitGroupsResponse> GetExitGroupsAsync(string Token)
    {
        var inValue = new GetExitGroupsRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetExitGroupsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetExitGroupByIdResponse> IOrionPro.GetExitGroupByIdAsync(GetExitGroupByIdRequest request) =>
        base.Channel.GetExitGroupByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetExitGroupByIdResponse> GetExitGroupByIdAsync(int Id, string Token)
    {
        var inValue = new GetExitGroupByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetExitGroupByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeletePersonByPassResponse> IOrionPro.DeletePersonByPassAsync(DeletePersonByPassRequest request) =>
        base.Channel.DeletePersonByPassAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<DeletePersonByPassResponse> DeletePersonByPassAsync(string CardNo, int CodeType, string Token)
    {
        var inValue = new DeletePersonByPassRequest();
        inValue.CardNo = CardNo;
        inValue.CodeType = CodeType;
        inValue.Token = Token;
        return ((IOrionPro)this).DeletePersonByPassAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<StopPersonByPassResponse> IOrionPro.StopPersonByPassAsync(StopPersonByPassRequest request) =>
        base.Channel.StopPersonByPassAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<StopPersonByPassResponse> StopPersonByPassAsync(string CardNo, bool Stop, int CodeType,
        string Token)
    {
        var inValue = new StopPersonByPassRequest();
        inValue.CardNo = CardNo;
        inValue.Stop = Stop;
        inValue.CodeType = CodeType;
        inValue.Token = Token;
        return ((IOrionPro)this).StopPersonByPassAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<BlockPersonByPassResponse> IOrionPro.BlockPersonByPassAsync(BlockPersonByPassRequest request) =>
        base.Channel.BlockPersonByPassAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<BlockPersonByPassResponse> BlockPersonByPassAsync(string CardNo, bool Blocked, int CodeType,
        string Token)
    {
        var inValue = new BlockPersonByPassRequest();
        inValue.CardNo = CardNo;
        inValue.Blocked = Blocked;
        inValue.CodeType = CodeType;
        inValue.Token = Token;
        return ((IOrionPro)this).BlockPersonByPassAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<CreateTimeWindowResponse> IOrionPro.CreateTimeWindowAsync(CreateTimeWindowRequest request) =>
        base.Channel.CreateTimeWindowAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<CreateTimeWindowResponse> CreateTimeWindowAsync(TTimeWindow TimeWindow, string Token)
    {
        var inValue = new CreateTimeWindowRequest();
        inValue.TimeWindow = TimeWindow;
        inValue.Token = Token;
        return ((IOrionPro)this).CreateTimeWindowAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteTimeWindowResponse> IOrionPro.DeleteTimeWindowAsync(DeleteTimeWindowRequest request) =>
        base.Channel.DeleteTimeWindowAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<DeleteTimeWindowResponse> DeleteTimeWindowAsync(TTimeWindow TimeWindow, string Token)
    {
        var inValue = new DeleteTimeWindowRequest();
        inValue.TimeWindow = TimeWindow;
        inValue.Token = Token;
        return ((IOrionPro)this).DeleteTimeWindowAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetTimeWindowsResponse> IOrionPro.GetTimeWindowsAsync(GetTimeWindowsRequest request) =>
        base.Channel.GetTimeWindowsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetTimeWindowsResponse> GetTimeWindowsAsync(string Token)
    {
        var inValue = new GetTimeWindowsRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetTimeWindowsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetTimeWindowByIdResponse> IOrionPro.GetTimeWindowByIdAsync(GetTimeWindowByIdRequest request) =>
        base.Channel.GetTimeWindowByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetTimeWindowByIdResponse> GetTimeWindowByIdAsync(int Id, string Token)
    {
        var inValue = new GetTimeWindowByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetTimeWindowByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<EditTimeWindowResponse> IOrionPro.EditTimeWindowAsync(EditTimeWindowRequest request) =>
        base.Channel.EditTimeWindowAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<EditTimeWindowResponse> EditTimeWindowAsync(TTimeWindow TimeWindow, string Token)
    {
        var inValue = new EditTimeWindowRequest();
        inValue.TimeWindow = TimeWindow;
        inValue.Token = Token;
        return ((IOrionPro)this).EditTimeWindowAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddTimeIntervalResponse> IOrionPro.AddTimeIntervalAsync(AddTimeIntervalRequest request) =>
        base.Channel.AddTimeIntervalAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<AddTimeIntervalResponse> AddTimeIntervalAsync(TTimeWindow TimeWindow, TTimeInterval TimeInterval,
        string Token)
    {
        var inValue = new AddTimeIntervalRequest();
        inValue.TimeWindow = TimeWindow;
        inValue.TimeInterval = TimeInterval;
        inValue.Token = Token;
        return ((IOrionPro)this).AddTimeIntervalAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<EditTimeIntervalResponse> IOrionPro.EditTimeIntervalAsync(EditTimeIntervalRequest request) =>
        base.Channel.EditTimeIntervalAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<EditTimeIntervalResponse> EditTimeIntervalAsync(TTimeInterval TimeInterval, string Token)
    {
        var inValue = new EditTimeIntervalRequest();
        inValue.TimeInterval = TimeInterval;
        inValue.Token = Token;
        return ((IOrionPro)this).EditTimeIntervalAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteTimeIntervalResponse> IOrionPro.DeleteTimeIntervalAsync(DeleteTimeIntervalRequest request) =>
        base.Channel.DeleteTimeIntervalAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<DeleteTimeIntervalResponse> DeleteTimeIntervalAsync(TTimeInterval TimeInterval, string Token)
    {
        var inValue = new DeleteTimeIntervalRequest();
        inValue.TimeInterval = TimeInterval;
        inValue.Token = Token;
        return ((IOrionPro)this).DeleteTimeIntervalAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<CreateAccessLevelResponse> IOrionPro.CreateAccessLevelAsync(CreateAccessLevelRequest request) =>
        base.Channel.CreateAccessLevelAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<CreateAccessLevelResponse> CreateAccessLevelAsync(TAccessLevel AccessLevel, string Token)
    {
        var inValue = new CreateAccessLevelRequest();
        inValue.AccessLevel = AccessLevel;
        inValue.Token = Token;
        return ((IOrionPro)this).CreateAccessLevelAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteAccessLevelResponse> IOrionPro.DeleteAccessLevelAsync(DeleteAccessLevelRequest request) =>
        base.Channel.DeleteAccessLevelAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<DeleteAccessLevelResponse> DeleteAccessLevelAsync(TAccessLevel AccessLevel, string Token)
    {
        var inValue = new DeleteAccessLevelRequest();
        inValue.AccessLevel = AccessLevel;
        inValue.Token = Token;
        return ((IOrionPro)this).DeleteAccessLevelAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddAccessLevelItemResponse> IOrionPro.AddAccessLevelItemAsync(AddAccessLevelItemRequest request) =>
        base.Channel.AddAccessLevelItemAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<AddAccessLevelItemResponse> AddAccessLevelItemAsync(TAccessLevel AccessLevel, TAccessLevelItem Item,
        string Token)
    {
        var inValue = new AddAccessLevelItemRequest();
        inValue.AccessLevel = AccessLevel;
        inValue.Item = Item;
        inValue.Token = Token;
        return ((IOrionPro)this).AddAccessLevelItemAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<EditAccessLevelItemResponse> IOrionPro.EditAccessLevelItemAsync(EditAccessLevelItemRequest request) =>
        base.Channel.EditAccessLevelItemAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<EditAccessLevelItemResponse> EditAccessLevelItemAsync(TAccessLevelItem Item, string Token)
    {
        var inValue = new EditAccessLevelItemRequest();
        inValue.Item = Item;
        inValue.Token = Token;
        return ((IOrionPro)this).EditAccessLevelItemAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteAccessLevelItemResponse> IOrionPro.DeleteAccessLevelItemAsync(DeleteAccessLevelItemRequest request) =>
        base.Channel.DeleteAccessLevelItemAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<DeleteAccessLevelItemResponse> DeleteAccessLevelItemAsync(TAccessLevelItem Item, string Token)
    {
        var inValue = new DeleteAccessLevelItemRequest();
        inValue.Item = Item;
        inValue.Token = Token;
        return ((IOrionPro)this).DeleteAccessLevelItemAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<EditAccessLevelResponse> IOrionPro.EditAccessLevelAsync(EditAccessLevelRequest request) =>
        base.Channel.EditAccessLevelAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<EditAccessLevelResponse> EditAccessLevelAsync(TAccessLevel AccessLevel, string Token)
    {
        var inValue = new EditAccessLevelRequest();
        inValue.AccessLevel = AccessLevel;
        inValue.Token = Token;
        return ((IOrionPro)this).EditAccessLevelAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetKeyDataResponse> IOrionPro.GetKeyDataAsync(GetKeyDataRequest request) =>
        base.Channel.GetKeyDataAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetKeyDataResponse> GetKeyDataAsync(string CardNo, int CodeType, string Token)
    {
        var inValue = new GetKeyDataRequest();
        inValue.CardNo = CardNo;
        inValue.CodeType = CodeType;
        inValue.Token = Token;
        return ((IOrionPro)this).GetKeyDataAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetKeyDataByIdResponse> IOrionPro.GetKeyDataByIdAsync(GetKeyDataByIdRequest request) =>
        base.Channel.GetKeyDataByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetKeyDataByIdResponse> GetKeyDataByIdAsync(int Id, string Token)
    {
        var inValue = new GetKeyDataByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetKeyDataByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetKeysCountResponse> IOrionPro.GetKeysCountAsync(GetKeysCountRequest request) =>
        base.Channel.GetKeysCountAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetKeysCountResponse> GetKeysCountAsync(int CodeType, int PersonId, string Token)
    {
        var inValue = new GetKeysCountRequest();
        inValue.CodeType = CodeType;
        inValue.PersonId = PersonId;
        inValue.Token = Token;
        return ((IOrionPro)this).GetKeysCountAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetKeysResponse> IOrionPro.GetKeysAsync(GetKeysRequest request) => base.Channel.GetKeysAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetKeysResponse> GetKeysAsync(int CodeType, int PersonId, int Offset, int Count, string Token)
    {
        var inValue = new GetKeysRequest();
        inValue.CodeType = CodeType;
        inValue.PersonId = PersonId;
        inValue.Offset = Offset;
        inValue.Count = Count;
        inValue.Token = Token;
        return ((IOrionPro)this).GetKeysAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddKeyResponse> IOrionPro.AddKeyAsync(AddKeyRequest request) => base.Channel.AddKeyAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<AddKeyResponse> AddKeyAsync(TKeyData KeyData, string Token)
    {
        var inValue = new AddKeyRequest();
        inValue.KeyData = KeyData;
        inValue.Token = Token;
        return ((IOrionPro)this).AddKeyAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdateKeyDataResponse> IOrionPro.UpdateKeyDataAsync(UpdateKeyDataRequest request) =>
        base.Channel.UpdateKeyDataAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<UpdateKeyDataResponse> UpdateKeyDataAsync(TKeyData KeyData, string Token)
    {
        var inValue = new UpdateKeyDataRequest();
        inValue.KeyData = KeyData;
        inValue.Token = Token;
        return ((IOrionPro)this).UpdateKeyDataAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetComPortsResponse> IOrionPro.GetComPortsAsync(GetComPortsRequest request) =>
        base.Channel.GetComPortsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetComPortsResponse> GetComPortsAsync(string Token)
    {
        var inValue = new GetComPortsRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetComPortsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetComputersResponse> IOrionPro.GetComputersAsync(GetComputersRequest request) =>
        base.Channel.GetComputersAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetComputersResponse> GetComputersAsync(string Token)
    {
        var inValue = new GetComputersRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetComputersAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetAbdParametersResponse> IOrionPro.GetAbdParametersAsync(GetAbdParametersRequest request) =>
        base.Channel.GetAbdParametersAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetAbdParametersResponse> GetAbdParametersAsync(int ComputerId, string Token)
    {
        var inValue = new GetAbdParametersRequest();
        inValue.ComputerId = ComputerId;
        inValue.Token = Token;
        return ((IOrionPro)this).GetAbdParametersAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdateAbdParameterResponse> IOrionPro.UpdateAbdParameterAsync(UpdateAbdParameterRequest request) =>
        base.Channel.UpdateAbdParameterAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<UpdateAbdParameterResponse> UpdateAbdParameterAsync(int ComputerId, TAbdParameter Parameter,
        string Token)
    {
        var inValue = new UpdateAbdParameterRequest();
        inValue.ComputerId = ComputerId;
        inValue.Parameter = Parameter;
        inValue.Token = Token;
        return ((IOrionPro)this).UpdateAbdParameterAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetDevicesResponse> IOrionPro.GetDevicesAsync(GetDevicesRequest request) =>
        base.Channel.GetDevicesAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetDevicesResponse> GetDevicesAsync(string Token)
    {
        var inValue = new GetDevicesRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetDevicesAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetDeviceByIdResponse> IOrionPro.GetDeviceByIdAsync(GetDeviceByIdRequest request) =>
        base.Channel.GetDeviceByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetDeviceByIdResponse> GetDeviceByIdAsync(int Id, string Token)
    {
        var inValue = new GetDeviceByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetDeviceByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetDevicesItemsResponse> IOrionPro.GetDevicesItemsAsync(GetDevicesItemsRequest request) =>
        base.Channel.GetDevicesItemsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetDevicesItemsResponse> GetDevicesItemsAsync(string[] ItemTypes, string Token)
    {
        var inValue = new GetDevicesItemsRequest();
        inValue.ItemTypes = ItemTypes;
        inValue.Token = Token;
        return ((IOrionPro)this).GetDevicesItemsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetDeviceItemsResponse> IOrionPro.GetDeviceItemsAsync(GetDeviceItemsRequest request) =>
        base.Channel.GetDeviceItemsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetDeviceItemsResponse> GetDeviceItemsAsync(int DeviceId, string Token)
    {
        var inValue = new GetDeviceItemsRequest();
        inValue.DeviceId = DeviceId;
        inValue.Token = Token;
        return ((IOrionPro)this).GetDeviceItemsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetDeviceItemByIdResponse> IOrionPro.GetDeviceItemByIdAsync(GetDeviceItemByIdRequest request) =>
        base.Channel.GetDeviceItemByIdAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    public Task<GetDeviceItemByIdResponse> GetDeviceItemByIdAsync(int Id, string Token)
    {
        var inValue = new GetDeviceItemByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetDeviceItemByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetSectionsResponse> IOrionPro.GetSectionsAsync(GetSectionsRequest request) =>
        base.Channel.GetSectionsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetSectionsResponse> GetSectionsAsync(bool IsIncludeItems, int Offset, int Count, string Token)
    {
        var inValue = new GetSectionsRequest();
        inValue.IsIncludeItems = IsIncludeItems;
        inValue.Offset = Offset;
        inValue.Count = Count;
        inValue.Token = Token;
        return ((IOrionPro)this).GetSectionsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetSectionsCountResponse> IOrionPro.GetSectionsCountAsync(GetSectionsCountRequest request) =>
        base.Channel.GetSectionsCountAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetSectionsCountResponse> GetSectionsCountAsync(bool IsIncludeItems, string Token)
    {
        var inValue = new GetSectionsCountRequest();
        inValue.IsIncludeItems = IsIncludeItems;
        inValue.Token = Token;
        return ((IOrionPro)this).GetSectionsCountAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetSectionsGroupsResponse> IOrionPro.GetSectionsGroupsAsync(GetSectionsGroupsRequest request) =>
        base.Channel.GetSectionsGroupsAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetSectionsGroupsResponse> GetSectionsGroupsAsync(bool IsIncludeItems, int Offset,
        int Count, string Token)
    {
        var inValue = new GetSectionsGroupsRequest();
        inValue.IsIncludeItems = IsIncludeItems;
        inValue.Offset = Offset;
        inValue.Count = Count;
        inValue.Token = Token;
        return ((IOrionPro)this).GetSectionsGroupsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetSectionsGroupsCountResponse> IOrionPro.GetSectionsGroupsCountAsync(GetSectionsGroupsCountRequest request) =>
        base.Channel.GetSectionsGroupsCountAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetSectionsGroupsCountResponse> GetSectionsGroupsCountAsync(bool IsIncludeItems, string Token)
    {
        var inValue = new GetSectionsGroupsCountRequest();
        inValue.IsIncludeItems = IsIncludeItems;
        inValue.Token = Token;
        return ((IOrionPro)this).GetSectionsGroupsCountAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetItemsResponse> IOrionPro.GetItemsAsync(GetItemsRequest request) => base.Channel.GetItemsAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    public Task<GetItemsResponse> GetItemsAsync(int Offset, int Count, string Token)
    {
        var inValue = new GetItemsRequest();
        inValue.Offset = Offset;
        inValue.Count = Count;
        inValue.Token = Token;
        return ((IOrionPro)this).GetItemsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetItemsCountResponse> IOrionPro.GetItemsCountAsync(GetItemsCountRequest request) =>
        base.Channel.GetItemsCountAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetItemsCountResponse> GetItemsCountAsync(string Token)
    {
        var inValue = new GetItemsCountRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetItemsCountAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetItemsByTimeOfChangeResponse> IOrionPro.GetItemsByTimeOfChangeAsync(
        GetItemsByTimeOfChangeRequest request) => base.Channel.GetItemsByTimeOfChangeAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetItemsByTimeOfChangeResponse> GetItemsByTimeOfChangeAsync(DateTime BeginTime, DateTime EndTime,
        string Token)
    {
        var inValue = new GetItemsByTimeOfChangeRequest();
        inValue.BeginTime = BeginTime;
        inValue.EndTime = EndTime;
        inValue.Token = Token;
        return ((IOrionPro)this).GetItemsByTimeOfChangeAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<ConvertWiegandToTouchMemoryResponse> IOrionPro.ConvertWiegandToTouchMemoryAsync(
        ConvertWiegandToTouchMemoryRequest request) => base.Channel.ConvertWiegandToTouchMemoryAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    public Task<ConvertWiegandToTouchMemoryResponse> ConvertWiegandToTouchMemoryAsync(long Code, int CodeSize)
    {
        var inValue = new ConvertWiegandToTouchMemoryRequest();
        inValue.Code = Code;
        inValue.CodeSize = CodeSize;
        return ((IOrionPro)this).ConvertWiegandToTouchMemoryAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<ConvertPinToTouchMemoryResponse> IOrionPro.ConvertPinToTouchMemoryAsync(
        ConvertPinToTouchMemoryRequest request) => base.Channel.ConvertPinToTouchMemoryAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<ConvertPinToTouchMemoryResponse> ConvertPinToTouchMemoryAsync(string Pin)
    {
        var inValue = new ConvertPinToTouchMemoryRequest();
        inValue.Pin = Pin;
        return ((IOrionPro)this).ConvertPinToTouchMemoryAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPinFromTouchMemoryResponse> IOrionPro.GetPinFromTouchMemoryAsync(
        GetPinFromTouchMemoryRequest request) => base.Channel.GetPinFromTouchMemoryAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    public Task<GetPinFromTouchMemoryResponse> GetPinFromTouchMemoryAsync(string Code)
    {
        var inValue = new GetPinFromTouchMemoryRequest();
        inValue.Code = Code;
        return ((IOrionPro)this).GetPinFromTouchMemoryAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetSectionsGroupsItemsResponse> IOrionPro.GetSectionsGroupsItemsAsync(
        GetSectionsGroupsItemsRequest request) => base.Channel.GetSectionsGroupsItemsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetSectionsGroupsItemsResponse> GetSectionsGroupsItemsAsync(TSectionsGroup SectionsGroup,
        int Offset, int Count, string Token)
    {
        var inValue = new GetSectionsGroupsItemsRequest();
        inValue.SectionsGroup = SectionsGroup;
        inValue.Offset = Offset;
        inValue.Count = Count;
        inValue.Token = Token;
        return ((IOrionPro)this).GetSectionsGroupsItemsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetSectionsGroupsItemsCountResponse> IOrionPro.GetSectionsGroupsItemsCountAsync(
        GetSectionsGroupsItemsCountRequest request) =>
        base.Channel.GetSectionsGroupsItemsCountAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetSectionsGroupsItemsCountResponse> GetSectionsGroupsItemsCountAsync(TSectionsGroup SectionsGroup,
        string Token)
    {
        var inValue = new GetSectionsGroupsItemsCountRequest();
        inValue.SectionsGroup = SectionsGroup;
        inValue.Token = Token;
        return ((IOrionPro)this).GetSectionsGroupsItemsCountAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetSectionItemsResponse> IOrionPro.GetSectionItemsAsync(GetSectionItemsRequest request) =>
        base.Channel.GetSectionItemsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetSectionItemsResponse> GetSectionItemsAsync(TSection Section, int Offset, int Count,
        string Token)
    {
        var inValue = new GetSectionItemsRequest();
        inValue.Section = Section;
        inValue.Offset = Offset;
        inValue.Count = Count;
        inValue.Token = Token;
        return ((IOrionPro)this).GetSectionItemsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetSectionItemsCountResponse> IOrionPro.GetSectionItemsCountAsync(GetSectionItemsCountRequest request) =>
        base.Channel.GetSectionItemsCountAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetSectionItemsCountResponse> GetSectionItemsCountAsync(TSection Section, string Token)
    {
        var inValue = new GetSectionItemsCountRequest();
        inValue.Section = Section;
        inValue.Token = Token;
        return ((IOrionPro)this).GetSectionItemsCountAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPersonsWithEmptyPassListResponse> IOrionPro.GetPersonsWithEmptyPassListAsync(
        GetPersonsWithEmptyPassListRequest request) =>
        base.Channel.GetPersonsWithEmptyPassListAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetPersonsWithEmptyPassListResponse> GetPersonsWithEmptyPassListAsync(string Token)
    {
        var inValue = new GetPersonsWithEmptyPassListRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetPersonsWithEmptyPassListAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<SendPasswordToEmailResponse> IOrionPro.SendPasswordToEmailAsync(
        SendPasswordToEmailRequest request) => base.Channel.SendPasswordToEmailAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<SendPasswordToEmailResponse> SendPasswordToEmailAsync(string Login, string Email)
    {
        var inValue = new SendPasswordToEmailRequest();
        inValue.Login = Login;
        inValue.Email = Email;
        return ((IOrionPro)this).SendPasswordToEmailAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetEventsGroupsResponse> IOrionPro.GetEventsGroupsAsync(GetEventsGroupsRequest request) =>
        base.Channel.GetEventsGroupsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetEventsGroupsResponse> GetEventsGroupsAsync(string Token)
    {
        var inValue = new GetEventsGroupsRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetEventsGroupsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetEventsGroupByIdResponse> IOrionPro.GetEventsGroupByIdAsync(
        GetEventsGroupByIdRequest request) => base.Channel.GetEventsGroupByIdAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetEventsGroupByIdResponse> GetEventsGroupByIdAsync(int Id, string Token)
    {
        var inValue = new GetEventsGroupByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetEventsGroupByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetEventsGroupsByEventTypeIdResponse> IOrionPro.GetEventsGroupsByEventTypeIdAsync(
        GetEventsGroupsByEventTypeIdRequest request) =>
        base.Channel.GetEventsGroupsByEventTypeIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetEventsGroupsByEventTypeIdResponse> GetEventsGroupsByEventTypeIdAsync(int EventTypeId,
        string Token)
    {
        var inValue = new GetEventsGroupsByEventTypeIdRequest();
        inValue.EventTypeId = EventTypeId;
        inValue.Token = Token;
        return ((IOrionPro)this).GetEventsGroupsByEventTypeIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPersonCustomFieldsResponse> IOrionPro.GetPersonCustomFieldsAsync(
        GetPersonCustomFieldsRequest request) => base.Channel.GetPersonCustomFieldsAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    public Task<GetPersonCustomFieldsResponse> GetPersonCustomFieldsAsync(int PersonId, string Token)
    {
        var inValue = new GetPersonCustomFieldsRequest();
        inValue.PersonId = PersonId;
        inValue.Token = Token;
        return ((IOrionPro)this).GetPersonCustomFieldsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<SetPersonCustomFieldValueResponse> IOrionPro.SetPersonCustomFieldValueAsync(
        SetPersonCustomFieldValueRequest request) => base.Channel.SetPersonCustomFieldValueAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<SetPersonCustomFieldValueResponse> SetPersonCustomFieldValueAsync(int PersonId,
        TPersonCustomField Field, string Token)
    {
        var inValue = new SetPersonCustomFieldValueRequest();
        inValue.PersonId = PersonId;
        inValue.Field = Field;
        inValue.Token = Token;
        return ((IOrionPro)this).SetPersonCustomFieldValueAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<ConvertImageToBioTemplateResponse> IOrionPro.ConvertImageToBioTemplateAsync(
        ConvertImageToBioTemplateRequest request) => base.Channel.ConvertImageToBioTemplateAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<ConvertImageToBioTemplateResponse> ConvertImageToBioTemplateAsync(byte[] Image)
    {
        var inValue = new ConvertImageToBioTemplateRequest();
        inValue.Image = Image;
        return ((IOrionPro)this).ConvertImageToBioTemplateAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetVisitsResponse> IOrionPro.GetVisitsAsync(GetVisitsRequest request) => base.Channel.GetVisitsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetVisitsResponse> GetVisitsAsync(string Token)
    {
        var inValue = new GetVisitsRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetVisitsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetVisitByIdResponse> IOrionPro.GetVisitByIdAsync(GetVisitByIdRequest request) =>
        base.Channel.GetVisitByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetVisitByIdResponse> GetVisitByIdAsync(int Id, string Token)
    {
        var inValue = new GetVisitByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetVisitByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetVisitByImpersonalPersonIdResponse> IOrionPro.GetVisitByImpersonalPersonIdAsync(
        GetVisitByImpersonalPersonIdRequest request) => base.Channel.GetVisitByImpersonalPersonIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetVisitByImpersonalPersonIdResponse> GetVisitByImpersonalPersonIdAsync(int Id, string Token)
    {
        var inValue = new GetVisitByImpersonalPersonIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetVisitByImpersonalPersonIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetVisitByPersonIdResponse> IOrionPro.GetVisitByPersonIdAsync(GetVisitByPersonIdRequest request) =>
        base.Channel.GetVisitByPersonIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetVisitByPersonIdResponse> GetVisitByPersonIdAsync(int Id, string Token)
    {
        var inValue = new GetVisitByPersonIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetVisitByPersonIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddVisitResponse> IOrionPro.AddVisitAsync(AddVisitRequest request) => base.Channel.AddVisitAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<AddVisitResponse> AddVisitAsync(TVisitData Visit, string Token)
    {
        var inValue = new AddVisitRequest();
        inValue.Visit = Visit;
        inValue.Token = Token;
        return ((IOrionPro)this).AddVisitAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteVisitResponse> IOrionPro.DeleteVisitAsync(DeleteVisitRequest request) =>
        base.Channel.DeleteVisitAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<DeleteVisitResponse> DeleteVisitAsync(TVisitData Visit, string Token)
    {
        var inValue = new DeleteVisitRequest();
        inValue.Visit = Visit;
        inValue.Token = Token;
        return ((IOrionPro)this).DeleteVisitAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdateVisitResponse> IOrionPro.UpdateVisitAsync(UpdateVisitRequest request) =>
        base.Channel.UpdateVisitAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<UpdateVisitResponse> UpdateVisitAsync(TVisitData Visit, string Token)
    {
        var inValue = new UpdateVisitRequest();
        inValue.Visit = Visit;
        inValue.Token = Token;
        return ((IOrionPro)this).UpdateVisitAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetDbChangeLogItemsCountResponse> IOrionPro.GetDbChangeLogItemsCountAsync(
        GetDbChangeLogItemsCountRequest request) => base.Channel.GetDbChangeLogItemsCountAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    public Task<GetDbChangeLogItemsCountResponse> GetDbChangeLogItemsCountAsync(string Token)
    {
        var inValue = new GetDbChangeLogItemsCountRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetDbChangeLogItemsCountAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetDbChangeLogItemsResponse> IOrionPro.GetDbChangeLogItemsAsync(
        GetDbChangeLogItemsRequest request) => base.Channel.GetDbChangeLogItemsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetDbChangeLogItemsResponse> GetDbChangeLogItemsAsync(int BeginNumber, int Offset, int Count,
        string Token)
    {
        var inValue = new GetDbChangeLogItemsRequest();
        inValue.BeginNumber = BeginNumber;
        inValue.Offset = Offset;
        inValue.Count = Count;
        inValue.Token = Token;
        return ((IOrionPro)this).GetDbChangeLogItemsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetChangedPersonsResponse> IOrionPro.GetChangedPersonsAsync(GetChangedPersonsRequest request) =>
        base.Channel.GetChangedPersonsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetChangedPersonsResponse> GetChangedPersonsAsync(DateTime BeginTime, DateTime EndTime,
        string Token)
    {
        var inValue = new GetChangedPersonsRequest();
        inValue.BeginTime = BeginTime;
        inValue.EndTime = EndTime;
        inValue.Token = Token;
        return ((IOrionPro)this).GetChangedPersonsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetChangedKeysResponse> IOrionPro.GetChangedKeysAsync(GetChangedKeysRequest request) =>
        base.Channel.GetChangedKeysAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetChangedKeysResponse> GetChangedKeysAsync(DateTime BeginTime, DateTime EndTime, string Token)
    {
        var inValue = new GetChangedKeysRequest();
        inValue.BeginTime = BeginTime;
        inValue.EndTime = EndTime;
        inValue.Token = Token;
        return ((IOrionPro)this).GetChangedKeysAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetChangedEntryPointsResponse> IOrionPro.GetChangedEntryPointsAsync(
        GetChangedEntryPointsRequest request) => base.Channel.GetChangedEntryPointsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetChangedEntryPointsResponse> GetChangedEntryPointsAsync(DateTime BeginTime,
        DateTime EndTime, string Token)
    {
        var inValue = new GetChangedEntryPointsRequest();
        inValue.BeginTime = BeginTime;
        inValue.EndTime = EndTime;
        inValue.Token = Token;
        return ((IOrionPro)this).GetChangedEntryPointsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetChangedAccessLevelsResponse> IOrionPro.GetChangedAccessLevelsAsync(
        GetChangedAccessLevelsRequest request) => base.Channel.GetChangedAccessLevelsAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetChangedAccessLevelsResponse> GetChangedAccessLevelsAsync(DateTime BeginTime,
        DateTime EndTime, string Token)
    {
        var inValue = new GetChangedAccessLevelsRequest();
        inValue.BeginTime = BeginTime;
        inValue.EndTime = EndTime;
        inValue.Token = Token;
        return ((IOrionPro)this).GetChangedAccessLevelsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetChangedAccessLevelItemsResponse> IOrionPro.GetChangedAccessLevelItemsAsync(
        GetChangedAccessLevelItemsRequest request) => base.Channel.GetChangedAccessLevelItemsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetChangedAccessLevelItemsResponse> GetChangedAccessLevelItemsAsync(DateTime BeginTime,
        DateTime EndTime, string Token)
    {
        var inValue = new GetChangedAccessLevelItemsRequest();
        inValue.BeginTime = BeginTime;
        inValue.EndTime = EndTime;
        inValue.Token = Token;
        return ((IOrionPro)this).GetChangedAccessLevelItemsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetChangedTimeWindowsResponse> IOrionPro.GetChangedTimeWindowsAsync(
        GetChangedTimeWindowsRequest request) => base.Channel.GetChangedTimeWindowsAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetChangedTimeWindowsResponse> GetChangedTimeWindowsAsync(DateTime BeginTime,
        DateTime EndTime, string Token)
    {
        var inValue = new GetChangedTimeWindowsRequest();
        inValue.BeginTime = BeginTime;
        inValue.EndTime = EndTime;
        inValue.Token = Token;
        return ((IOrionPro)this).GetChangedTimeWindowsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetChangedTimeIntervalsResponse> IOrionPro.GetChangedTimeIntervalsAsync(
        GetChangedTimeIntervalsRequest request) => base.Channel.GetChangedTimeIntervalsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetChangedTimeIntervalsResponse> GetChangedTimeIntervalsAsync(DateTime BeginTime,
        DateTime EndTime, string Token)
    {
        var inValue = new GetChangedTimeIntervalsRequest();
        inValue.BeginTime = BeginTime;
        inValue.EndTime = EndTime;
        inValue.Token = Token;
        return ((IOrionPro)this).GetChangedTimeIntervalsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetCamerasResponse> IOrionPro.GetCamerasAsync(GetCamerasRequest request) =>
        base.Channel.GetCamerasAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetCamerasResponse> GetCamerasAsync(string Token)
    {
        var inValue = new GetCamerasRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetCamerasAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetCarsResponse> IOrionPro.GetCarsAsync(GetCarsRequest request) => base.Channel.GetCarsAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetCarsResponse> GetCarsAsync(string Token)
    {
        var inValue = new GetCarsRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetCarsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetCarByIdResponse> IOrionPro.GetCarByIdAsync(GetCarByIdRequest request) =>
        base.Channel.GetCarByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetCarByIdResponse> GetCarByIdAsync(int Id, string Token)
    {
        var inValue = new GetCarByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetCarByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddCarResponse> IOrionPro.AddCarAsync(AddCarRequest request) => base.Channel.AddCarAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<AddCarResponse> AddCarAsync(TCarData Car, string Token)
    {
        var inValue = new AddCarRequest();
        inValue.Car = Car;
        inValue.Token = Token;
        return ((IOrionPro)this).AddCarAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteCarResponse> IOrionPro.DeleteCarAsync(DeleteCarRequest request) =>
        base.Channel.DeleteCarAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<DeleteCarResponse> DeleteCarAsync(TCarData Car, string Token)
    {
        var inValue = new DeleteCarRequest();
        inValue.Car = Car;
        inValue.Token = Token;
        return ((IOrionPro)this).DeleteCarAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdateCarResponse> IOrionPro.UpdateCarAsync(UpdateCarRequest request) => base.Channel.UpdateCarAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    public Task<UpdateCarResponse> UpdateCarAsync(TCarData Car, string Token)
    {
        var inValue = new UpdateCarRequest();
        inValue.Car = Car;
        inValue.Token = Token;
        return ((IOrionPro)this).UpdateCarAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddPersonCarResponse> IOrionPro.AddPersonCarAsync(AddPersonCarRequest request) =>
        base.Channel.AddPersonCarAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<AddPersonCarResponse> AddPersonCarAsync(TCarData Car, TPersonData Person, string Token)
    {
        var inValue = new AddPersonCarRequest();
        inValue.Car = Car;
        inValue.Person = Person;
        inValue.Token = Token;
        return ((IOrionPro)this).AddPersonCarAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeletePersonCarResponse> IOrionPro.DeletePersonCarAsync(DeletePersonCarRequest request) =>
        base.Channel.DeletePersonCarAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<DeletePersonCarResponse> DeletePersonCarAsync(TCarData Car, TPersonData Person, string Token)
    {
        var inValue = new DeletePersonCarRequest();
        inValue.Car = Car;
        inValue.Person = Person;
        inValue.Token = Token;
        return ((IOrionPro)this).DeletePersonCarAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPersonCarsResponse> IOrionPro.GetPersonCarsAsync(GetPersonCarsRequest request) =>
        base.Channel.GetPersonCarsAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    public Task<GetPersonCarsResponse> GetPersonCarsAsync(TPersonData Person, string Token)
    {
        var inValue = new GetPersonCarsRequest();
        inValue.Person = Person;
        inValue.Token = Token;
        return ((IOrionPro)this).GetPersonCarsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetCarPersonsResponse> IOrionPro.GetCarPersonsAsync(GetCarPersonsRequest request) =>
        base.Channel.GetCarPersonsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetCarPersonsResponse> GetCarPersonsAsync(TCarData Car, string Token)
    {
        var inValue = new GetCarPersonsRequest();
        inValue.Car = Car;
        inValue.Token = Token;
        return ((IOrionPro)this).GetCarPersonsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetThingsResponse> IOrionPro.GetThingsAsync(GetThingsRequest request) => base.Channel.GetThingsAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetThingsResponse> GetThingsAsync(string Token)
    {
        var inValue = new GetThingsRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetThingsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetThingByIdResponse> IOrionPro.GetThingByIdAsync(GetThingByIdRequest request) =>
        base.Channel.GetThingByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetThingByIdResponse> GetThingByIdAsync(int Id, string Token)
    {
        var inValue = new GetThingByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetThingByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddThingResponse> IOrionPro.AddThingAsync(AddThingRequest request) => base.Channel.AddThingAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<AddThingResponse> AddThingAsync(TThingData Thing, string Token)
    {
        var inValue = new AddThingRequest();
        inValue.Thing = Thing;
        inValue.Token = Token;
        return ((IOrionPro)this).AddThingAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteThingResponse> IOrionPro.DeleteThingAsync(DeleteThingRequest request) =>
        base.Channel.DeleteThingAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<DeleteThingResponse> DeleteThingAsync(TThingData Thing, string Token)
    {
        var inValue = new DeleteThingRequest();
        inValue.Thing = Thing;
        inValue.Token = Token;
        return ((IOrionPro)this).DeleteThingAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdateThingResponse> IOrionPro.UpdateThingAsync(UpdateThingRequest request) =>
        base.Channel.UpdateThingAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<UpdateThingResponse> UpdateThingAsync(TThingData Thing, string Token)
    {
        var inValue = new UpdateThingRequest();
        inValue.Thing = Thing;
        inValue.Token = Token;
        return ((IOrionPro)this).UpdateThingAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddPersonThingResponse> IOrionPro.AddPersonThingAsync(AddPersonThingRequest request) =>
        base.Channel.AddPersonThingAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<AddPersonThingResponse> AddPersonThingAsync(TThingData Thing, TPersonData Person, string Token)
    {
        var inValue = new AddPersonThingRequest();
        inValue.Thing = Thing;
        inValue.Person = Person;
        inValue.Token = Token;
        return ((IOrionPro)this).AddPersonThingAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeletePersonThingResponse> IOrionPro.DeletePersonThingAsync(DeletePersonThingRequest request) =>
        base.Channel.DeletePersonThingAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<DeletePersonThingResponse> DeletePersonThingAsync(TThingData Thing, TPersonData Person,
        string Token)
    {
        var inValue = new DeletePersonThingRequest();
        inValue.Thing = Thing;
        inValue.Person = Person;
        inValue.Token = Token;
        return ((IOrionPro)this).DeletePersonThingAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetPersonThingsResponse> IOrionPro.GetPersonThingsAsync(GetPersonThingsRequest request) =>
        base.Channel.GetPersonThingsAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetPersonThingsResponse> GetPersonThingsAsync(TPersonData Person, string Token)
    {
        var inValue = new GetPersonThingsRequest();
        inValue.Person = Person;
        inValue.Token = Token;
        return ((IOrionPro)this).GetPersonThingsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetLoginTokenResponse> IOrionPro.GetLoginTokenAsync(GetLoginTokenRequest request) =>
        base.Channel.GetLoginTokenAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetLoginTokenResponse> GetLoginTokenAsync(string Login, string Md5Passw)
    {
        var inValue = new GetLoginTokenRequest();
        inValue.Login = Login;
        inValue.Md5Passw = Md5Passw;
        return ((IOrionPro)this).GetLoginTokenAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<ExtendTokenExpirationResponse> IOrionPro.ExtendTokenExpirationAsync(
        ExtendTokenExpirationRequest request) => base.Channel.ExtendTokenExpirationAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<ExtendTokenExpirationResponse> ExtendTokenExpirationAsync(string Token)
    {
        var inValue = new ExtendTokenExpirationRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).ExtendTokenExpirationAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetItemsForLoginResponse> IOrionPro.GetItemsForLoginAsync(GetItemsForLoginRequest request) =>
        base.Channel.GetItemsForLoginAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetItemsForLoginResponse> GetItemsForLoginAsync(string Token, string Login, TItem[] Items)
    {
        var inValue = new GetItemsForLoginRequest();
        inValue.Token = Token;
        inValue.Login = Login;
        inValue.Items = Items;
        return ((IOrionPro)this).GetItemsForLoginAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetItemsStatesResponse> IOrionPro.GetItemsStatesAsync(GetItemsStatesRequest request) =>
        base.Channel.GetItemsStatesAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetItemsStatesResponse> GetItemsStatesAsync(string Token, TItem[] Items)
    {
        var inValue = new GetItemsStatesRequest();
        inValue.Token = Token;
        inValue.Items = Items;
        return ((IOrionPro)this).GetItemsStatesAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<ControlItemsResponse> IOrionPro.ControlItemsAsync(ControlItemsRequest request) =>
        base.Channel.ControlItemsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<ControlItemsResponse> ControlItemsAsync(string Token, TItem[] Items, int Command, int Action,
        int PersonId, int PasswordId)
    {
        var inValue = new ControlItemsRequest();
        inValue.Token = Token;
        inValue.Items = Items;
        inValue.Command = Command;
        inValue.Action = Action;
        inValue.PersonId = PersonId;
        inValue.PasswordId = PasswordId;
        return ((IOrionPro)this).ControlItemsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetADCValuesResponse> IOrionPro.GetADCValuesAsync(GetADCValuesRequest request) =>
        base.Channel.GetADCValuesAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetADCValuesResponse> GetADCValuesAsync(DateTime BeginTime, DateTime EndTime, TItem[] Items,
        string Token)
    {
        var inValue = new GetADCValuesRequest();
        inValue.BeginTime = BeginTime;
        inValue.EndTime = EndTime;
        inValue.Items = Items;
        inValue.Token = Token;
        return ((IOrionPro)this).GetADCValuesAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetScriptsResponse> IOrionPro.GetScriptsAsync(GetScriptsRequest request) =>
        base.Channel.GetScriptsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetScriptsResponse> GetScriptsAsync(string Token)
    {
        var inValue = new GetScriptsRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetScriptsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetReaderItemsResponse> IOrionPro.GetReaderItemsAsync(GetReaderItemsRequest request) =>
        base.Channel.GetReaderItemsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetReaderItemsResponse> GetReaderItemsAsync(int ReaderId, int Offset, int Count, string Token)
    {
        var inValue = new GetReaderItemsRequest();
        inValue.ReaderId = ReaderId;
        inValue.Offset = Offset;
        inValue.Count = Count;
        inValue.Token = Token;
        return ((IOrionPro)this).GetReaderItemsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetReaderItemsCountResponse> IOrionPro.GetReaderItemsCountAsync(GetReaderItemsCountRequest request) =>
        base.Channel.GetReaderItemsCountAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetReaderItemsCountResponse> GetReaderItemsCountAsync(int ReaderId, string Token)
    {
        var inValue = new GetReaderItemsCountRequest();
        inValue.ReaderId = ReaderId;
        inValue.Token = Token;
        return ((IOrionPro)this).GetReaderItemsCountAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddReaderItemResponse> IOrionPro.AddReaderItemAsync(AddReaderItemRequest request) =>
        base.Channel.AddReaderItemAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    public Task<AddReaderItemResponse> AddReaderItemAsync(TReaderItem ReaderItem, string Token)
    {
        var inValue = new AddReaderItemRequest();
        inValue.ReaderItem = ReaderItem;
        inValue.Token = Token;
        return ((IOrionPro)this).AddReaderItemAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteReaderItemResponse> IOrionPro.DeleteReaderItemAsync(DeleteReaderItemRequest request) =>
        base.Channel.DeleteReaderItemAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<DeleteReaderItemResponse> DeleteReaderItemAsync(TReaderItem ReaderItem, string Token)
    {
        var inValue = new DeleteReaderItemRequest();
        inValue.ReaderItem = ReaderItem;
        inValue.Token = Token;
        return ((IOrionPro)this).DeleteReaderItemAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetRecognitionChannelsResponse> IOrionPro.GetRecognitionChannelsAsync(
        GetRecognitionChannelsRequest request) => base.Channel.GetRecognitionChannelsAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetRecognitionChannelsResponse> GetRecognitionChannelsAsync(int Offset, int Count,
        string Token)
    {
        var inValue = new GetRecognitionChannelsRequest();
        inValue.Offset = Offset;
        inValue.Count = Count;
        inValue.Token = Token;
        return ((IOrionPro)this).GetRecognitionChannelsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetRecognitionChannelsCountResponse> IOrionPro.GetRecognitionChannelsCountAsync(
        GetRecognitionChannelsCountRequest request) => base.Channel.GetRecognitionChannelsCountAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    public Task<GetRecognitionChannelsCountResponse> GetRecognitionChannelsCountAsync(string Token)
    {
        var inValue = new GetRecognitionChannelsCountRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetRecognitionChannelsCountAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetRecognitionChannelByIdResponse> IOrionPro.GetRecognitionChannelByIdAsync(
        GetRecognitionChannelByIdRequest request) =>
        base.Channel.GetRecognitionChannelByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetRecognitionChannelByIdResponse> GetRecognitionChannelByIdAsync(int Id, string Token)
    {
        var inValue = new GetRecognitionChannelByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetRecognitionChannelByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetAbsenceReasonTypesResponse> IOrionPro.GetAbsenceReasonTypesAsync(
        GetAbsenceReasonTypesRequest request) => base.Channel.GetAbsenceReasonTypesAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    public Task<GetAbsenceReasonTypesResponse> GetAbsenceReasonTypesAsync(string Token)
    {
        var inValue = new GetAbsenceReasonTypesRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetAbsenceReasonTypesAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetAbsenceReasonTypeByIdResponse> IOrionPro.GetAbsenceReasonTypeByIdAsync(
        GetAbsenceReasonTypeByIdRequest request) => base.Channel.GetAbsenceReasonTypeByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetAbsenceReasonTypeByIdResponse> GetAbsenceReasonTypeByIdAsync(int Id, string Token)
    {
        var inValue = new GetAbsenceReasonTypeByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetAbsenceReasonTypeByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddAbsenceReasonTypeResponse> IOrionPro.AddAbsenceReasonTypeAsync(
        AddAbsenceReasonTypeRequest request) => base.Channel.AddAbsenceReasonTypeAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<AddAbsenceReasonTypeResponse> AddAbsenceReasonTypeAsync(
        TAbsenceReasonType AbsenceReasonType, string Token)
    {
        var inValue = new AddAbsenceReasonTypeRequest();
        inValue.AbsenceReasonType = AbsenceReasonType;
        inValue.Token = Token;
        return ((IOrionPro)this).AddAbsenceReasonTypeAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteAbsenceReasonTypeResponse> IOrionPro.DeleteAbsenceReasonTypeAsync(
        DeleteAbsenceReasonTypeRequest request) => base.Channel.DeleteAbsenceReasonTypeAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<DeleteAbsenceReasonTypeResponse> DeleteAbsenceReasonTypeAsync(
        TAbsenceReasonType AbsenceReasonType, string Token)
    {
        var inValue = new DeleteAbsenceReasonTypeRequest();
        inValue.AbsenceReasonType = AbsenceReasonType;
        inValue.Token = Token;
        return ((IOrionPro)this).DeleteAbsenceReasonTypeAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetAbsenceReasonsResponse> IOrionPro.GetAbsenceReasonsAsync(GetAbsenceReasonsRequest request) =>
        base.Channel.GetAbsenceReasonsAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<GetAbsenceReasonsResponse> GetAbsenceReasonsAsync(TPersonData Person, string Token)
    {
        var inValue = new GetAbsenceReasonsRequest();
        inValue.Person = Person;
        inValue.Token = Token;
        return ((IOrionPro)this).GetAbsenceReasonsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddAbsenceReasonResponse> IOrionPro.AddAbsenceReasonAsync(AddAbsenceReasonRequest request) =>
        base.Channel.AddAbsenceReasonAsync(request);

    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public Task<AddAbsenceReasonResponse> AddAbsenceReasonAsync(TAbsenceReason AbsenceReason, string Token)
    {
        var inValue = new AddAbsenceReasonRequest();
        inValue.AbsenceReason = AbsenceReason;
        inValue.Token = Token;
        return ((IOrionPro)this).AddAbsenceReasonAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteAbsenceReasonResponse> IOrionPro.DeleteAbsenceReasonAsync(DeleteAbsenceReasonRequest request) =>
        base.Channel.DeleteAbsenceReasonAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<DeleteAbsenceReasonResponse> DeleteAbsenceReasonAsync(TAbsenceReason AbsenceReason, string Token)
    {
        var inValue = new DeleteAbsenceReasonRequest();
        inValue.AbsenceReason = AbsenceReason;
        inValue.Token = Token;
        return ((IOrionPro)this).DeleteAbsenceReasonAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddExternalEventResponse> IOrionPro.AddExternalEventAsync(AddExternalEventRequest request) =>
        base.Channel.AddExternalEventAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<AddExternalEventResponse> AddExternalEventAsync(TExternalEvent ExternalEvent, string Token)
    {
        var inValue = new AddExternalEventRequest();
        inValue.ExternalEvent = ExternalEvent;
        inValue.Token = Token;
        return ((IOrionPro)this).AddExternalEventAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetRemoteControlCategoriesResponse> IOrionPro.GetRemoteControlCategoriesAsync(
        GetRemoteControlCategoriesRequest request) => base.Channel.GetRemoteControlCategoriesAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetRemoteControlCategoriesResponse> GetRemoteControlCategoriesAsync(string Token)
    {
        var inValue = new GetRemoteControlCategoriesRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetRemoteControlCategoriesAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetBioPrintFromReaderResponse> IOrionPro.GetBioPrintFromReaderAsync(
        GetBioPrintFromReaderRequest request) => base.Channel.GetBioPrintFromReaderAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetBioPrintFromReaderResponse> GetBioPrintFromReaderAsync(int DeviceId, string PrintType,
        string Token)
    {
        var inValue = new GetBioPrintFromReaderRequest();
        inValue.DeviceId = DeviceId;
        inValue.PrintType = PrintType;
        inValue.Token = Token;
        return ((IOrionPro)this).GetBioPrintFromReaderAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<CancelBioPrintReadingResponse> IOrionPro.CancelBioPrintReadingAsync(
        CancelBioPrintReadingRequest request) => base.Channel.CancelBioPrintReadingAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    public Task<CancelBioPrintReadingResponse> CancelBioPrintReadingAsync(int DeviceId, string PrintType,
        string Token)
    {
        var inValue = new CancelBioPrintReadingRequest();
        inValue.DeviceId = DeviceId;
        inValue.PrintType = PrintType;
        inValue.Token = Token;
        return ((IOrionPro)this).CancelBioPrintReadingAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetRoomsResponse> IOrionPro.GetRoomsAsync(GetRoomsRequest request) => base.Channel.GetRoomsAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once UnusedMember.Local
    public Task<GetRoomsResponse> GetRoomsAsync(string Token)
    {
        var inValue = new GetRoomsRequest();
        inValue.Token = Token;
        return ((IOrionPro)this).GetRoomsAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetRoomByIdResponse> IOrionPro.GetRoomByIdAsync(GetRoomByIdRequest request) =>
        base.Channel.GetRoomByIdAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<GetRoomByIdResponse> GetRoomByIdAsync(int Id, string Token)
    {
        var inValue = new GetRoomByIdRequest();
        inValue.Id = Id;
        inValue.Token = Token;
        return ((IOrionPro)this).GetRoomByIdAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<SearchRoomResponse> IOrionPro.SearchRoomAsync(SearchRoomRequest request) =>
        base.Channel.SearchRoomAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    public Task<SearchRoomResponse> SearchRoomAsync(string Name, string Token)
    {
        var inValue = new SearchRoomRequest();
        inValue.Name = Name;
        inValue.Token = Token;
        return ((IOrionPro)this).SearchRoomAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<CreateRoomResponse> IOrionPro.CreateRoomAsync(CreateRoomRequest request) =>
        base.Channel.CreateRoomAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<CreateRoomResponse> CreateRoomAsync(TRoom Room, string Token)
    {
        var inValue = new CreateRoomRequest();
        inValue.Room = Room;
        inValue.Token = Token;
        return ((IOrionPro)this).CreateRoomAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdateRoomResponse> IOrionPro.UpdateRoomAsync(UpdateRoomRequest request) =>
        base.Channel.UpdateRoomAsync(request);

    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    public Task<UpdateRoomResponse> UpdateRoomAsync(TRoom Room, string Token)
    {
        var inValue = new UpdateRoomRequest();
        inValue.Room = Room;
        inValue.Token = Token;
        return ((IOrionPro)this).UpdateRoomAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteRoomResponse> IOrionPro.DeleteRoomAsync(DeleteRoomRequest request) =>
        base.Channel.DeleteRoomAsync(request);

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Local
    // ReSharper disable once UnusedMember.Global
    public Task<DeleteRoomResponse> DeleteRoomAsync(TRoom Room, string Token)
    {
        var inValue = new DeleteRoomRequest();
        inValue.Room = Room;
        inValue.Token = Token;
        return ((IOrionPro)this).DeleteRoomAsync(inValue);
    }

    public virtual Task OpenAsync() => Task.Factory.FromAsync(((ICommunicationObject)this).BeginOpen(null, null),
        ((ICommunicationObject)this).EndOpen);

    private static Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
    {
        if (endpointConfiguration == EndpointConfiguration.IOrionProPort)
        {
            var result = new BasicHttpBinding
            {
                MaxBufferSize = int.MaxValue,
                ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max,
                MaxReceivedMessageSize = int.MaxValue,
                AllowCookies = true
            };
            return result;
        }

        throw new InvalidOperationException($"Не удалось найти конечную точку с именем \"{endpointConfiguration}\".");
    }

    private static EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
    {
        if (endpointConfiguration == EndpointConfiguration.IOrionProPort)
            return new EndpointAddress("http://127.0.0.1:8090/soap/IOrionPro");
        throw new InvalidOperationException($"Не удалось найти конечную точку с именем \"{endpointConfiguration}\".");
    }

    private static Binding GetDefaultBinding() => GetBindingForEndpoint(EndpointConfiguration.IOrionProPort);

    private static EndpointAddress GetDefaultEndpointAddress() => GetEndpointAddress(EndpointConfiguration.IOrionProPort);

    public enum EndpointConfiguration
    {
        IOrionProPort
    }
}
