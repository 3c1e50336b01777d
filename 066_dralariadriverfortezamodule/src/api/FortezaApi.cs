/*
 * Drives devices on one serial bus through a blocking packet transport. It opens the port lazily
 * through the injected factory, scans addresses 0 to 31 to build device objects, and then runs a
 * polling loop. Commands queued by callers wait in a queue guarded by a one-slot semaphore, and
 * Process drains that queue before each state request. Most reads push a packet and, when the
 * answer is missing or is not five data bytes, push it once more under a fresh 2-second linked
 * cancellation. Every exchange needs the shared transport field, which only Connect or Process
 * set.
 */
using System.Collections.Generic;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.service;
using dralaria.lib.driver.transport;
using dralaria.primitives;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.forteza.module.api.devices;
using dralaria.driver.forteza.module.api.devices.liana;
using dralaria.driver.forteza.module.interfaces;
using dralaria.driver.forteza.module.mapper;
using dralaria.driver.forteza.module.utils;

namespace dralaria.driver.forteza.module.api;
using System.Runtime.CompilerServices;

/// <summary>
/// Each instance owns one transport and one command queue, and Dispose releases the semaphore and
/// the transport together.
/// </summary>
public sealed class FortezaApi  : IFortezaApi
{
    //*************************************************************************
    private const int LogEventId = 150;

    /// <summary>
    /// Used only by Connect and Process to open the serial port with a new FortezaConverter.
    /// </summary>
    private readonly ITransportFactory<IBlockingTransport<FortezaPacket>> _factory;
    private readonly ILogger<FortezaApi> _logger;
    
    /// <summary>
    /// Stays null until Connect or Process succeeds. Every exchange method checks it first and
    /// returns null or an error packet instead of touching the bus.
    /// </summary>
    private IBlockingTransport<FortezaPacket>? _transport = null;
    /// <summary>
    /// FIFO of pending commands. It is read and written only while _semaphore is held, so
    /// concurrent callers and the Process loop never change it at the same time.
    /// </summary>
    private Queue<FortezaReact> _actionsQueue;
    /// <summary>
    /// Guards only the queue. Transport pushes run outside it.
    /// </summary>
    private SemaphoreSlim _semaphore;

    //*************************************************************************
    public FortezaApi(
        ILogger<FortezaApi> logger,
        ITransportFactory<IBlockingTransport<FortezaPacket>> factory
    )
    {
        _factory = factory;
        _logger = logger;
        _actionsQueue = new Queue<FortezaReact>();
        // Initial and maximum count of 1 allow a single holder at a time.
        _semaphore = new SemaphoreSlim(1, 1);
    }

    //*************************************************************************
    public async ValueTask<TransportState> IsConnected(CancellationToken token)
    {
        // With no transport yet, the answer is Dead and no port access happens.
        if (_transport is null)
            return TransportState.Dead;
        
        var state = await _transport.IsAlive(token);
        return state;
    }

    //*************************************************************************
    public void Dispose()
    {
        // The semaphore is disposed first, so a later SendActionToExecute fails in WaitAsync with
        // ObjectDisposedException instead of queueing into an object being torn down.
        _semaphore.Dispose();
        
        // ReSharper disable once NullCoalescingConditionIsAlwaysNotNullAccordingToAPIContract,
        try
        {
            // A NullReferenceException raised while disposing the transport is logged at trace
            // level and not rethrown, so Dispose does not fail for that case.
            _transport?.Dispose();
        }
        catch (NullReferenceException)
        {
            _logger.LogTrace(LogEventId, "transport dispose warning null reference exception");
        }
    }

    //*************************************************************************
    public async ValueTask SendActionToExecute(byte address, Proto.CmdCodes code, CancellationToken token)
    {
        // When the token cancels the wait, nothing is enqueued and Release is not called, because
        // the Defer that releases is created only after the slot is acquired.
        await _semaphore.WaitAsync(token);
        using Defer _ = new(() => _semaphore.Release());

        // The command code becomes the first data byte of a CMD_PAR_EXEC packet, followed by four
        // zero bytes. ExecuteCommand later reads that first byte, so a code of CMD_REMOTE_CONTROL
        // takes its remote-control branch.
        _actionsQueue.Enqueue(new FortezaReact(address, Proto.Commands.CMD_PAR_EXEC, [(byte)code, 0x00, 0x00, 0x00, 0x00], string.Empty));
    }

    //*************************************************************************
    public async ValueTask SendActionToExecute(FortezaReact react, CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        using Defer _ = new(() => _semaphore.Release());

        // The packet is queued as given. ExecuteCommand reads React.Data[0], so the data must hold
        // at least one byte, or the failure surfaces as a logged exception in Process.
        _actionsQueue.Enqueue(react);
    }

    //*************************************************************************
    private async ValueTask<FortezaReact?> GetActionForExecute(CancellationToken token)
    {
        // Removes at most one command per call under the semaphore, so Process calls it in a loop
        // until it returns null.
        await _semaphore.WaitAsync(token);
        using Defer _ = new(() => _semaphore.Release());

        // This count check makes the following TryDequeue always succeed. A null result is the
        // empty-queue signal Process relies on.
        if (_actionsQueue.Count == 0)
            return null;
        
        _actionsQueue.TryDequeue(out var result);
        return result;
    }

