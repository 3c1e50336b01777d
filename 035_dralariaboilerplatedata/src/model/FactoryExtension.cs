using System.Collections.Concurrent;
namespace dralaria.boilerplate.data.model;

using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.models;
using dralaria.boilerplate.data.resources;

/// <summary>
/// Методы расширения для создания сложных объектов, относящихся к домену ACS.
/// </summary>
public static class FactoryExtension
{
    /// <summary>
    /// Each call without a map builds a fresh empty dictionary. This keeps separately created
    /// objects from sharing one extension map, so an entry added for one object never appears on
    /// another.
    /// </summary>
    static IReadOnlyDictionary<string, object> additionalParamsOrDefault(IReadOnlyDictionary<string, object>? additionalParams = null) =>
        additionalParams ?? new ConcurrentDictionary<string, object>();

//Секция для создания объектов
//--- Timezone
    /// <summary>
    /// Создать новый объект <see cref="TimezoneShiftworkInterval"/>
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="start">Начало интервала.</param>
    /// <param name="begin">Начало активного периода.</param>
    /// <param name="end">Окончание активного периода.</param>
    /// <returns></returns>
    public static TimezoneShiftworkInterval CreateTimezoneShiftworkInterval(
        string uid, string name,
        int period, DateTime start, DateTime begin, DateTime end)
        => new(uid, name, period, start, begin, end);

    /// <summary>
    /// Создать новый объект <see cref="TimezoneInterval"/>
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="days">Перечень дней, когда этот интервал срабатывает.</param>
    /// <param name="begin">Начало активного периода.</param>
    /// <param name="end">Окончание активного периода.</param>
    /// <returns></returns>
    public static TimezoneInterval CreateTimezoneInterval(string uid, string name, ActiveDay days, DateTime begin, DateTime end)
        => new(uid, name, days, begin, end);

    /// <summary>
    /// Создать новый объект <see cref="Timezone"/>
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="serialId">Серийный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="intervals">Список *обычных* временных интервалов.</param>
    /// <param name="shiftworkIntervals">Список *сменных* временных интервалов.</param>
    /// <param name="additionalParams">Карта расширений.</param>
    public static Timezone CreateTimezone(
        string uid, int serialId, string name,
        IReadOnlyCollection<TimezoneInterval>? intervals = null,
        IReadOnlyCollection<TimezoneShiftworkInterval>? shiftworkIntervals = null,
        IReadOnlyDictionary<string, object>? additionalParams = null)
        => new(uid, serialId, name,
        intervals ?? [],
        shiftworkIntervals ?? [],
        additionalParamsOrDefault(additionalParams));

//--- Level
    /// <summary>
    /// Создать новый объект <see cref="Level"/>
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="serialId">Серийный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="accessPoints">Список контроллеров, к которым предоставляется доступ.</param>
    /// <param name="additionalParams">Карта расширений.</param>
    public static Level CreateLevel(string uid, int serialId, string name,
            IReadOnlyCollection<AccessPoint>? accessPoints = null,
            IReadOnlyDictionary<string, object>? additionalParams = null)
        => new(uid, serialId, name,
            accessPoints ?? [],
            additionalParamsOrDefault(additionalParams));

//--- AccessPoint
    /// <summary>
    /// Создать новый объект <see cref="AccessPoint"/>
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="timezone">Ссылка на временнУю зону.</param>
    /// <param name="additionalParams">Карта расширений.</param>
    public static AccessPoint CreateAccessPoint(string uid, string name, Timezone timezone,
            IReadOnlyDictionary<string, object>? additionalParams = null)
        => new(uid, name, timezone,
            additionalParamsOrDefault(additionalParams));

//--- Department
    /// <summary>
    /// Создать новый объект <see cref="Department"/>
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="departments">Дочерние подразделения.</param>
    /// <param name="people">Люди, относящиеся к подразделению.</param>
    /// <param name="additionalParams">Карта расширений.</param>
    public static Department CreateDepartment(string uid, string name,
            IReadOnlyCollection<Department>? departments = null,
            IReadOnlyCollection<Person>? people = null,
            IReadOnlyDictionary<string, object>? additionalParams = null)
        => new(uid, name,
            departments ?? [],
            people ?? [],
            additionalParamsOrDefault(additionalParams));

//--- Person
    /// <summary>
    /// Создать новый объект <see cref="Bio"/>.
    /// </summary>
    /// <param name="name">Имя персоны</param>
    /// <param name="surname">Фамилия персоны</param>
    /// <param name="patronymic">Отчество персоны</param>
    /// <returns>Новый объект Bio</returns>
    public static Bio CreateBio(string? name = null, string? surname = null, string? patronymic = null)
        => new(name ?? string.Empty, surname ?? string.Empty, patronymic ?? string.Empty);

