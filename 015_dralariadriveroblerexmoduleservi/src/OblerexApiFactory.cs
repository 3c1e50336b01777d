/*
 * Hands out the grubber, event and command wrappers around one supervisor client. Each call
 * returns a new object, given the factory's logger, localizer and options as it needs them.
 */
using System.Net.WebSockets;
using dralaria.driver.oblerex.module.services.api.interfaces;
using dralaria.driver.oblerex.module.services.api.models;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.oblerex.module.services.api;

internal class OblerexApiFactory(
    ILogger<OblerexApiFactory> logger,
    IStringLocalizer<OblerexApiFactory> localizer,
    IOptions<OblerexOptions> options) : IOblerexApiFactory
{
    public IGrubberApi GetGrubberApi(ISprvsrPlusApi sprvsrPlusApi) => new GrubberApi(localizer, sprvsrPlusApi);

    /// <summary>
    /// The event wrapper also gets a web socket, such as the one Connect returns.
    /// </summary>
    public IEventApi GetEventApi(ISprvsrPlusApi sprvsrPlusApi, ClientWebSocket webSocket)
        => new EventApi(logger, localizer, options, sprvsrPlusApi, webSocket);

    public ICommandApi GetCommandApi(ISprvsrPlusApi sprvsrPlusApi) => new CommandApi(logger, sprvsrPlusApi);
}