    //*************************************************************************
    public async ValueTask<FortezaPacket?> Connect(string port, int speed, CancellationToken token)
    {
        _logger.LogInformation(LogEventId, "Begin connection: {port} : {speed}", port, speed);
        try
        {
            // Only the first call creates the transport. Later calls report ANSWER_CONNECT_ALREADY
            // without comparing the port or speed.
            if (_transport is null)
            {
                _transport = await _factory.ConnectSerialPort(port, speed, new FortezaConverter(), token);
                // The answer is built locally with address 255 and does not come from a device.
                return new(255, Proto.Commands.ANSWER_CONNECT_OK);
            }

            return new(255, Proto.Commands.ANSWER_CONNECT_ALREADY);
        }
        catch (Exception)
        {
            // Any exception from the factory turns into a null result with no exception detail
            // logged. _transport stays null, so a later call can retry.
            _logger.LogWarning(LogEventId, "Connect Warning: Connection exception");
            return null;
        }
    }

    //*************************************************************************
    public async IAsyncEnumerable<IFortezaDevice> LoadConfiguration(
        RootNode<IFortezaApi> root, 
        IStringLocalizer localizer,
        [EnumeratorCancellation] CancellationToken token)
    {
        if (_transport is null)
        {
            // A missing transport throws instead of yielding an empty sequence.
            _logger.LogError(LogEventId, "LoadConfiguration warning: Transport in not initialized");
            throw new CoreException("Transport is not initialized", CoreError.PortNotInitialized); // NOTE not initialized!!!
        }

        // Scans 32 addresses, 0 through 31. A cancelled token ends the loop quietly at the next
        // iteration instead of throwing from here.
        for (byte addr = 0; addr <= 31 && !token.IsCancellationRequested;addr++)
        {
            _logger.LogInformation(LogEventId, "LoadConfiguration: get device by address {0}", addr);
            var request = new FortezaPacket(addr, Proto.Commands.CMD_REQ_AREA_1);

            FortezaPacket? response = null;
            try
            {
                _logger.LogInformation(LogEventId, "LoadConfiguration: get device by address {0} start push", addr);
                try
                {
                    // An ObjectDisposedException that escapes the push is reported as a cancelled
                    // configuration download.
                    response = await tryPushWithResend(addr, request, token);
                }
                catch (ObjectDisposedException)
                {
                    throw new CoreException("Download configuration failed. operation cancelled", CoreError.OperationCanceled);
                }
            }
            catch (TaskCanceledException)
            {
                // A timeout or cancellation at one address counts as no device there, and the scan
                // moves on.
                _logger.LogInformation(LogEventId, "LoadConfiguration: get device by address {0}, port didn't get answer", addr);
                response = null;
            }

            // An answer is accepted only when it has exactly five data bytes, echoes the requested
            // address, and is a valid answer to CMD_REQ_AREA_1. Anything else skips the address
            // without logging.
            if (response is not { Data.Count : 5 } ||
                request.Address != response.Address ||
                !Proto.IsCommandsValidAnswer(_logger, request.Command, (Proto.Answers)response.Command))
                continue;


            // Data[1] is the device type byte. The returned tuple's Item1 selects the switch case
            // below and Item3 is stored as the type name.
            if (!Proto.TryGetMarkerByType(localizer, response.Data[1], out var model))
            {
                _logger.LogInformation(LogEventId, "LoadConfiguration Warning: {0} ", string.Format((string)localizer["DSUnkDevTypeFmt"], addr, response.Data[1]));
                continue;
            }

            var prms = new Dictionary<string, object>()
            {
                { "child_address", addr },
                { "prod_code", response.Data[0] },
                { "prod_type", response.Data[1] },
                { "prod_type_name", model.Item3 }
            };
            // The serial is Data[2] and Data[3] read big-endian and printed as four hex digits.
            // For example, 0x12 and 0x34 give "1234". The FORTEZA_M marker gets no serial.
            if (model.Item1 != "AX_FORTEZA_FORTEZA_M")
            {
                prms.Add("serial",
                    ((ushort)((response.Data[2] << 8) | response.Data[3])).ToString("X4")
                );
            }

            // ok starts true so that models with no extra reads, such as LED, pass the check
            // below. A marker that matches no case leaves newDevice null, and the address is
            // skipped.
            var ok = true;
            IFortezaDevice? newDevice = null;
            switch (model.Item1)
            {
                case "AX_FORTEZA_SENSOR":
                    ok = await tryFillSensorCustomParams(addr, prms, token);
                    if (ok)
                    {
                        // A sensor whose type byte is TYPE_LIANA becomes a LianaDevice. Every
                        // other sensor type becomes a SensorDevice.
                        if ((byte)prms["prod_type"] == (byte)Proto.DeviceTypes.TYPE_LIANA)
                        {
                            newDevice = new LianaDevice(root, prms);
                        }
                        else
                        {
                            newDevice = new SensorDevice(root, prms);
                        }
                    }
                    break;
                case "AX_FORTEZA_SINGLE":
                    (ok, var channelsDefaultActiveState) = await tryFillSingleCustomParams(addr, prms, token);
                    // The device is built before ok is looked at, but a failed read still drops
                    // the address at the ok check below.
                    newDevice = new SingleDevice(root, prms);
                    break;
                case "AX_FORTEZA_DOUBLE":
                    ok = await tryFillDoubleCustomParams(addr, prms, token);
                    if (ok)
                        newDevice = new DoubleDevice(root, prms);
                    break;
                case "AX_FORTEZA_FORTEZA_M":
                    ok = await tryFillFortezaMCustomParams(addr, prms, token);
                    break;
                case "AX_FORTEZA_FORT_K":
                    ok = await tryFillFortKCustomParams(addr, prms, token);
                    break;
                case "AX_FORTEZA_LED":
                    // An LED gets brightness 0 with no further reads from the bus.
                    prms.Add("brightness", 0);
                    newDevice = new LedDevice(root, prms);
                    break;
            }

            // Any failed parameter read logs the localized message and skips the address.
            if (!ok)
            {
                _logger.LogInformation(LogEventId, "LoadConfiguration Warning: Address {0} {1}", addr, localizer["DSReadCfgFailFmt"]);
                continue;
            }

            if (newDevice is null)
                continue;
            // Devices are yielded as they are found, so the caller can handle each one before the
            // scan finishes.
            yield return newDevice;
        }
    }