    /// <summary>
    /// Создать новый объект <see cref="Properties"/> со значениями по-умолчанию.
    /// </summary>
    public static Properties CreateProperties() => new();

    /// <summary>
    /// Создать новый объект <see cref="Properties"/> со значениями.
    /// </summary>
    /// <param name="isBlocked">Флаг блокировки персоны</param>
    /// <param name="isGuest">Флаг принадлежности персоны к гостям.</param>
    /// <param name="antipassback">Флаг необходимости контроля Anti-pass-back</param>
    /// <param name="begin">Начало срока действия.</param>
    /// <param name="expired">Конец срока действия.</param>
    /// <returns></returns>
    public static Properties CreateProperties(bool isBlocked, bool isGuest,
        bool antipassback, DateTime? begin, DateTime? expired)
        => new(isBlocked, isGuest, antipassback, begin, expired);

    /// <summary>
    /// Создать новый объект <see cref="AccessData"/>
    /// </summary>
    /// <param name="levels">Непустой набор уровней доступа.</param>
    /// <param name="inheritLevels">Набор наследуемых уровней доступа.</param>
    /// <param name="identifiers">Идентификаторы, относущиеся к Person напрямую: например, номер карты или отпечаток пальца.</param>
    /// <exception cref="ArgumentNullException"></exception>
    /// <exception cref="InvalidOperationException"></exception>
    public static AccessData CreateAccessData(
        IReadOnlyCollection<Level>? levels = null,
        IReadOnlyCollection<Level>? inheritLevels = null,
        IReadOnlyCollection<IIdentifier>? identifiers = null)
        => new(levels ?? [], inheritLevels ?? [], identifiers ?? []);

    /// <summary>
    /// Создать новый объект <see cref="AccessData"/>
    /// </summary>
    /// <param name="levels">Непустой набор уровней доступа.</param>
    /// <param name="identifiers">Идентификаторы, относущиеся к Person напрямую: например, номер карты или отпечаток пальца.</param>
    /// <exception cref="ArgumentNullException"></exception>
    /// <exception cref="InvalidOperationException"></exception>
    public static AccessData CreateAccessData(
        IReadOnlyCollection<Level> levels,
        IReadOnlyCollection<IIdentifier> identifiers)
    => new(levels, identifiers);

    /// <summary>
    /// Создать класс <see cref="Person"/>
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="serialId">Серийный идентификатор.</param>
    /// <param name="bio">Детальная информация о персоне.</param>
    /// <param name="properties">Свойства доступа для персоны.</param>
    /// <param name="accessData">Уровни доступа и идентификаторы для доступа (карты - прокс, карты - СКУД, отпечатки пальцев и пр).</param>
    /// <param name="department">Подразделение, к которому относится персона.</param>
    /// <param name="additionalParams">Карта расширений.</param>
    /// <param name="vehicles">Транспортные средства, закрепленные за посетителем.</param>
    /// <returns></returns>
    public static Person CreatePerson(
        string uid, int serialId,
        Bio bio, Properties properties, AccessData accessData,
        Department? department = null,
        IReadOnlyDictionary<string, object>? additionalParams = null,
        IReadOnlyCollection<Vehicle>? vehicles = null)
        => new(uid, serialId, bio, properties, accessData,
            department ?? new Department(),
            additionalParamsOrDefault(additionalParams),
            vehiclesOrDefault(vehicles));

    /// <summary>
    /// A null vehicle list becomes an empty collection, so Person never receives null here.
    /// </summary>
    static IReadOnlyCollection<Vehicle> vehiclesOrDefault(IReadOnlyCollection<Vehicle>? vehicles) =>
        vehicles ?? [];

