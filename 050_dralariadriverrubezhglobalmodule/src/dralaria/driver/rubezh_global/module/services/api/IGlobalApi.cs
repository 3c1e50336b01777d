using dralaria.driver.rubezh_global.module.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_global.module.services.api;

/// <summary>
/// Описывает класс бизнес взаимодействия с сервером Глобал Рубеж
/// </summary>
public interface IGlobalApi:IDisposable
{
    /// <summary>
    /// Запрос на получение токена
    /// </summary>

    ValueTask<(bool, string)> Login(string baseUrl, Credentials credentials, CancellationToken token);

    /// <summary>
    /// Зарос на получение конфигурации
    /// </summary>

    IAsyncEnumerable<(string, IUnit?)> GetConfiguration(string startedUid, CancellationToken token);

    /// <summary>
    /// Запрос на получения состояний
    /// </summary>

    ValueTask<ApiStates> GetStates(CancellationToken token);

    /// <summary>
    /// Запрос на получения событий
    /// </summary>
    ValueTask<ApiEvents> GetEvents(string uid, CancellationToken token);

    /// <summary>
    /// Запрос на отправку команды
    /// </summary>
    ValueTask<ApiCommands> SetConmmand(string? path, string uid, GKBaseObjectType devType, CancellationToken token);

    /// <summary>
    /// Работа внутреннего полинга в задаче 2 рода, постоянно отрабатывает
    /// </summary>
    IAsyncEnumerable<object> Poll(CancellationToken token);

    /// <summary>
    /// Runs one StateBit command against the object with this uid and type, passing additionalByte
    /// and name along.
    /// </summary>
    ValueTask ExecuteDeviceCommand(StateBit command, string uid, byte additionalByte, string name, GKBaseObjectType gKBaseObjectType, CancellationToken token);

    /// <summary>
    /// These mode commands address an object by uid and take its type as a plain int, not as
    /// GKBaseObjectType like ExecuteDeviceCommand.
    /// </summary>
    ValueTask Enable(string uid, int objType, CancellationToken token);

    ValueTask Disable(string uid, int objType, CancellationToken token);

    ValueTask AutomaticRegime(string uid, int objType, CancellationToken token);

    ValueTask ManualRegime(string uid, int objType, CancellationToken token);

    ValueTask GkSetIgnoreRegime(string uid, int objType, CancellationToken token);
}
