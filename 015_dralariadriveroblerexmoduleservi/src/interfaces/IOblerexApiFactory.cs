/*
 * Builds the grubber, event and command APIs on one ISprvsrPlusApi; only the event API also takes
 * a ClientWebSocket.
 */
using System.Net.WebSockets;

namespace dralaria.driver.oblerex.module.services.api.interfaces;

public interface IOblerexApiFactory
{
    IGrubberApi GetGrubberApi(ISprvsrPlusApi sprvsrPlusApi);
    IEventApi GetEventApi(ISprvsrPlusApi sprvsrPlusApi, ClientWebSocket webSocket);
    ICommandApi GetCommandApi(ISprvsrPlusApi sprvsrPlusApi);
}