    /// <summary>
    /// Создать класс <see cref="Vehicle"/>
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="serialId">Серийный идентификатор.</param>
    /// <param name="licensePlate">Номерной знак</param>
    /// <param name="model">Модель транспортного средства</param>
    /// <param name="vin">Бортовой номер транспортного средства</param>
    /// <param name="personExternalId">Идентификатор посетителя в системе-источнике</param>
    /// <param name="additionalParams">Карта расширений.</param>
    /// <returns></returns>
    public static Vehicle CreateVehicle(
        string uid, int serialId,
        string licensePlate, string model, string vin, string personExternalId,
        IReadOnlyDictionary<string, object>? additionalParams = null)
        => new(uid, serialId,
            licensePlate, model, vin, personExternalId,
            additionalParamsOrDefault(additionalParams));

//--- Identifier
    /// <summary>
    /// Создать класс <see cref="Identifier{T}"/>
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="serialId">Серийный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="id">Значение идентификатора.</param>
    /// <returns></returns>
    public static Identifier<T> CreateIdentifier<T>(
        string uid, int serialId,
        string name,
        T id)
        => new(uid, serialId,
            name,
            id);

    /// <summary>
    /// Создать класс <see cref="Identifier{T}"/>
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="serialId">Серийный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="blocked">Флаг блокировки.</param>
    /// <param name="antiPassBack">Флаг контроля Anti-pass-back.</param>
    /// <param name="accessLevels">Уровни доступа.</param>
    /// <param name="inheritAccessLevels">Наследуемые уровни доступа.</param>
    /// <param name="additionalParams">Карта расширений.</param>
    /// <param name="id">Значение идентификатора.</param>
    /// <returns></returns>
    public static Identifier<T> CreateIdentifier<T>(
        string uid, int serialId,
        string name,
        bool blocked, bool antiPassBack,
        IReadOnlyCollection<Level>? accessLevels,
        IReadOnlyCollection<Level>? inheritAccessLevels,
        IReadOnlyDictionary<string, object>? additionalParams,
        T id)
        => new(uid, serialId,
            name, blocked, antiPassBack,
            accessLevels ?? [], inheritAccessLevels ?? [],
            additionalParamsOrDefault(additionalParams),
            id);

//---    Wiegand
    /// <summary>
    /// Создать класс <see cref="Wiegand"/>
    /// </summary>
    /// <param name="facility">Идентификатор партии карт.</param>
    /// <param name="card">Уникальный номер карты.</param>
    /// <param name="size">Размерность в битах.</param>
    /// <see href="http://en.wikipedia.org/wiki/Wiegand_interface"/>
    public static Wiegand CreateWiegand(uint facility, uint card, int size)
        => new(facility, card, size);

//---    Pin
    /// <summary>
    /// Создать класс <see cref="Pin"/>
    /// </summary>
    /// <param name="code">Pin Код для идентификатора.</param>
    public static Pin CreatePin(string code)
        => new(code);

//---    SmartCard
    /// <summary>
    /// Создать класс <see cref="SmartCard"/>
    /// </summary>
    /// <param name="block">Номер блока для работы с идентификатором.</param>
    /// <param name="card">Номер карты.</param>
    /// <param name="keyA">Ключ к сектору A для работы с картой.</param>
    /// <param name="keyB">Ключ к сектору Б для работы с картой.</param>
    public static SmartCard CreateSmartCard(int block, string card, string? keyA = null, string? keyB = null)
        => new(block, card,
            keyA ?? "FFFFFFFFFFFF",
            keyB ?? "FFFFFFFFFFFF");

//---    TouchMemory
    /// <summary>
    /// Создать класс <see cref="TouchMemory"/>
    /// </summary>
    /// <param name="id">Номер TouchMemory-идентификатора.</param>
    public static TouchMemory CreateTouchMemory(string id)
        => new(id);

    /// <summary>
    /// Wraps the raw string as given. Unlike the other identifier factories, this one has no typed
    /// fields to fill in.
    /// </summary>
    public static Unknown CreateUnknown(string data) => new(data);

