/*
 * Defines the operations a driver can call on the Punktir-A API. It reads device states and
 * configuration, streams batches of change events, and adds and reads back actions. It also sends
 * control commands for sensors, sensor lines, modes, I/O modules, relays, remote control and
 * outputs. Every control command takes a PunktirCommand, a string transport for the command stream
 * and a cancellation token, and reports its outcome as an HTTP status code. Implementations must
 * be disposed.
 */
using dralaria.driver.punktir_a.module.models;
using dralaria.lib.driver.transport;
using Microsoft.Extensions.Localization;
using System.Net;

namespace dralaria.driver.punktir_a.module.api.interfaces;

public interface IPunktirAApi : IDisposable
{
    public ValueTask<PunktirAStates> GetStates(CancellationToken token);


    /// <summary>
    /// Yields batches of change events asynchronously; a batch may be null, so consumers check each
    /// one before iterating.
    /// </summary>
    public IAsyncEnumerable<List<SystemChanged>?> GetEvents(CancellationToken token);


    /// <summary>
    /// The localizer is passed in so the configuration can be built with localized text.
    /// </summary>
    public ValueTask<InternalConfiguration> GetConfiguration(IStringLocalizer localizer, CancellationToken token);


    /// <summary>
    /// Streams actions asynchronously; an item may be null.
    /// </summary>
    public IAsyncEnumerable<PunktirAction?> GetAction(CancellationToken token);


    public ValueTask AddAction(PunktirAction action);


    /// <summary>
    /// Single-sensor and sensor-line variants share one signature, so the method called, not the
    /// command, selects which target is meant.
    /// </summary>
    public ValueTask<HttpStatusCode> ArmSensor(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    public ValueTask<HttpStatusCode> ArmSensorLine(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    public ValueTask<HttpStatusCode> DisarmSensor(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    public ValueTask<HttpStatusCode> DisarmSensorLine(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    /// <summary>
    /// Automatic and manual mode are separate calls rather than one call with a flag.
    /// </summary>
    public ValueTask<HttpStatusCode> SetAutoMode(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    public ValueTask<HttpStatusCode> SetManualMode(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    public ValueTask<HttpStatusCode> ArmIoModule(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    /// <summary>
    /// The group variants take the same single command as the per-module calls.
    /// </summary>
    public ValueTask<HttpStatusCode> ArmGroupOfIoModules(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    public ValueTask<HttpStatusCode> DisarmIoModule(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    public ValueTask<HttpStatusCode> DisarmGroupOfIoModules(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    public ValueTask<HttpStatusCode> RelayOn(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    public ValueTask<HttpStatusCode> RelayGroupOn(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    public ValueTask<HttpStatusCode> RelayOff(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    public ValueTask<HttpStatusCode> RelayGroupOff(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    /// <summary>
    /// Like the other control calls, the returned status code is the only outcome reported to the
    /// caller.
    /// </summary>
    public ValueTask<HttpStatusCode> SetRemoteControl(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);


    //Активация/деактивация выхода оповещения
    public ValueTask<HttpStatusCode> OutputActivation(PunktirCommand command,
        IBlockingTransport<string> commandStream,
        CancellationToken token);

}