    public async IAsyncEnumerable<FortezaPacket> Process(
        string port, 
        int speed, 
        IAsyncEnumerable<byte> requests, 
        [EnumeratorCancellation] CancellationToken token)
    {
        // Process can open the port itself when Connect was not called. Unlike Connect, it lets
        // factory exceptions propagate, and it yields the locally built connect-ok packet first.
        if (_transport is null)
        {
            _logger.LogInformation(LogEventId, "Begin connection: {port} : {speed}", port, speed);
            _transport = await _factory.ConnectSerialPort(port, speed, new FortezaConverter(), token);
            yield return new(255, Proto.Commands.ANSWER_CONNECT_OK);
        }

        // Each element of requests is an address to poll, and each element drives one cycle: drain
        // the queue, request state, then pause.
        var enumerator = requests.GetAsyncEnumerator();

        try
        {
            while (await enumerator.MoveNextAsync())
            {
                var address = enumerator.Current;
                var isOkResult = await IsConnected(token);

                // A transport that is not Alive ends the stream with EntryPointNotFoundException.
                if (isOkResult != TransportState.Alive)
                    throw new EntryPointNotFoundException("Transport is not alive");

                token.ThrowIfCancellationRequested();
                // All queued commands run before the state request. A command queued during the
                // drain also runs in this cycle, because the queue is read again after each
                // command.
                var command = await GetActionForExecute(token);

                while (command is not null)
                {
                    FortezaPacket? response = null;
                    try
                    {
                        response = await ExecuteCommand(command, token);
                    }
                    catch (Exception exception)
                    {
                        _logger.LogError(LogEventId,
                            $"Exception in ExecuteCommand: {exception.GetType()} {exception.Message}");
                    }

                    if (response is not null)
                        yield return response;

                    command = await GetActionForExecute(token);
                }

                // The polled address gets a plain CMD_REQ_STATE, and its result is yielded even
                // when it is one of the locally built error packets.
                var data = new FortezaPacket(address, Proto.Commands.CMD_REQ_STATE);
                var stateResult = await ExecuteStateRequest(data, token);
                if (stateResult is not null)
                    yield return stateResult;

                // Waits 500 ms between cycles. Cancelling the token here throws and ends the
                // enumeration.
                await Task.Delay(500, token);
            }
        }
        finally
        {
            // The finally block disposes the request enumerator whether the loop ends normally,
            // throws, or the consumer stops early.
            if (enumerator is not null)
            {
                await enumerator.DisposeAsync();
            }
        }
    }
    //*************************************************************************
    private async ValueTask<FortezaPacket?> ExecuteCommand(FortezaReact command, CancellationToken token)
    {
        // Returns an error packet addressed to the command's device, so Process still yields
        // something for it.
        if (_transport is null)
        {
            // NOTE port je ne initializirovan!!!!!
            return new (command.React.Address, Proto.Commands.ANSWER_TRANSP_ERR);
        }

        FortezaPacket? result = null;

        using var ctsAction = CancellationTokenSource.CreateLinkedTokenSource(token);
        // The command code is the first data byte of the queued packet. For example, CMD_PAR_EXEC
        // packets built by SendActionToExecute carry it there.
        var cmdCode = (Proto.CmdCodes)command.React.Data[0];
        if (cmdCode == Proto.CmdCodes.CMD_REMOTE_CONTROL)
        {
            ctsAction.CancelAfter(1000);
        }
        else
        {
            ctsAction.CancelAfter(2000);
        }
        try
        {
            result = await tryPushWithResend(command.React.Address, command.React, token);

            // For remote control, a null result passes through and Process yields nothing. For any
            // other code, a missing or timed-out answer becomes ANSWER_TRANSP_ERR, so the caller
            // always gets a packet.
            if (cmdCode != Proto.CmdCodes.CMD_REMOTE_CONTROL)
            {
                if (result is null || result.Command == Proto.Commands.ANSWER_TRANSPORT_TIMEOUT)
                {
                    result = new(command.React.Address, Proto.Commands.ANSWER_TRANSP_ERR);
                }
            }
        }
        catch (TaskCanceledException)
        {
            // Cancellation is reported as an error packet instead of being thrown into the Process
            // loop.
            return new(command.React.Address, Proto.Commands.ANSWER_TRANSP_ERR);
        }

        return result;
    }
    