    /// <summary>
    /// Создать класс <see cref="Picture"/>
    /// </summary>
    /// <param name="type">Тип рисунка.</param>
    /// <param name="resource">Ресурс, содержащий изображение.</param>
    public static Picture CreatePicture(string type, IResource resource) => new(type, resource);

//---    Finger
    /// <summary>
    /// Создать класс <see cref="Finger"/>
    /// </summary>
    /// <param name="id">Номер ресурса, содержащего объект.</param>
    /// <param name="index">Индекс пальца.</param>
    /// <param name="base64">Ресурс в формате Base64.</param>
    public static Finger CreateFinger(string id, int index, string base64)
        => new(id, index,
            new BinaryResource(base64));

//---    Palm
    /// <summary>
    /// Создать класс <see cref="Palm"/>
    /// </summary>
    /// <param name="id">Номер ресурса, содержащего объект.</param>
    /// <param name="index">Идентификатор ладони по сути.</param>
    /// <param name="base64">Ресурс в формате Base64.</param>
    public static Palm CreatePalm(string id, int index, string base64)
        => new(id, index,
            new BinaryResource(base64));

//---    Face
    /// <summary>
    /// Создать класс <see cref="Face"/>
    /// </summary>
    /// <param name="id">Номер ресурса, содержащего объект.</param>
    /// <param name="base64">Ресурс в формате Base64.</param>
    public static Face CreateFace(string id, string base64)
        => new(id, new BinaryResource(base64));

    //Секция создания объектов, связанных с неопределенностью данных

    /// <summary>
    /// Создать класс <see cref="Resource" />
    /// </summary>
    /// <see cref="IResource"/>
    public static Resource CreateResource()
        => new();

    /// <summary>
    /// Создать класс <see cref="Identifier{T}" /> с идентификатором <see cref="Pin" />
    /// Методы-расширения Factory для создания сложных и тривиальных объектов, относящихся к домену ACS.
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="serialId">Серийный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="code">Уникальный код, идентифицирующий Идентификатор.</param>
    /// <param name="blocked">Флаг блокировки идентификатора.</param>
    /// <param name="antiPassBack">Требуется ли контроль правила Anti-pass-back для проходов посетителей.</param>
    /// <param name="accessLevels">Непосредственные уровни доступа данного идентификатора.</param>
    /// <param name="inheritAccessLevels">Наследуемые уровни доступа данного идентификатора.</param>
    /// <param name="additionalParams">Карта дополнительных параметров.</param>
    public static Identifier<Pin> CreatePinIdentifier(
        string uid, int serialId,
        string name, string code,
        bool blocked = false, bool antiPassBack = false,
        IReadOnlyCollection<Level>? accessLevels = null,
        IReadOnlyCollection<Level>? inheritAccessLevels = null,
        IReadOnlyDictionary<string, object>? additionalParams = null)
        => CreateIdentifier(uid, serialId,
            name, blocked, antiPassBack,
            accessLevels, inheritAccessLevels,
            additionalParams,
            CreatePin(code));

    /// <summary>
    /// Создать класс <see cref="Identifier{T}" /> с идентификатором <see cref="Wiegand" />
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="serialId">Серийный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="facility">Партия карт.</param>
    /// <param name="card">Уникальный номер карты.</param>
    /// <param name="size">Размерность карты.</param>
    /// <param name="blocked">Флаг блокировки идентификатора.</param>
    /// <param name="antiPassBack">Требуется ли контроль правила Anti-pass-back для проходов посетителей.</param>
    /// <param name="accessLevels">Непосредственные уровни доступа данного идентификатора.</param>
    /// <param name="inheritAccessLevels">Наследуемые уровни доступа данного идентификатора.</param>
    /// <param name="additionalParams">Карта дополнительных параметров.</param>
    public static Identifier<Wiegand> CreateWiegandIdentifier(
        string uid, int serialId,
        string name, uint facility, uint card, int size,
        bool blocked = false, bool antiPassBack = false,
        IReadOnlyCollection<Level>? accessLevels = null,
        IReadOnlyCollection<Level>? inheritAccessLevels = null,
        IReadOnlyDictionary<string, object>? additionalParams = null)
        => CreateIdentifier(uid, serialId,
            name, blocked, antiPassBack,
            accessLevels, inheritAccessLevels,
            additionalParams,
            CreateWiegand(facility, card, size));

