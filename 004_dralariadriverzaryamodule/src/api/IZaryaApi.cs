/*
 * Defines how the driver talks to a concentrator: it handles actions, reads states and
 * configuration, streams events and sends commands to single items. AddAction accepts actions, and
 * GetAction yields actions as an async stream that the token can end. Connection tests, event
 * reads and commands all use an IBlockingTransport<string> that the caller supplies.
 */
using System.Net;
using dralaria.driver.zarya.module.api.model;
using dralaria.lib.driver.transport;

namespace dralaria.driver.zarya.module.api;

public interface IZaryaApi : IDisposable
       {
              ValueTask AddAction(ZaryaAction action);
              IAsyncEnumerable<ZaryaAction> GetAction(CancellationToken token);

              /// <summary>
              /// Returns the HTTP status of the connection check made over the given transport.
              /// </summary>
              ValueTask<HttpStatusCode> TestConnection(IBlockingTransport<string> cmndStream, CancellationToken token);
              /// <summary>
              /// Both results are nullable, so callers must handle a missing states or
              /// configuration document.
              /// </summary>
              ValueTask<ZaryaStates?> GetStates(CancellationToken token);
              ValueTask<ZaryaConfiguration?> GetConfiguration(CancellationToken token);
              IAsyncEnumerable<SystemChanged> GetEvents(IBlockingTransport<string> cmndStream, CancellationToken token);
              /// <summary>
              /// These commands address one lantern by id, while the Group variants below take a
              /// group id.
              /// </summary>
              ValueTask<HttpStatusCode> LanternOff(int id, IBlockingTransport<string> cmndStream, CancellationToken token);
              ValueTask<HttpStatusCode> LanternDuty(int id, IBlockingTransport<string> cmndStream, CancellationToken token);
              ValueTask<HttpStatusCode> LanternAlarm(int id, IBlockingTransport<string> cmndStream, CancellationToken token);
              ValueTask<HttpStatusCode> LanternGroupOff(int id, IBlockingTransport<string> cmndStream, CancellationToken token);
              ValueTask<HttpStatusCode> LanternGroupDuty(int id, IBlockingTransport<string> cmndStream, CancellationToken token);
              ValueTask<HttpStatusCode> LanternGroupAlarm(int id, IBlockingTransport<string> cmndStream, CancellationToken token);
              /// <summary>
              /// The sensor and relay toggles use the same id-plus-transport shape and also return
              /// an HTTP status.
              /// </summary>
              ValueTask<HttpStatusCode> EnableLightSensor(int id, IBlockingTransport<string> cmndStream, CancellationToken token);
              ValueTask<HttpStatusCode> DisableLightSensor(int id, IBlockingTransport<string> cmndStream, CancellationToken token);
              ValueTask<HttpStatusCode> EnableRelay(int id, IBlockingTransport<string> cmndStream, CancellationToken token);
              ValueTask<HttpStatusCode> DisableRelay(int id, IBlockingTransport<string> cmndStream, CancellationToken token);
       }