    /// <summary>
    /// Makes up to two attempts. Each passes 300 to Push and uses its own 2-second linked
    /// cancellation. Unlike the resend helpers, it does not check the answer's data length.
    /// </summary>
    private async ValueTask<FortezaPacket?> ExecuteStateRequest(FortezaPacket state, CancellationToken token)
    {
        if (_transport is null)
        {
            // NOTE port je ne initializirovan!!!!!
            return new(state.Address, Proto.Commands.ANSWER_TRANSP_ERR);
        }

        FortezaPacket? result = null;
        try
        {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
            cts.CancelAfter(2000);
            result = await _transport.Push(state, 300, cts.Token);
            if (result is null || result.Command == Proto.Commands.ANSWER_TRANSPORT_TIMEOUT)
            {
                // A 100 ms pause, cancellable by the outer token, comes before the single retry.
                await Task.Delay(100, token);
                using var ctsResend = CancellationTokenSource.CreateLinkedTokenSource(token);
                ctsResend.CancelAfter(2000);
                result = await _transport.Push(state, 300, ctsResend.Token);

                if (result is null || result.Command == Proto.Commands.ANSWER_TRANSPORT_TIMEOUT)
                {
                    // Two failed attempts give ANSWER_GENERAL_ERROR. Cancellation gives
                    // ANSWER_TRANSP_ERR instead, so callers can tell the two apart.
                    result = new(state.Address, Proto.Commands.ANSWER_GENERAL_ERROR);
                }
            }
        }
        catch (TaskCanceledException)
        {
            return new(state.Address, Proto.Commands.ANSWER_TRANSP_ERR);
        }

        return result;
    }

    public async ValueTask<ExtendedState?> CustomPollState(
        IUnit unit,
        RootNode<IFortezaApi> root, 
        IStringLocalizer localizer, 
        FortezaPacket firstPacket,
        List<string> newStates,
        CancellationToken token)
    {
        // Dispatches on the unit's runtime type. firstPacket is used only by the Liana branch, and
        // a unit of any other type gets null.
        switch (unit)
        {
            case DoubleDeviceUnit doubleDeviceUnit:
            {
                var state = await customDoubleDevicePollState(doubleDeviceUnit, newStates, token);
                return state;
            }
            // NOTE dalee lyuboj drugoj specificheskij tip ustrojstva
            case LianaDeviceUnit lianaDeviceUnit:
            {
                var state = await customLianaDevicePollState(lianaDeviceUnit, root, localizer, firstPacket, newStates, token);
                return state;
            }
            case LedDeviceUnit led:
            {
                var state = await customLedDevicePollState(led, newStates, token);
                return state;
            }
        }

        // NOTE vozvrashaet null esli u untiba net svoego event pollera
        return null;
    }

    //*************************************************************************
    private async ValueTask<ExtendedState?> customDoubleDevicePollState(DoubleDeviceUnit device, List<string> newStates, CancellationToken token)
    {
        if (_transport is null)
        {
            // NOTE port je ne initializirovan!!!!!
            return null;
        }

        ExtendedState? _state = null;

        // Only format devices are polled. Any other double device gets null with no bus traffic.
        if (device.IsFormatDevice)
        {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
            cts.CancelAfter(2000);
            // Reads CMD_SRV_STATE with CMD_PAR_READ, passing 1000 to Push under a 2-second linked
            // cancellation. There is no resend.
            var response = await _transport.Push(new(
                    (byte)device.Address, Proto.Commands.CMD_PAR_READ, [(byte)Proto.CmdCodes.CMD_SRV_STATE, 0x00, 0x00, 0x00, 0x00]),
                1000, cts.Token);

            // An answer without exactly five data bytes gives null, and newStates is left
            // unchanged.
            if (response is null || response.Data.Count != 5)
                return null;
            
            // The letter is the low three bits of Data[3]. For example, 0x2D gives 5.
            // tryFillDoubleCustomParams stores it the same way, so the two values are comparable.
            var letter = (response.Data[3] & 0x07);
            if ((_state is null) && (letter != device.Letter))
            {
                // A letter mismatch is only logged. The state is still built from this answer.
                _logger.LogError(LogEventId, $"Device address {device.Address}, Letter is wrong, need update");
            }
            
            _state = new(response.Data, device.IsFormatDevice);
            _state.AppendAlarms(newStates);
        }
        
        return _state;
    }