    /// <summary>
    /// Создать класс <see cref="Identifier{T}" /> с идентификатором <see cref="SmartCard" />
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="serialId">Серийный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="block">Номер блока для работы с идентификатором.</param>
    /// <param name="card">Номер карты в блоке.</param>
    /// <param name="keyA">Ключ к ячейкам сектора А.</param>
    /// <param name="keyB">Ключ к ячейкам сектора Б.</param>
    /// <param name="blocked">Флаг блокировки идентификатора.</param>
    /// <param name="antiPassBack">Требуется ли контроль правила Anti-pass-back для проходов посетителей.</param>
    /// <param name="accessLevels">Непосредственные уровни доступа данного идентификатора.</param>
    /// <param name="inheritAccessLevels">Наследуемые уровни доступа данного идентификатора.</param>
    /// <param name="additionalParams">Карта дополнительных параметров.</param>
    public static Identifier<SmartCard> CreateSmartCardIdentifier(
        string uid, int serialId,
        string name, int block, string card, string? keyA = null, string? keyB = null,
        bool blocked = false, bool antiPassBack = false,
        IReadOnlyCollection<Level>? accessLevels = null,
        IReadOnlyCollection<Level>? inheritAccessLevels = null,
        IReadOnlyDictionary<string, object>? additionalParams = null)
        => CreateIdentifier(uid, serialId,
            name, blocked, antiPassBack,
            accessLevels, inheritAccessLevels,
            additionalParams,
            CreateSmartCard(block, card, keyA, keyB));

    /// <summary>
    /// Создать класс <see cref="Identifier{T}" /> с идентификатором <see cref="TouchMemory" />
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="serialId">Серийный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="touchMemoryId">Номер TouchMemory-идентификатора.</param>
    /// <param name="blocked">Флаг блокировки идентификатора.</param>
    /// <param name="antiPassBack">Требуется ли контроль правила Anti-pass-back для проходов посетителей.</param>
    /// <param name="accessLevels">Непосредственные уровни доступа данного идентификатора.</param>
    /// <param name="inheritAccessLevels">Наследуемые уровни доступа данного идентификатора.</param>
    /// <param name="additionalParams">Карта дополнительных параметров.</param>
    public static Identifier<TouchMemory> CreateTouchMemoryIdentifier(
        string uid, int serialId,
        string name, string touchMemoryId,
        bool blocked = false, bool antiPassBack = false,
        IReadOnlyCollection<Level>? accessLevels = null,
        IReadOnlyCollection<Level>? inheritAccessLevels = null,
        IReadOnlyDictionary<string, object>? additionalParams = null) => CreateIdentifier(uid, serialId,
            name, blocked, antiPassBack,
            accessLevels, inheritAccessLevels,
            additionalParams,
            CreateTouchMemory(touchMemoryId));
    /// <summary>
    /// Создать класс <see cref="Identifier{T}" /> с идентификатором <see cref="Picture" />
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="serialId">Серийный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="type">Тип рисунка.</param>
    /// <param name="resource">Ресурс, содержащий изображение.</param>
    /// <param name="blocked">Флаг блокировки идентификатора.</param>
    /// <param name="antiPassBack">Требуется ли контроль правила Anti-pass-back для проходов посетителей.</param>
    /// <param name="accessLevels">Непосредственные уровни доступа данного идентификатора.</param>
    /// <param name="inheritAccessLevels">Наследуемые уровни доступа данного идентификатора.</param>
    /// <param name="additionalParams">Карта дополнительных параметров.</param>
    public static Identifier<Picture> CreatePictureIdentifier(
        string uid, int serialId,
        string name, string type, IResource resource,
        bool blocked = false, bool antiPassBack = false,
        IReadOnlyCollection<Level>? accessLevels = null,
        IReadOnlyCollection<Level>? inheritAccessLevels = null,
        IReadOnlyDictionary<string, object>? additionalParams = null)
        => CreateIdentifier(uid, serialId,
            name, blocked, antiPassBack,
            accessLevels, inheritAccessLevels,
            additionalParams,
            CreatePicture(type, resource));

