/*
 * Drives a bus of Forteza devices over a serial port, turning device replies into unit states and
 * user actions into device commands. PostInitialize connects, then runs repeated polling passes:
 * each pass starts pollApi, which pushes child addresses into a one-slot channel, and consumes the
 * replies that IFortezaApi.Process yields from that channel. DownloadConfiguration shares the
 * _downloadingConfiguration flag and the processToken source with that loop, so it can stop the
 * current pass and keep new passes from starting until the download finishes. PerformAction routes
 * action ids to device or zone commands and reports the result as a SYS_INFO event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using dralaria.driver.forteza.module.api;
using dralaria.driver.forteza.module.api.devices;
using dralaria.driver.forteza.module.api.devices.liana;
using static dralaria.driver.forteza.module.api.Proto;
using dralaria.driver.forteza.module.interfaces;
using dralaria.driver.forteza.module.utils;
using dralaria.lib.driver;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.forteza.module.services;

public class FortezaDriver : Driver<IFortezaApi>
{
    /// <summary>
    /// Event id passed to every log call in this driver.
    /// </summary>
    private const int DriverEventId = 150;

    private readonly IMapper _mapper;
    private readonly IServiceProvider _serviceProvider;
    /// <summary>
    /// Set while a configuration download is running; the PostInitialize loop idles and its failure
    /// handling is skipped while it is true.
    /// </summary>
    private bool _downloadingConfiguration;
    /// <summary>
    /// Linked source of the polling pass currently running, kept so DownloadConfiguration can
    /// cancel that pass.
    /// </summary>
    private CancellationTokenSource? processToken;

    public FortezaDriver(ILoggerFactory loggerFactory, IMediator mediator, IMapper mapper,
        IStringLocalizer<FortezaDriver> stringLocalizer, IServiceProvider serviceProvider)
        : base(loggerFactory.CreateLogger<FortezaDriver>(), mediator, stringLocalizer)
    {
        _mapper = mapper;
        _serviceProvider = serviceProvider;
    }

    /// <inheritdoc cref="Driver{T1}.Brand" />
    public override string Brand => "OOO \"Ohrannaya technika\"";

    /// <inheritdoc cref="Driver{T}.Model" />
    public override string Model => "Forteza";

    /// <inheritdoc cref="Driver{T}.Version" />
    public override string Version => "1.0.0";

    /// <inheritdoc cref="Driver{T}.AsmName" />
    public override string AsmName => "dralaria.driver.forteza";

    /// <inheritdoc cref="Driver.ServiceOwner" />
    public override string ServiceOwner => "AX_FORTEZA_SYSTEM";

    /// <inheritdoc cref="Driver{T}.PostInitialize" />
    protected override async ValueTask PostInitialize(RootNode<IFortezaApi> root, CancellationToken token)
    {
        if (root == null)
        {
            throw new CoreException("root is null", CoreError.NullValue);
        }

        var api = await root.SetupApi(_serviceProvider.GetService<IFortezaApi>() ??
                                      throw new CoreException("Service cannot be resolved",
                                          CoreError.NullValue));
        // The root starts disconnected and every child unknown; only a successful test reply or
        // later poll replies change that.
        await root.SetConnection(false, root.DataBus, Localizer, token);
        foreach (var child in root.GetChildren())
            await child.SetUnknown(root.DataBus, Localizer, token);

        // The port comes from the root's com_port setting, and the speed is always 1200.
        var comPort = root.Settings.Get("com_port", "COM20");
        var speed = 1200;
        var test = await api.Connect(comPort, speed, token);
        // A null reply or any command other than Test leaves the root marked disconnected, but the
        // polling loop below still starts.
        if (test?.Command == Commands.Test)
            await root.SetConnection(true, root.DataBus, Localizer, token);

        // Each pass runs until its reply stream ends or throws, then the loop waits 2 seconds and
        // starts a new pass, until the driver token is cancelled.
        while (!token.IsCancellationRequested)
        {
            if (_downloadingConfiguration)
            {
                await Task.Delay(2000, token);
                continue;
            }

            // A fresh linked source per pass lets DownloadConfiguration cancel just this pass
            // without cancelling the driver token.
            processToken = CancellationTokenSource.CreateLinkedTokenSource(token);
            try
            {
                await process(api, root, processToken.Token);
            }
            catch (Exception ex)
            {
                // A failure caused by a download cancelling the pass is expected, so the root and
                // children are marked offline only for other failures.
                if (!_downloadingConfiguration)
                {
                    await root.SetConnection(false, root.DataBus, Localizer, CancellationToken.None);
                    foreach (var child in ((IUnit)root).GetChildren())
                        await child.SetUnknown(root.DataBus, Localizer, CancellationToken.None);
                    Logger.LogError(DriverEventId, "Process driver has been failed: {ex}", ex);
                }
            }

            await Task.Delay(2000, token);
        }
    }

    protected override Task UpdateSettings(RootNode<IFortezaApi> root, IUnit node, ISettings settings,
        IDictionary<string, (object?, object?)> changes, CancellationToken token)
    {
        // Only changes on the driver's own root node are considered.
        if (node.InternalType == ServiceOwner)
        {
            if (changes.Any(x => x.Key == "com_port" || x.Key == "baudrate"))
            {
                // Cancels the running task and starts PostInitialize again with the root's token,
                // so a new connection reads the current com_port setting.
                root.CancelTask();
                PostInitialize(root, root.Token);
            }
        }

        return Task.CompletedTask;
    }

    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<IFortezaApi> root,
        IUnit? unit,
        [EnumeratorCancellation] CancellationToken token)
    {
        try
        {
            Logger.LogTrace(DriverEventId, "DownloadConfiguration() started " + root.Uid);
            if (root == null)
            {
                throw new CoreException("root is null", CoreError.NullValue);
            }

            if (root.DeviceLogic == null)
            {
                throw new CoreException("root.DeviceLogic is null", CoreError.NullValue);
            }

            // Because this is an async iterator, the flag is set only when enumeration begins, and
            // the finally block clears it when enumeration ends or is disposed.
            _downloadingConfiguration = true;
            if (processToken != null)
            {
                if (processToken.Token.CanBeCanceled) processToken.Cancel();
            }

            // The root is yielded first with an empty parent key; every device after it is yielded
            // with the root's Uid as parent.
            yield return ("", root);

            await foreach (var device in root.DeviceLogic.LoadConfiguration(root, Localizer, token))
            {
                // The device's runtime type picks the unit class it is mapped to; devices of any
                // other type are not yielded.
                switch (device)
                {
                    case SingleDevice:
                        yield return (root.Uid, _mapper.Map<SingleDeviceUnit>(device));
                        break;
                    case DoubleDevice:
                        yield return (root.Uid, _mapper.Map<DoubleDeviceUnit>(device));
                        break;
                    case LedDevice:
                        yield return (root.Uid, _mapper.Map<LedDeviceUnit>(device));
                        break;
                    case SensorDevice:
                        // Sensor devices whose ProductType equals FORTEZA_LIANA become
                        // LianaDeviceUnit, which supports the zone commands in PerformAction.
                        if (device.ProductType == (int)ProductList.FORTEZA_LIANA)
                            yield return (root.Uid, _mapper.Map<LianaDeviceUnit>(device));
                        else
                            yield return (root.Uid, _mapper.Map<SensorDeviceUnit>(device));
                        break;
                }
            }
        }
        finally
        {
            _downloadingConfiguration = false;
        }
    }

    /// <inheritdoc cref="Driver{IDeviceLogic}.PerformAction" />
    protected override async Task<IMessage> PerformAction(RootNode<IFortezaApi> root, IUnit unit, IAction action,
        CancellationToken token)
    {
        var logicService = root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.NullValue);

        // Every branch below either assigns this task or throws, so the await further down always
        // has a task to wait on.
        ValueTask<ApiResult> res = default;
        if (unit is IFortezaCommandExecuter deviceUnit)
            res = action.Id switch
            {
                "ARM" => deviceUnit.Arm(logicService, token),
                "DISARM" => deviceUnit.Disarm(logicService, token),
                "HANDLE_ALARMS" => handleAlarm(root, unit, token),
                "SET_ADJUST_MODE" => deviceUnit.SetAdjustMode(logicService, token),
                "SET_WORK_MODE" => deviceUnit.SetWorkMode(logicService, token),
                "ENABLE_AE" => deviceUnit.SetPower(logicService, token),
                "DISABLE_AE" => deviceUnit.UnsetPower(logicService, token),
                "WORK_MODE" => deviceUnit.WorkMode(logicService, token),
                "LEARN_MODE" => deviceUnit.LearnMode(logicService, token),
                "MODE" => deviceUnit.Mode(logicService, token),
                "TRESHOLD" => deviceUnit.Treshold(logicService, token),
                "SETUP" => deviceUnit.Setup(logicService, token),
                _ when action.Id.StartsWith("SET_BRIGHTNESS_") => deviceUnit.SetBrightness(logicService, int.Parse(action.Id.Substring(15, action.Id.Length - 15)), token),
                "REMOTE_CONTROL" => deviceUnit.RemoteControl(logicService, token),
                _ => throw new CoreException("Command is not implemented", CoreError.Unsupported)
            };
        else if (unit is IFortezaLianaZone it)
        {
            // Finds the zone's parent by scanning the root's children for one that lists the
            // zone's Uid; the as-cast also yields null when that parent is not a LianaDeviceUnit,
            // so both cases throw below.
            var parent = root.GetChildren().FirstOrDefault(c => c.GetChildren().FirstOrDefault(z => z.Uid == unit.Uid) != null) as LianaDeviceUnit;
            if (parent == null)
            {
                throw new CoreException("Zone parent not found", CoreError.Unsupported);
            }
            res = action.Id switch
            {
                "ON_ZONE" => parent.EnableChannel(root.DeviceLogic!, (byte)it.LineAddress, token),
                "OFF_ZONE" => parent.DisableChannel(root.DeviceLogic!, (byte)it.LineAddress, token),
                _ => throw new CoreException("Command is not implemented", CoreError.Unsupported)
            };
        }
        else
        {
            throw new CoreException("Command is not found", CoreError.Unsupported);
        }
        var result = await res;
        IEvent ev;
        // An ErrorCode of 0 produces the sent-to-pool message; any other code logs a warning and
        // puts result.Error into the event text.
        if (result.ErrorCode == 0)
        {
            ev = unit.CreateEvent("SYS_INFO",
                $"{Localizer["command_word"]} \"{Localizer["action_" + action.Id.ToLower()]}\" {Localizer["send_to_pool"]}",
                $"{Localizer["command_word"]} \"{Localizer["action_" + action.Id.ToLower()]}\" {Localizer["send_to_pool"]}");
        }
        else
        {
            Logger.LogWarning(DriverEventId, "Error has been happened unit {0}, error {1}",
                unit.Uid, result.Error);
            ev = unit.CreateEvent("SYS_INFO",
                $"{Localizer["command_word"]} \"{Localizer["action_" + action.Id.ToLower()]}\" {Localizer["problem"]}: {result.Error}",
                $"{Localizer["command_word"]} \"{Localizer["action_" + action.Id.ToLower()]}\" {Localizer["problem"]}: {result.Error}");
        }

        return ev;
    }

    /// <summary>
    /// Clears the listed alarm states, sets ARMED and writes the unit's whole state list to the
    /// data bus, whatever device the unit is.
    /// </summary>
    private async ValueTask<ApiResult> handleAlarm(RootNode<IFortezaApi> root, IUnit unit, CancellationToken token)
    {
        unit.ListCurrentStates.DisableStates("ALARM_INIT", "ALARM_RC", "ALARM_IR", "ALARM_RL");
        var res = await unit.SetState(root.DataBus, "ARMED", true, Localizer, token: token);
        await root.DataBus.Write(unit.ListCurrentStates);
        return new ApiResult(res, string.Empty);
    }

    private async ValueTask process(IFortezaApi api, RootNode<IFortezaApi> root, CancellationToken token)
    {
        var comPort = root.Settings.Get("com_port", "COM20");
        var speed = 1200;
        // With capacity 1 and the default wait mode, each address write waits until the reply loop
        // has taken the previous one, so polling is paced by the device replies.
        var chToDev = System.Threading.Channels.Channel.CreateBounded<byte>(1);
        Logger.LogDebug(DriverEventId, "Driver connect {port} {speed}", comPort, speed);
        // Not awaited here; the poll loop runs alongside the reply loop and is awaited only after
        // the reply stream ends. Its token is linked to the pass token and is also cancelled when
        // the reply stream ends or fails.
        using var pollToken = CancellationTokenSource.CreateLinkedTokenSource(token);
        var requestProcess = pollApi(root, chToDev, pollToken.Token);
        await foreach (var evState in cancelWhenDone(api.Process(comPort, speed, chToDev.Reader.ReadAllAsync(token), token), pollToken))
        {
            if (evState == null) continue;

            // A reply with address 0xFF is not matched to a child; it only marks the root
            // connected.
            if (evState.Address == 0xFF)
            {
                await root.SetConnection(true, root.DataBus, Localizer, token);
                continue;
            }

            var child = root.GetChildren().OfType<IFortezaDevice>()
                .FirstOrDefault(c => c.Address == evState.Address);

            // Replies for addresses that no child device has, or from a child that is not an
            // IUnit, are dropped.
            if (child == null) continue;
            if (child is not IUnit childUnit) continue;

            var newStates = new List<string>();

            // Each known answer adds a base set of states; for example ANS_STATENOPROT gives
            // CONNECTED and DISARMED, and ANS_NOTANSWERED skips the reply.
            switch ((Answers)evState.Command)
            {
                case Answers.ANS_NOTANSWERED: continue;
                case Answers.ANS_STATENORM:
                    newStates.Add("CONNECTED");
                    newStates.Add("ARMED");
                    break;
                case Answers.ANS_STATENOPROT:
                    newStates.Add("CONNECTED");
                    newStates.Add("DISARMED");
                    break;
                case Answers.ANS_STATE:
                    newStates.Add("CONNECTED");
                    processNewState(evState.Data, newStates);
                    break;
                case Answers.ANS_DISCONNECTED:
                    newStates.Add("DISCONNECTED");
                    break;
            }

            // LED units keep no armed state, so only their connected flag is forwarded to the
            // device through SetOnline.
            if (child is LedDeviceUnit led)
            {
                newStates.Remove("ARMED");
                newStates.Remove("DISARMED");
                await led.SetOnline(api, newStates.Contains("CONNECTED"), token);
            }

            // A zone-info reply whose first data byte is 0xFF is reported as an unknown command,
            // and no states are changed.
            if (evState.Command == Commands.ANSWER_CMD_INFO_ZONE && evState.Data[0] == 0xff)
            {
                await childUnit.SendSysInfo(root.DataBus, Localizer, "unknown_command",
                    DateTime.Now, token);
                continue;
            }

            // The API receives the same state list before the rules below are applied to it.
            await api.CustomPollState(childUnit, root, Localizer, evState, newStates, token);

            var statesUpdated = false;
            
            if (!newStates.Contains("DISCONNECTED"))
            {
                // For example, a reply giving ARMED and ALARM leaves only ALARM active.
                if (newStates.Contains("ARMED") && newStates.Contains("ALARM"))
                {
                    newStates.Remove("ARMED");
                }
                if (newStates.Contains("ARMED"))
                {
                    // If the unit still has ALARM or WAS_ALARM active, an ARMED reply becomes
                    // WAS_ALARM, so the earlier alarm stays shown.
                    if (((IUnit)child).ListCurrentStates.StatesCollection.Any(c =>
                            c.State == "ALARM" && c.IsActive || c.State == "WAS_ALARM" && c.IsActive))
                    {
                        newStates.Remove("ARMED");
                        newStates.Add("WAS_ALARM");
                    }
                }

                if (child is IFortezaStatesManagement management)
                {
                    await management.DisableUnabledUnbindedStates(newStates, root.DataBus, Localizer, token);
                }
                // The results are OR-ed, so one bus write below covers all the state changes from
                // this reply.
                foreach (var stateName in newStates)
                    statesUpdated |= await childUnit.SetState(root.DataBus, stateName, true, Localizer, token: token);
            }
            else
            {
                // On disconnect every current state is replaced by an inactive copy, and only
                // DISCONNECTED is set afterwards.
                foreach (var curState in childUnit.ListCurrentStates.StatesCollection)
                {
                    statesUpdated |= childUnit.ListCurrentStates.Update(curState.CopyState(false));
                }

                statesUpdated |= await childUnit.SetState(root.DataBus, "DISCONNECTED", true, Localizer, token: token);
            }

            if (statesUpdated)
                await root.DataBus.Write(childUnit.ListCurrentStates, token);
        }

        // The poll loop ends by cancellation once the reply stream ends; that exception is ignored
        // unless the pass token itself was cancelled, in which case it reaches PostInitialize.
        try
        {
            await requestProcess;
        }
        catch (OperationCanceledException) when (!token.IsCancellationRequested)
        {
        }
    }

    /// <summary>
    /// The finally block runs when the source ends, throws, or the consumer stops early, and in
    /// each case it cancels the given source.
    /// </summary>
    private static async IAsyncEnumerable<T> cancelWhenDone<T>(IAsyncEnumerable<T> source, CancellationTokenSource done)
    {
        try
        {
            await foreach (var item in source)
                yield return item;
        }
        finally
        {
            done.Cancel();
        }
    }

    /// <summary>
    /// Expects at least three data bytes; bytes beyond the third are not read.
    /// </summary>
    private void processNewState(List<byte> stateData, List<string> newStates)
    {
        // Only the low seven bits pick the main state, so 0x81 maps to 1 and gives DISARMED;
        // values above 4 add no main state.
        switch (stateData[0] & 0b1111111)
        {
            case 0:
                newStates.Add("ARMED");
                break;
            case 1:
                newStates.Add("DISARMED");
                break;
            case 2:
                newStates.Add("ALARM_RC");
                break;
            case 3:
                newStates.Add("ALARM_INIT");
                break;
            case 4:
                newStates.Add("ALARM");
                break;
        }

        // Both bit 0 and bit 2 must be set, so 0x05 or 0x07 gives LOW_POWER while 0x04 does not.
        if ((stateData[1] & 0b101) == 0b101)
        {
            newStates.Add("LOW_POWER");
        }

        // Bit 6 (0x40) of the third byte marks a tamper.
        if ((stateData[2] & 0b1000000) == 0b1000000)
        {
            newStates.Add("TAMPER");
        }
    }

    private static async ValueTask pollApi(IUnit unit, System.Threading.Channels.ChannelWriter<byte> write,
        CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            // With no children it rechecks every 2 seconds instead of spinning.
            if (unit.GetChildren().Count() == 0)
            {
                await Task.Delay(2000, token);
                continue;
            }

            // Each child's child_address setting is written to the channel, with a 200 ms gap
            // between children; cancellation ends the loop through the exception thrown by
            // WriteAsync or Task.Delay.
            foreach (var child in unit.GetChildren())
            {
                await write.WriteAsync(child.Settings.Get<byte>("child_address"), token);
                await Task.Delay(200, token);
            }
        }
    }
}