    private async ValueTask<ExtendedState?> customLianaDevicePollState(
        LianaDeviceUnit liana,
        RootNode<IFortezaApi> root, 
        IStringLocalizer localizer, 
        FortezaPacket firstPacket,
        List<string> newStates,
        CancellationToken token)
    {
        // Acts only on a first packet that is DEV_INIT, DEV_REARM or INFO_ZONE. Anything else
        // returns null without bus traffic.
        if ((firstPacket is null)
            || (firstPacket.Command is not (Proto.Commands.ANSWER_CMD_DEV_INIT or Proto.Commands.ANSWER_CMD_DEV_REARM or Proto.Commands.ANSWER_CMD_INFO_ZONE))
            || (_transport is null))
        {
            return null;
        }

        // When the channel on/off read fails, null is returned before any zone is touched. On
        // success the list holds four entries, one per line.
        var channelsState = await getLianaChannelsOnOffState(firstPacket.Address, token);
        if (channelsState is null)
        {
            return null;
        }

        ExtendedState? _state = null;

        // Empty data, or five bytes with Data[4] equal to 0, means no alarmed line. Each zone then
        // follows its channel: ARMED when on, DISARMED when off. For example, LineAddress 3 reads
        // channelsState[2], so LineAddress must be 1 to 4.
        if (firstPacket.Data.Count == 0 
            || (firstPacket.Data.Count == 5 && firstPacket.Data[4] == 0x00))
        {
            var stateResult = false;
            foreach (var zone in liana.GetChildren().Cast<IFortezaLianaZone>())
            {
                if (channelsState[zone.LineAddress - 1] == Proto.ChannelOnOffState.CH_ON)
                {
                    stateResult = await zone.SetState(
                        root.DataBus,
                        "ARMED",
                        true,
                        localizer,
                        true,
                        token);
                }
                else
                {
                    stateResult = await zone.SetState(
                        root.DataBus,
                        "DISARMED",
                        true,
                        localizer, 
                        true,
                        token);
                }

                // NOTE Сохранение состояния зоны ApLiana
                if (stateResult)
                {
                    // A zone's current states are written to the data bus only when SetState
                    // reports true.
                    await root.DataBus.Write(zone.ListCurrentStates, token);
                }
            }
        }
        else
        {
            // One alarm flag per line, 1 through 4. Data[4] is a 1-based line number, so 2 marks
            // alrmStates[1], and a value outside 1 to 4 throws.
            var alrmStates = new bool[] {false, false, false, false};
            alrmStates[firstPacket.Data[4] - 1] = true;

            // First needs a child whose LineAddress equals the alarmed line.
            var zone = liana.GetChildren().OfType<IFortezaLianaZone>().First(c => c.LineAddress == firstPacket.Data[4]);
            if (zone is null)
            {
                throw new CoreException("Tree structure is invalid", CoreError.NotFound);
            }
            var writeResult = await zone.SetState(
                root.DataBus,
                "ALARM",
                true,
                localizer,
                true,
                token);

            // NOTE Сохранение состояния зоны ApLiana
            if (writeResult)
            {
                await root.DataBus.Write(zone.ListCurrentStates, token);
            }

            // Sends one extra state request for each line above the first alarmed one. Data[4] = 2
            // gives two requests, and Data[4] = 4 gives none.
            for (int zoneIndex = firstPacket.Data[4]; zoneIndex < 4; zoneIndex++)
            {
                var stateResult = await ExecuteStateRequest(
                    new(firstPacket.Address, Proto.Commands.CMD_REQ_STATE),
                    token);

                // A failed or errored request is skipped, and the loop goes on to the next one.
                if (stateResult is null
                    || stateResult.Command is Proto.Commands.ANSWER_TRANSPORT_TIMEOUT
                        or Proto.Commands.ANSWER_GENERAL_ERROR
                        or Proto.Commands.ANSWER_TRANSP_ERR)
                    continue;

                // An answer naming another line marks that line's flag and sets that zone to
                // ALARM.
                if (stateResult is not null
                    && stateResult?.Data.Count != 0
                    && !(stateResult?.Data.Count == 5 && stateResult.Data[4] == 0x00) )
                {
                    var zoneAlrm = liana.GetChildren().OfType<IFortezaLianaZone>().First(c => c.LineAddress == stateResult?.Data[4]);
                    if (zoneAlrm is null || stateResult is null)
                    {
                        throw new CoreException("Tree structure is invalid", CoreError.NotFound);
                    }
                    alrmStates[stateResult.Data[4] - 1] = true;
                    var stateResultAlrm = await zoneAlrm.SetState(
                        root.DataBus,
                        "ALARM",
                        true,
                        localizer,
                        true,
                        token);

                    // NOTE Сохранение состояния зоны ApLiana
                    if (stateResultAlrm)
                    {
                        await root.DataBus.Write(zoneAlrm.ListCurrentStates, token);
                    }
                }
                else
                {
                    // An answer with no alarmed line sets every child, including those just set to
                    // ALARM, to ARMED. It then returns at once, skipping the pass over the
                    // remaining lines.
                    foreach (var child in liana.GetChildren())
                    {
                        var armedResult = await child.SetState(
                            root.DataBus,
                            "ARMED",
                            true,
                            localizer,
                            true,
                            token);

                        // NOTE Сохранение состояния зоны ApLiana
                        if (armedResult)
                        {
                            await root.DataBus.Write(child.ListCurrentStates, token);
                        }
                    }

                    return null;
                }
            }

            // NOTE videlit sostoyanie ne alarmnyh zon
            for (var i = 0; i < alrmStates.Length; ++i)
            {
                if (alrmStates[i])
                    continue;

                var zoneOther = liana.GetChildren().OfType<IFortezaLianaZone>().First(c => c.LineAddress == i + 1);
                if (zoneOther is null)
                {
                    throw new CoreException("Tree structure is invalid", CoreError.NotFound);
                }

                if (channelsState is null)
                {
                    var otherResult = await zoneOther.SetState(
                        root.DataBus,
                        "ARMED",
                        true,
                        localizer,
                        true,
                        token);

                    // NOTE Сохранение состояния зоны ApLiana
                    if (otherResult)
                    {
                        await root.DataBus.Write(zoneOther.ListCurrentStates, token);
                    }
                    continue;
                }

                if (channelsState[i] == Proto.ChannelOnOffState.CH_ON)
                {
                    var otherResult = await zoneOther.SetState(
                        root.DataBus,
                        "ARMED",
                        true,
                        localizer,
                        true,
                        token);

                    // NOTE Сохранение состояния зоны ApLiana
                    if (otherResult)
                    {
                        await root.DataBus.Write(zoneOther.ListCurrentStates, token);
                    }
                }
                else
                {
                    var otherResult = await zoneOther.SetState(
                        root.DataBus,
                        "DISARMED",
                        true,
                        localizer,
                        true,
                        token);

                    // NOTE Сохранение состояния зоны ApLiana
                    if (otherResult)
                    {
                        await root.DataBus.Write(zoneOther.ListCurrentStates, token);
                    }
                }
            }
        }

        // Zone states are written through the data bus, and every path of this method returns
        // null.
        return _state;
    }