    /// <summary>
    /// Создать класс <see cref="Identifier{T}" /> с идентификатором <see cref="Finger" />
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="serialId">Серийный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="fingerId">Номер ресурса, содержащего объект.</param>
    /// <param name="index">Индекс пальца.</param>
    /// <param name="base64">Ресурс в формате Base64.</param>
    /// <param name="blocked">Флаг блокировки идентификатора.</param>
    /// <param name="antiPassBack">Требуется ли контроль правила Anti-pass-back для проходов посетителей.</param>
    /// <param name="accessLevels">Непосредственные уровни доступа данного идентификатора.</param>
    /// <param name="inheritAccessLevels">Наследуемые уровни доступа данного идентификатора.</param>
    /// <param name="additionalParams">Карта дополнительных параметров.</param>
    public static Identifier<Finger> CreateFingerIdentifier(
        string uid, int serialId,
        string name, string fingerId, int index, string base64,
        bool blocked = false, bool antiPassBack = false,
        IReadOnlyCollection<Level>? accessLevels = null,
        IReadOnlyCollection<Level>? inheritAccessLevels = null,
        IReadOnlyDictionary<string, object>? additionalParams = null) => CreateIdentifier(uid, serialId,
            name, blocked, antiPassBack,
            accessLevels, inheritAccessLevels,
            additionalParams,
            CreateFinger(fingerId, index, base64));


    /// <summary>
    /// Создать класс <see cref="Identifier{T}" /> с идентификатором <see cref="Face" />
    /// </summary>
    /// <param name="uid">Уникальный идентификатор.</param>
    /// <param name="serialId">Серийный идентификатор.</param>
    /// <param name="name">Наименование.</param>
    /// <param name="faceId">Номер ресурса, содержащего объект.</param>
    /// <param name="base64">Ресурс в формате Base64.</param>
    /// <param name="blocked">Флаг блокировки идентификатора.</param>
    /// <param name="antiPassBack">Требуется ли контроль правила Anti-pass-back для проходов посетителей.</param>
    /// <param name="accessLevels">Непосредственные уровни доступа данного идентификатора.</param>
    /// <param name="inheritAccessLevels">Наследуемые уровни доступа данного идентификатора.</param>
    /// <param name="additionalParams">Карта дополнительных параметров.</param>
    public static Identifier<Face> CreateFaceIdentifier(
        string uid, int serialId,
        string name, string faceId, string base64,
        bool blocked = false, bool antiPassBack = false,
        IReadOnlyCollection<Level>? accessLevels = null,
        IReadOnlyCollection<Level>? inheritAccessLevels = null,
        IReadOnlyDictionary<string, object>? additionalParams = null)
        => CreateIdentifier(uid, serialId,
            name, blocked, antiPassBack,
            accessLevels, inheritAccessLevels,
            additionalParams,
            CreateFace(faceId, base64));

//--- Page + PagedResponse

    /// <summary>
    /// Создать класс <see cref="PageToken"/>
    /// </summary>
    /// <param name="pageSize">Требуемый размер запрашиваемой страницы.</param>
    /// <param name="pageOffset">Смещение запрашиваемой страницы.</param>
    /// <param name="size">Общее количество объектов.</param>
    public static PageToken CreatePageToken(int pageSize, int pageOffset, int size) =>
        new (pageSize, pageOffset, size);

    /// <summary>
    /// Создать класс <see cref="PagedResponse{T}"/>
    /// </summary>
    /// <param name="pageToken">Токен страницы ответа.</param>
    /// <param name="items">Содержимое страницы.</param>
    public static PagedResponse<T> CreatePagedResponse<T>
        (PageToken pageToken, IReadOnlyList<T>? items = null)
    {
        // The page token is passed on unchanged. Its size and offset are not checked against the
        // number of items.
        // A null item list becomes an empty list, so a page with no items still carries its token.
        return new (pageToken, items ?? []);
    }

    /// <summary>
    /// Создать класс <see cref="VerificationRequest{TId, TState}"/>
    /// </summary>
    /// <param name="requestId">Уникальный идентификатор сообщения для последующей идентификации.</param>
    /// <param name="personUid">Уникальный идентификатор посетителя, последний проход которого требуется верифицировать.</param>
    /// <param name="unitUid">Уникальный идентификатор контроллера, через который проходил посетитель.</param>
    /// <param name="identifier">Последний идентификатор, использованный посетителем для прохода.</param>
    /// <param name="stateObject">Любой объект, который требуется вернуть посетителю, в том виде, как он был отправлен ранее.</param>
    /// <param name="timeout">Время ожидания согласования по прошествии которого допускается применить политику по умолчанию.</param>
    public static VerificationRequest<TId, TState> CreateVerificationRequest<TId, TState>(
        Guid requestId, string personUid, string unitUid, TId[] identifier, TState stateObject, int timeout)
        where TId : IIdentifier =>
        new(requestId, personUid, unitUid, identifier, stateObject, timeout);

