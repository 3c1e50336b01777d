using System.Net;
using dralaria.driver.rubezh_global.module.models;

namespace dralaria.driver.rubezh_global.module.services.api;

/// <summary>
/// Клиент глобального апи
/// </summary>
public interface IGlobalClient : IDisposable
{
    /// <summary>
    /// Авторизация пользователя
    /// </summary>
    /// <returns>
    /// Ответ содержит токен, который нужен для подключения к другим апи
    /// </returns>
    ValueTask<LoginResponce> Login(ClientCredentials credentials, string address, CancellationToken token);

    /// <summary>
    /// Выход из системы
    /// </summary>
    ValueTask<string> Logout(CancellationToken token);

    /// <summary>
    /// Конфигурация системы
    /// </summary>
    ValueTask<ConfigurationResponce> GetConfiguration(CancellationToken token);

    /// <summary>
    /// Журнал событий
    /// </summary>
    ValueTask<EventResponce> GetEvents(RubezhArchive rubezhArchive, CancellationToken token);

    /// <summary>
    /// Перечень событий и состояний
    /// </summary>
    ValueTask<RubezhCallbackResult> GetStatesAndEvents(int index, CancellationToken token);

    /// <summary>
    /// Перечень состояний
    /// </summary>
    ValueTask<StatesResponce> GetStates(CancellationToken token);

    // === Команды ===

    /// <summary>
    /// Отправка команд.
    /// </summary>
    /// <param name="path">Url</param>
    /// <param name="body">TokenGK: GKCommandData</param>
    /// <param name="token">Токен отмены</param>
    ValueTask<HttpStatusCode> SetConmmand(string path, GKCommandData body, CancellationToken token);

    /// <summary>
    /// Выполнение программных команд устройств (супер-команда)
    /// </summary>
    /// <param name="body">ObjectCommandList: [ sEXECUTE_DEVICE_COMMAND {LogicModuleID: nVal, Command: nVal} ]
    /// </param>
    /// <param name="token">Токен отмены</param>
    ValueTask<HttpStatusCode> ExecuteDeviceCommand(GKHugeCommandData body, CancellationToken token);

    // Сервер Rubezh
    ValueTask<HttpStatusCode> DisableElement(GKCommandData body, CancellationToken token);
    /// <summary>
    /// Enable mirrors DisableElement with the same body type. Callers get a status code, not a
    /// response body.
    /// </summary>
    ValueTask<HttpStatusCode> EnableElement(GKCommandData body, CancellationToken token);

    // ПЦН
    ValueTask<HttpStatusCode> AutomaticRegime(GKCommandData body, CancellationToken token);
    ValueTask<HttpStatusCode> ManualRegime(GKCommandData body, CancellationToken token);
    /// <summary>
    /// The ignore regime is a third mode alongside automatic and manual and uses the same body
    /// type.
    /// </summary>
    ValueTask<HttpStatusCode> GkSetIgnoreRegime(GKCommandData body, CancellationToken token);

    // Пусков
    ValueTask<HttpStatusCode> TurnOnInAutomatic(GKCommandData body, CancellationToken token);
    ValueTask<HttpStatusCode> TurnOff(GKCommandData body, CancellationToken token);
    /// <summary>
    /// The immediate on and off commands are declared separately from TurnOnInAutomatic and
    /// TurnOff.
    /// </summary>
    ValueTask<HttpStatusCode> TurnOnNow(GKCommandData body, CancellationToken token);

    ValueTask<HttpStatusCode> Control(GKCommandData body, CancellationToken token);
    ValueTask<HttpStatusCode> TurnOffNow(GKCommandData body, CancellationToken token);
    ValueTask<HttpStatusCode> Stop(GKCommandData body, CancellationToken token);
    ValueTask<HttpStatusCode> Reset(GKCommandData body, CancellationToken token);

    // Двери GK, С2000-2 (IpUO_GK)
    ValueTask<HttpStatusCode> DoorSetRegimeNorm(GKAltCommandData body, CancellationToken token);
    /// <summary>
    /// Door regime commands take GKAltCommandData rather than GKCommandData, so a body built for
    /// the element or launch commands above cannot be passed here.
    /// </summary>
    ValueTask<HttpStatusCode> DoorSetRegimeOpen(GKAltCommandData body, CancellationToken token);
    ValueTask<HttpStatusCode> DoorSetRegimeClose(GKAltCommandData body, CancellationToken token);
    /// <summary>
    /// Unlike the door regime commands around it, the exit turnstile command takes GKCommandData.
    /// </summary>
    ValueTask<HttpStatusCode> OpenExitTurnstile(GKCommandData body, CancellationToken token);
    /// <summary>
    /// Exit regime uses the same alternate body type as the other door regimes.
    /// </summary>
    ValueTask<HttpStatusCode> DoorSetRegimeOpenExit(GKAltCommandData body, CancellationToken token);

    //USB RUBEZH
    ValueTask<HttpStatusCode> OpenSKDZone(GKAltCommandData body, CancellationToken token);
    /// <summary>
    /// Zone open and close both take GKAltCommandData. Only the returned HTTP status tells the
    /// caller whether the server accepted the command.
    /// </summary>
    ValueTask<HttpStatusCode> CloseSKDZone(GKAltCommandData body, CancellationToken token);

    /// <summary>
    /// The fire resets take the ordinary GKCommandData body and report only the HTTP status.
    /// </summary>
    ValueTask<HttpStatusCode> ResetFire1(GKCommandData body, CancellationToken token);
    ValueTask<HttpStatusCode> ResetFire2(GKCommandData body, CancellationToken token);
    /// <summary>
    /// ResetAll is the only command taking GKCommandDataReset, so it cannot share a body object
    /// with ResetFire1 or ResetFire2.
    /// </summary>
    ValueTask<HttpStatusCode> ResetAll(GKCommandDataReset body, CancellationToken token);
}