    private async ValueTask<ExtendedState?> customLedDevicePollState(LedDeviceUnit device, List<string> newStates, CancellationToken token)
    {
        if (_transport is null)
        {
            // NOTE port je ne initializirovan!!!!!
            return null;
        }

        ExtendedState? stateAnswer = null;

        // Only exact multiples of 10 from 0 to 100 add a BRIGHTNESS state name. Any other value
        // adds nothing, and the method returns null in every case.
        switch (device.Brightness)
        {
            case 0:
                {
                    newStates.Add("BRIGHTNESS_0");
                    break;
                }
            case 10:
                {
                    newStates.Add("BRIGHTNESS_10");
                    break;
                }
            case 20:
                {
                    newStates.Add("BRIGHTNESS_20");
                    break;
                }
            case 30:
                {
                    newStates.Add("BRIGHTNESS_30");
                    break;
                }
            case 40:
                {
                    newStates.Add("BRIGHTNESS_40");
                    break;
                }
            case 50:
                {
                    newStates.Add("BRIGHTNESS_50");
                    break;
                }
            case 60:
                {
                    newStates.Add("BRIGHTNESS_60");
                    break;
                }
            case 70:
                {
                    newStates.Add("BRIGHTNESS_70");
                    break;
                }
            case 80:
                {
                    newStates.Add("BRIGHTNESS_80");
                    break;
                }
            case 90:
                {
                    newStates.Add("BRIGHTNESS_90");
                    break;
                }
            case 100:
                {
                    newStates.Add("BRIGHTNESS_100");
                    break;
                }
        }

        return stateAnswer;
    }

    /// <summary>
    /// CH_ON maps to 0x21, which has bit 5 set. Any other state maps to 0x01, which does not.
    /// getLianaChannelsOnOffState reads bit 5 back, so a written state is read as the same state.
    /// </summary>
    internal static byte ChannelStateToByte(Proto.ChannelOnOffState state) => state switch
    {
        Proto.ChannelOnOffState.CH_ON => 0x21,
        _ => 0x01
    };

    /// <summary>
    /// Reads all four channels first so the three untouched channels keep their current values in
    /// the write. chID is 1-based, from 1 to 4.
    /// </summary>
    private async ValueTask<List<byte>?> executeChannelsOnOff(byte address, byte chID, Proto.ChannelOnOffState newChState, CancellationToken token)
    {
        if (_transport is null)
        {
            // NOTE port je ne initializirovan!!!!!
            return null;
        }
        var state = await getLianaChannelsOnOffState(address, token);
        if (state is null)
            return null;

        state[chID - 1] = newChState;

        // The save is queued rather than sent, so it reaches the device only when Process next
        // drains the queue.
        await SendActionToExecute(new(address, Proto.Commands.CMD_PAR_SAVE,
        [
            (byte)Proto.CmdCodes.CMD_SRV_CH_ONOFF,
            ChannelStateToByte(state[0]),
            ChannelStateToByte(state[1]),
            ChannelStateToByte(state[2]),
            ChannelStateToByte(state[3])
        ], ""), token);

        // An empty list means the write was queued. Null means there was no transport or the
        // channel read failed.
        return [];
    }
    
    public async ValueTask<List<byte>?> EnableLianaChannel(byte address, byte chID, CancellationToken token)
    {
        // Thin wrapper that turns channel chID of the device at address on.
        var result = await executeChannelsOnOff(address, chID, Proto.ChannelOnOffState.CH_ON, token);
        return result;
    }
    
    public async ValueTask<List<byte>?> DisableLianaChannel(byte address, byte chID, CancellationToken token)
    {
        // Thin wrapper that turns channel chID of the device at address off.
        var result = await executeChannelsOnOff(address, chID, Proto.ChannelOnOffState.CH_OFF, token);
        return result;
    }