    /// <summary>
    /// Создать класс <see cref="VerificationResponse{TId, TState}"/>    /// </summary>
    /// <param name="requestId">Уникальный идентификатор сообщения, на который осуществляется ответ.</param>
    /// <param name="verificationResult">Ответ на запрос о верификации.</param>
    /// <param name="personUid">Уникальный идентификатор посетителя, последний проход которого требуется верифицировать.</param>
    /// <param name="unitUid">Уникальный идентификатор контроллера, через который проходил посетитель.</param>
    /// <param name="identifier">Последний идентификатор, использованный посетителем для прохода.</param>
    /// <param name="stateObject">Любой объект, который отправитель требует вернуть в ответе.</param>
    public static VerificationResponse<TId, TState> CreateVerificationResponse<TId, TState>(
        Guid requestId, VerificationResult verificationResult,
        string personUid, string unitUid, TId[] identifier, TState stateObject)
        where TId : IIdentifier =>
        new(requestId, verificationResult, personUid, unitUid, identifier, stateObject);

    /// <summary>
    /// Создать класс <see cref="ReaderResponse"/>
    /// </summary>
    /// <param name="error">Код ошибки.</param>
    /// <param name="message">Сообщение.</param>
    /// <param name="identifiers">Идентификаторы, прочитанные считывателем.</param>
    public static ReaderResponse CreateReaderResponse(DataError error, string message, IIdentifier[]? identifiers = null)
        => new(error, message, identifiers ?? []);

    /// <summary>
    /// Создать класс <see cref="Passage"/>
    /// Методы-расширения Factory для создания сложных и тривиальных объектов, относящихся к модели данных.
    /// </summary>
    /// <param name="personId">Идентификатор персоны, с которой был совершен проход</param>
    /// <param name="regionPassInId">Идентификатор зоны, на которую был совершен проход</param>
    /// <param name="regionPassOutId">Идентификатор зоны, покинутой посетителем</param>
    /// <param name="accessPointId">Идентификатор контроллера, в дверь которого был совершен проход</param>
    /// <param name="passageTime">Дата и время прохода</param>
    /// <param name="id">Номер события в системе. По умолчанию указан 0 и присваавивается на стороне СУБД</param>
    public static Passage CreatePassage(
        string personId,
        string regionPassInId,
        string regionPassOutId,
        string accessPointId,
        string passageTime,
        int id = 0) => new ()
    {
        Id = id,
        PersonId = personId,
        RegionPassInId = regionPassInId,
        RegionPassOutId = regionPassOutId,
        AccessPointId = accessPointId,
        PassageTime = passageTime,
    };

    /// <summary>
    /// Создать класс <see cref="Progression"/>
    /// </summary>
    /// <param name="progress">Прогресс.</param>
    public static Progression CreateProgression(float progress) => Progression.Create(progress);

    /// <summary>
    /// Создать класс <see cref="Progression"/>
    /// </summary>
    /// <param name="progress">Прогресс.</param>
    /// <param name="desc">Описание статуса.</param>
    public static Progression CreateProgression(float progress, string desc) => Progression.Create(progress, desc);

    /// <summary>
    /// Создать класс <see cref="Progression"/>
    /// </summary>
    /// <param name="desc">Описание статуса.</param>
    public static Progression CreateProgression(string desc) => Progression.Create(desc);

    /// <summary>
    /// Создать класс <see cref="Progression"/>
    /// </summary>
    /// <param name="desc">Описание статуса.</param>
    public static Progression CreateProgressionDone(string desc) => Progression.CreateDone(desc);

    /// <summary>
    /// The progress value is always zero here, and the second argument is always false. Only the
    /// error code and the description come from the caller.
    /// </summary>
    public static Progression CreateProgressionError(DataError error, string desc) =>
        new(0, false, error, desc);
}