    //*************************************************************************
    private async ValueTask<(bool, List<Tuple<bool, bool, byte, byte>>?)> tryFillSingleCustomParams(
        byte addr,
        Dictionary<string, object> prms,
        CancellationToken token
    )
    {
        if (_transport is null)
        {
            // NOTE port je ne initializirovan!!!!!
            return (false, null);
        }

        // The order of these nine reads fixes the indices used below. Index 0 is the default
        // active mask, 1 is the PC mask, 2 is the control mode, 3 to 5 are thresholds, and 6 to 8
        // are gains.
        var requests = new List<byte>() { 
            (byte)Proto.CmdCodes.CMD_SRV_DEF_ACT,
            (byte)Proto.CmdCodes.CMD_SRV_PC_ACT,
            (byte)Proto.CmdCodes.CMD_SRV_CTRL_MODE,

            (byte)Proto.CmdCodes.CMD_SRV_TH_A1,
            (byte)Proto.CmdCodes.CMD_SRV_TH_A2,
            (byte)Proto.CmdCodes.CMD_SRV_TH_B,

            (byte)Proto.CmdCodes.CMD_SRV_GAIN_A1,
            (byte)Proto.CmdCodes.CMD_SRV_GAIN_A2,
            (byte)Proto.CmdCodes.CMD_SRV_GAIN_B,
        };

        var answers = new List<FortezaPacket>();
        foreach (var cmd in requests)
        {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
            cts.CancelAfter(2000);

            // Passes 160 to Push with a 2-second cancellation and no resend. A single bad answer
            // aborts the whole fill.
            var response = await _transport.Push(new (
                addr, 
                Proto.Commands.CMD_PAR_READ, 
                [cmd, 0x00, 0x00, 0x00, 0x00]),
                160, 
                cts.Token);

            if (response is null || response.Data.Count != 5)
                return (false, null);
            answers.Add(response);
        }

        // ctrl_mode is stored as the masked value, 0 or 128, not as a boolean. antimask is "1" or
        // "0" from bit 6.
        prms.Add("ctrl_mode", (answers[2].Data[2] & 0x80));
        prms.Add("antimask", ((answers[2].Data[2] & 0x40) > 0) ? "1" : "0");

        // Builds a 12-bit mask from the low nibble of Data[3] and all of Data[4]. For example,
        // 0x05 and 0x21 give 0x521, so zone indices 0, 5, 8 and 10 are active.
        var activeAuto = (ushort)(answers[0].Data[4] | ((answers[0].Data[3] & 0x0F) << 8));
        var activePC = (ushort)(answers[1].Data[4] | ((answers[1].Data[3] & 0x0F) << 8));
        // Bytes 1 to 4 of three answers give twelve values, one per zone index. The gains list is
        // built the same way.
        var tresholds = answers.GetRange(3, 3)
                               .SelectMany(a => a.Data.GetRange(1, 4))
                               .ToList();
        var gains = answers.GetRange(6, 3)
                           .SelectMany(a => a.Data.GetRange(1, 4))
                           .ToList();
        // Each zone becomes a tuple of auto-active, PC-active, threshold and gain. The tuples are
        // returned, not added to prms.
        var activeZones = Enumerable.Range(0, 12)
            .Select(i => new Tuple<bool, bool, byte, byte>(
                (activeAuto & (1 << i)) != 0, 
                (activePC & (1 << i)) != 0,
                tresholds[i],
                gains[i]))
            .ToList();

        return (true, activeZones);
    }

    //*************************************************************************
    private async ValueTask<bool> tryFillDoubleCustomParams(
        byte addr,
        Dictionary<string, object> prms,
        CancellationToken token
    )
    {
        var cdata = await tryParReadWithResend(addr, (byte)Proto.CmdCodes.CMD_SRV_STATE, 0, 0, 0, 0, token);
        if (cdata is not null)
        {
            // The letter is the low three bits of Data[3], giving 0 to 7.
            prms.Add("letter", (cdata[3] & 0x07));
            return true;
        }

        return false;
    }

    //*************************************************************************
     private async ValueTask<bool> tryFillFortezaMCustomParams(
        byte addr,
        Dictionary<string, object> prms,
        CancellationToken token
    )
    {
        // Both reads run even when the first fails. Success requires both.
        var cfgData1 = await tryParReadWithResend(addr, (byte)Proto.CmdCodes.CMD_REQ_AREA_1, 0, 0, 0, 0, token);
        var cfgData2 = await tryParReadWithResend(addr, (byte)Proto.CmdCodes.CMD_REQ_AREA_2, 0, 0, 0, 0, token);
        if (cfgData1 is not null && cfgData2 is not null)
        {
            // sw_ver is bytes 1 and 2 in decimal, such as "3.12". The letter is the low three bits
            // of Data[2] plus 1, giving 1 to 8, so Data[2] = 0x03 gives 4.
            prms.Add("sw_ver", $"{cfgData1[1]}.{cfgData1[2]}");
            prms.Add("letter", (cfgData2[2] & 0x07) + 1);
            return true;
        }

        return false;
    }

    //*************************************************************************
    private async ValueTask<bool> tryFillFortKCustomParams(
        byte addr,
        Dictionary<string, object> prms,
        CancellationToken token
    )
    {
        // Sends CMD_REQ_AREA_1 as the first parameter byte and CMD_SRV_ZONE as the second.
        // h_version comes from bytes 3 and 4, such as "2.7".
        var cdata = await tryParReadWithResend(addr, (byte)Proto.CmdCodes.CMD_REQ_AREA_1, (byte)Proto.CmdCodes.CMD_SRV_ZONE, 0, 0, 0, token);
        if (cdata is not null)
        {
            prms.Add("h_version", $"{cdata[3]:D}.{cdata[4]:D}");
            return true;
        }

        return false;
    }

    //*************************************************************************
    private async ValueTask<bool> tryFillSensorCustomParams(
        byte addr,
        Dictionary<string, object> prms,
        CancellationToken token
    )
    {
        // All three reads are attempted, but only the hardware version read is required.
        // Sensitivity and pulse period are added only when their reads succeed.
        var sensAnsData = await tryParReadWithResend(addr, (byte)Proto.CmdCodes.CMD_SRV_SENS0, 0, 0, 0, 0, token);
        var hVersionData = await tryParReadWithResend(addr, (byte)Proto.CmdCodes.CMD_SRV_ZONE, 0, 0, 0, 0, token);
        var pulsePeriod = await tryParReadWithResend(addr, (byte)Proto.CmdCodes.CMD_SRV_TIMER0, 0, 0, 0, 0, token);

        if (hVersionData is null)
            return false;
        
        if(sensAnsData is not null)
        {
            var sensData = sensAnsData.GetRange(1, 4);
            sensData.Reverse();
            // Bytes 1 to 4 are reversed before BitConverter, so on a little-endian host they are
            // read big-endian. For example, 00 00 01 F4 gives 500. A first byte of 0xFF gives 0.
            prms.Add("sensivity", sensAnsData[0] == 0xFF ? 0 : BitConverter.ToInt32(sensData.ToArray(), 0));
        }
        prms.Add("h_version", $"{hVersionData[3]:D}.{hVersionData[4]:D}");
        if(pulsePeriod is not null)
            prms.Add("pulse_period", pulsePeriod[0] != 0xFF ? BitConverter.ToInt16(pulsePeriod.ToArray(), 3) : 0);

        return true;
    }

    /// <summary>
    /// Sends CMD_PAR_READ with the five parameter bytes and returns the five answer data bytes or
    /// null. Each attempt passes 200 to Push under its own 2-second linked cancellation, and
    /// cancellation exceptions reach the caller.
    /// </summary>
    private async ValueTask<List<byte>?> tryParReadWithResend(
        byte addr,
        byte p0, 
        byte p1, 
        byte p2, 
        byte p3, 
        byte p4, 
        CancellationToken token)
    {
        if (_transport is null)
        {
            // NOTE port je ne initializirovan!!!!!
            return null;
        }

        var request = new FortezaPacket(addr, Proto.Commands.CMD_PAR_READ, [p0, p1, p2, p3, p4]);
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        cts.CancelAfter(2000);
        var response = await _transport.Push(request, 200, cts.Token);

        if (response is null || response.Data.Count != 5)
        {
            using var ctsResend = CancellationTokenSource.CreateLinkedTokenSource(token);
            ctsResend.CancelAfter(2000);
            response = await _transport.Push(request, 200, ctsResend.Token);

            // Two missing or malformed answers give null, which the fill helpers treat as a failed
            // read.
            if (response is null || response.Data.Count != 5)
                return null;
        }

        return response.Data;
    }

    /// <summary>
    /// Same two-attempt shape as the read helper, but sends CMD_PAR_SAVE.
    /// </summary>
    private async ValueTask<List<byte>?> tryParSaveWithResend(
        byte addr,
        byte p0, 
        byte p1, 
        byte p2, 
        byte p3, 
        byte p4, 
        CancellationToken token)
    {
        if (_transport is null)
        {
            // NOTE port je ne initializirovan!!!!!
            return null;
        }

        var request = new FortezaPacket(addr, Proto.Commands.CMD_PAR_SAVE, [p0, p1, p2, p3, p4]);
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        cts.CancelAfter(2000);
        var response = await _transport.Push(request, 200, cts.Token);
        
        if (response is null || response.Data.Count != 5)
        {
            using var ctsResend = CancellationTokenSource.CreateLinkedTokenSource(token);
            ctsResend.CancelAfter(2000);
            response = await _transport.Push(request, 200, ctsResend.Token);
        
            if (response is null || response.Data.Count != 5)
                return null;
        }

        return response.Data;
    }

    /// <summary>
    /// Sends any packet and returns the whole answer packet, passing 1000 to Push on each of two
    /// attempts.
    /// </summary>
    private async ValueTask<FortezaPacket?> tryPushWithResend(
        byte addr,
        FortezaPacket packet,
        CancellationToken token)
    {
        if (_transport is null)
        {
            // NOTE port je ne initializirovan!!!!!
            return null;
        }

        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        cts.CancelAfter(2000);
        FortezaPacket? response = null;
        try
        {
            response = await _transport.Push(packet, 1000, cts.Token);
        }
        catch (ObjectDisposedException)
        {
            // Only the first attempt converts a disposed transport into a PortNotInitialized
            // CoreException. An ObjectDisposedException from the resend reaches the caller
            // unchanged.
            throw new CoreException("Transport is not initialized", CoreError.PortNotInitialized); // NOTE not initialized!!!
        }
        
        if (response is null || response.Data.Count != 5)
        {
            using var ctsResend = CancellationTokenSource.CreateLinkedTokenSource(token);
            ctsResend.CancelAfter(2000);
            response = await _transport.Push(packet, 1000, ctsResend.Token);

            if (response is null || response.Data.Count != 5)
                return null;
        }

        return response;
    }

    private async ValueTask<List<Proto.ChannelOnOffState>?> getLianaChannelsOnOffState(
        byte addr,
        CancellationToken token
    )
    {
        // The answer is five bytes: byte 0 echoes the command, and bytes 1 to 4 hold the channels.
        var reqResult = await tryParReadWithResend(addr, (byte)Proto.CmdCodes.CMD_SRV_CH_ONOFF, 0x00, 0, 0, 0, token);
        if (reqResult is null)
            return null;

        // NOTE pervyj byte yavlyaetsya komandoj
        var currentCh = new List<Proto.ChannelOnOffState>();
        for (int i = 1; i < reqResult.Count; i++)
        {
            // Bit 5 of each channel byte is its on flag. For example, 0x21 reads as CH_ON and 0x01
            // as CH_OFF.
            currentCh.Add(((reqResult[i] >> 5) & 0x01) == 1 ? Proto.ChannelOnOffState.CH_ON : Proto.ChannelOnOffState.CH_OFF);
        }

        return currentCh;
    }

    //*************************************************************************
    private record struct Defer(Action Act) : IDisposable
    {
        public void Dispose() => Act.Invoke();
    }
    //*************************************************************************
}
