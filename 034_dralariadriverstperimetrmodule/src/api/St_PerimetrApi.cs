/*
 * Drives an ST-Perimetr panel over a serial port or UDP. Process opens the transport, reads the
 * device id, asks for full access with the password, then polls loop status and the message
 * archive once a second, yielding connection state, loop and channel states and events.
 * GetConfiguration reuses the transport opened by Process to build a unit tree of loops and their
 * channels. Arm, disarm, clear-alarm and time-sync calls need the authorized flag set by Process
 * and send one command each with their own timeout. Every request uses the broadcast address.
 */
using dralaria.driver.st_perimetr.module.api.communication;
using dralaria.driver.st_perimetr.module.api.communication.exceptions;
using dralaria.driver.st_perimetr.module.api.devices;
using dralaria.driver.st_perimetr.module.api.enums;
using dralaria.driver.st_perimetr.module.api.interfaces;
using dralaria.driver.st_perimetr.module.api.models;
using dralaria.driver.st_perimetr.module.api.protocol;
using dralaria.driver.st_perimetr.module.consts;
using dralaria.driver.st_perimetr.module.extensions;
using dralaria.driver.st_perimetr.module.service;
using dralaria.lib.driver.service;
using dralaria.lib.driver.transport;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.st_perimetr.module.api;

public class St_PerimetrApi : IStPerimetrApi
{    
    /// <summary>
    /// Null until Process connects; Process sets it, and Dispose, GetConfiguration and the command
    /// methods use it.
    /// </summary>
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;
    private IBlockingTransport<byte[]> _transport;
    /// <summary>
    /// Set only by the full-access step in Process; every command method returns an
    /// "auth_exception" result while it is false.
    /// </summary>
    private bool _isAuthorizedAccess;
    private readonly ITransportFactory<IBlockingTransport<byte[]>> _transportFactory;

    /// <summary>
    /// Builds a new EventId on each access; all log calls in this class share this id and name.
    /// </summary>
    private EventId _logEventId => new (DriverConst.LOG_ID, "ST-Perimetr");
    
    public St_PerimetrApi(ILogger<IStPerimetrApi> logger, ITransportFactory<IBlockingTransport<byte[]>> transportFactory, IStringLocalizer<St_PerimetrDriver> localizer)
    {
        _logger = logger;
        _localizer = localizer;
        _transportFactory = transportFactory;
    }

    /// <summary>
    /// Runs in two phases: a one-time handshake that yields a single ConnectionState(true) or
    /// throws, then a polling loop that runs until the token is cancelled.
    /// </summary>
    public async IAsyncEnumerable<object> Process(ConnectionSettings settings,
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // Any ConnectionType other than Serial falls through to UDP. A serial port is opened at
        // 9600 baud and a null port name becomes an empty string; for UDP, IPAddress.Parse throws
        // on text that is not an IP address.
        if (settings.ConnectionType == (int)ETransportTypes.Serial)
            _transport = await _transportFactory.ConnectSerialPort(settings.SerialPort ?? "", 9600, new ByteDataConverter(), token);
        else
            _transport = await _transportFactory.ConnectUdpSocket(new IPEndPoint(IPAddress.Parse(settings.Ip), (int)settings.UdpPort), new ByteDataConverter(), token);


        CancellationTokenSource? cts = null;
        try
        {
            // One 30-second limit, linked to the caller's token, covers both handshake requests
            // together rather than each one.
            cts = CancellationTokenSource.CreateLinkedTokenSource(token);
                cts.CancelAfter(TimeSpan.FromSeconds(30));
                var reqGetId = new CmdGetId(DriverConst.BROADCAST_ADDRESS);
                
                var ansGetId = await _transport.Push(reqGetId.ToCommandByteArray(), cts.Token);
                // The parsed id is not stored; the step only has to finish before the access
                // request is sent.
                reqGetId.GetResponse().Parse(ansGetId);

                //Устанавливаем полный доступ
                var reqSetFullAccess = new CmdSetFullAccess(DriverConst.BROADCAST_ADDRESS, true, settings.Password);
                var ansSetFullAccess = await _transport.Push(reqSetFullAccess.ToCommandByteArray(), cts.Token);
                var statusFullAccess = reqSetFullAccess.GetResponse();
                statusFullAccess.Parse(ansSetFullAccess);

                // The access request succeeds only when the parsed reply reports State true;
                // otherwise the flag is cleared and the stream ends with PasswordWrongException
                // after the finally block disposes the token source.
                if (statusFullAccess != null! && statusFullAccess.State)
                {
                    _isAuthorizedAccess = true;
                    yield return new ConnectionState(true);
                }
                else
                {
                    _isAuthorizedAccess = false;
                    throw new PasswordWrongException();
                }
        }
        finally
        {
            cts?.Dispose();
        }
        
        // Each pass builds a new linked source, so the 30-second limit restarts every cycle and
        // covers both the status and archive requests.
        while (!token.IsCancellationRequested)
        {
            CancellationTokenSource? ctsLoop = null;
            try
            {
                ctsLoop = CancellationTokenSource.CreateLinkedTokenSource(token);
                
                #region Запрос состояний
                ctsLoop.CancelAfter(TimeSpan.FromSeconds(30));
                var reqStatus = new CmdGetStatus(DriverConst.BROADCAST_ADDRESS);

                var ansStatus = await _transport.Push(reqStatus.ToCommandByteArray(), ctsLoop.Token);
                // This overload can return null; a null reply skips the state output and also
                // rules out the segment-channel state below.
                var ansGetStatus = reqStatus.GetResponse(ansStatus);

                if (ansGetStatus is not null)
                {
                    await foreach (var state in handleAnsGetStatus(ansGetStatus))
                    {
                        yield return state;
                    }
                }
                #endregion Запрос состояний
                
                #region События
                // A reply whose message is NO_MESSAGE produces no output.
                var cmdEvents = new CmdGetMessageArchive(DriverConst.BROADCAST_ADDRESS, 0xFFFF);
                var ansEvents = await _transport.Push(cmdEvents.ToCommandByteArray(), ctsLoop.Token);
                var eventsResp = cmdEvents.GetResponse(ansEvents);
                if (eventsResp is not null && eventsResp.Message != MessagePUICode.NO_MESSAGE)
                {
                    yield return new PUIEvent(eventsResp.NumberOfAlarmLoop, eventsResp.NumberChannel, 
                        eventsResp.Message.ToString(), eventsResp.DateTime);    

                    // An archive event also yields a channel state only when its channel is
                    // nonzero, getState applies to its message type, and this same pass's status
                    // reply lists that loop as a segment loop.
                    if (ansGetStatus is not null && eventsResp.NumberChannel != 0
                        && VibroChannelExt.IsSegmentLoopChannelEvent(eventsResp.Message)
                        && ansGetStatus.ListAlarmLoops.FirstOrDefault(x => x.Number == eventsResp.NumberOfAlarmLoop) 
                        is AlarmLoopDeviceSegment)
                    {
                        yield return new PUIState(eventsResp.NumberOfAlarmLoop, eventsResp.NumberChannel, 
                            [getState(eventsResp.Message)], "ST_PERIMETR_SEGMENT_CHANNEL");
                    }
                }


                // The pause uses the caller's token, not the per-pass one, so cancelling during
                // the wait throws OperationCanceledException out of the stream instead of leaving
                // the while condition.
                await Task.Delay(1000, token);
                #endregion События
            }
            finally
            {
                ctsLoop?.Dispose();
            }

        }
    }
    
    /// <summary>
    /// Гарантированное закрытие сессии
    /// </summary>
    public void Dispose()
    {
        // Only releases the transport; _isAuthorizedAccess keeps its value.
        _transport?.Dispose();
    }
    
    /// <summary>
    /// Запрос конфигурации
    /// </summary>
    public async Task<St_PerimetrConfiguration> GetConfiguration(CancellationToken token)
    {
        _logger.LogInformation(_logEventId, "Configuration update started");
        var cfg = new St_PerimetrConfiguration();
        
        // GetConfiguration depends on Process having connected first, because only Process creates
        // the transport.
        if (_transport == null) throw new NullReferenceException("Transport is not initialized");

        AnsGetStatus ansGetStatus;

        // Any failure here, including cancellation by the caller or a parse error, is reported as
        // a timeout CoreException.
        try
        {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
            cts.CancelAfter(TimeSpan.FromSeconds(30));

            var reqStatus = new CmdGetStatus(DriverConst.BROADCAST_ADDRESS);
            var ansStatus = await _transport.Push(reqStatus.ToCommandByteArray(), cts.Token);
            
            ansGetStatus = reqStatus.GetResponse();
            ansGetStatus.Parse(ansStatus);
        }
        catch (Exception)
        {
            _logger.LogInformation(_logEventId, "Configuration update timeout");
            throw new CoreException("Configuration update timeout", CoreError.TIMEOUT);
        }
        
        
        var loops = ansGetStatus.ListAlarmLoops;
        _logger.LogDebug(_logEventId, "Found {0} loops", loops.Count);
        
        
        foreach (var loop in loops)
        {
            _logger.LogDebug(_logEventId, "Process {0} {1} loop", loop.Name, loop.Number);
            
            var cmdRead = new CmdChannelCountParametersRead(DriverConst.BROADCAST_ADDRESS, loop.Number);
            // The per-loop channel reads use only the caller's token, with no 30-second limit.
            var ansRead = await _transport.Push(cmdRead.ToCommandByteArray(), token);
            
            var loopRes = cmdRead.GetResponse();
            loopRes.Parse(ansRead);

            var settings = new Dictionary<string, object>
            {
                { "number", (int)loop.Number },
                { "loop_type", loop.Name },
            };
            var loopId = $"{_localizer["st_perimetr_loop"]} {loop.Number}";
            var loopChildren = Array.Empty<St_PerimetrUnit>().AsEnumerable();

            // Works out the channel range. A non-segment loop whose start and end differ is forced
            // to 1..2. Otherwise the two ends are ordered, so a segment loop reporting start 5 and
            // end -3 gives -3..5, which becomes 8 children once 0 is skipped.
            var start = loopRes.StartNumberChannel;
            var end = loopRes.EndNumberChannel;
            
            if (loop is not AlarmLoopDeviceSegment && loopRes.EndNumberChannel != loopRes.StartNumberChannel)
            {
                start = 1;
                end = 2;
            }
            else
            {
                start = Math.Min(loopRes.StartNumberChannel, loopRes.EndNumberChannel);
                end = Math.Max(loopRes.StartNumberChannel, loopRes.EndNumberChannel);
            }
            
            _logger.LogDebug(_logEventId, "Founded loop has {0} childrens", end - start + 1);
            // Equal ends give a loop with no children, for example a plain loop reporting 3..3 or
            // a segment loop reporting 0..0.
            if (start != end) // only discrete zone (без этого segment шлейфы передаются с одним дочерним контейнером)
            {
                for (sbyte channelNum = start; channelNum <= end; channelNum++)
                {
                    if (channelNum == 0) continue; // не обрабатываем канал "0" в сегмент шлейфах, если пришло 0-n, это баг в устройстве
                    
                    // Append builds a lazy chain; the ToList call when the unit is created turns
                    // it into a list.
                    loopChildren = loopChildren.Append(createChildren(channelNum, loop is not AlarmLoopDeviceSegment ? "ST_PERIMETR_CHANNEL" : "ST_PERIMETR_SEGMENT_CHANNEL"));
                }
            }
            
            cfg.Units.Add(
                new St_PerimetrUnit
                {
                    Type = "ST_PERIMETR_LOOP",
                    Id = loop.Number.ToString(),
                    Name = loopId,
                    Settings = settings,
                    Children = loopChildren.ToList()!
                });
            _logger.LogInformation(_logEventId, "Processing of the unit is completed");
        }

        _logger.LogInformation(_logEventId, "Configuration update completed");
        return cfg;
    }
    
    /// <summary>
    /// Получить дочерний канал для шлейфа
    /// </summary>
    private St_PerimetrUnit createChildren(int number, string objType)
    {
        _logger.LogDebug(_logEventId, "Process {0} channel", number);
        
        var channelNumber = objType == "ST_PERIMETR_SEGMENT_CHANNEL" ? Math.Abs(number) - 1 : number;

        var settings = new Dictionary<string, object> { { "number", number } };

        return new St_PerimetrUnit
        {
            Type = objType,
            Id = number.ToString(),
            Name = $"{_localizer["st_perimetr_channel"]} {channelNumber}",
            Settings = settings
        };
    }
    
    /// <summary>
    /// для шлейфа
    /// </summary>
    private string[] getStatus(LoopStatusPUI status)
    {
        // Always starts with exactly one of STATE_NORMAL_ON or STATE_NORMAL_OFF (ON if either
        // protect flag is set), then adds one string for each other flag in a fixed order; for
        // example PROTECT_2 with NOISE gives STATE_NORMAL_ON, STATE_NOISE_ON.
        IEnumerable<string> list = Enumerable.Empty<string>();
        
        if (status.HasFlag(LoopStatusPUI.PROTECT_1) || status.HasFlag(LoopStatusPUI.PROTECT_2))
            list = list.Append("STATE_NORMAL_ON");
        else
            list = list.Append("STATE_NORMAL_OFF");
        
        if (status.HasFlag(LoopStatusPUI.ALARM_1) || status.HasFlag(LoopStatusPUI.ALARM_2))
            list = list.Append("ALARM");

        if (status.HasFlag(LoopStatusPUI.OPENING))
            list = list.Append("OPENING");

        if (status.HasFlag(LoopStatusPUI.MALFUNCTION))
            list = list.Append("MALFUNCTION");

        if (status.HasFlag(LoopStatusPUI.VOLTAGE_DROP))
            list = list.Append("VOLTAGE_DROP");

        if (status.HasFlag(LoopStatusPUI.NOISE))
            list = list.Append("STATE_NOISE_ON");

        if (status.HasFlag(LoopStatusPUI.FAKED))
            list = list.Append("FAKED");

        if (status.HasFlag(LoopStatusPUI.CONNECTION_LOSS))
            list = list.Append("CONNECTION_LOSS");

        return list.ToArray();
    }
    
    /// <summary>
    /// для канала
    /// </summary>
    private string[] getChannel(LoopStatusPUI status, int channelAddr)
    {
        // Channel 1 reads only PROTECT_1 and ALARM_1, and channel 2 reads only PROTECT_2 and
        // ALARM_2. For any other channel number the result is empty unless the whole status is
        // zero.
        IEnumerable<string> list = Enumerable.Empty<string>();
        if ((int)status == 0x00)
            list = list.Append("STATE_NORMAL_OFF");
        
        if ((status.HasFlag(LoopStatusPUI.PROTECT_1)) && (channelAddr == 1))
            list = list.Append("STATE_NORMAL_ON");
        else if (channelAddr == 1)
            list = list.Append("STATE_NORMAL_OFF");
        if ((status.HasFlag(LoopStatusPUI.PROTECT_2)) && (channelAddr == 2))
            list = list.Append("STATE_NORMAL_ON");
        else if (channelAddr == 2)
            list = list.Append("STATE_NORMAL_OFF");
        
        if ((status.HasFlag(LoopStatusPUI.ALARM_1)) && (channelAddr == 1))
            list = list.Append("ALARM");
        if ((status.HasFlag(LoopStatusPUI.ALARM_2)) && (channelAddr == 2))
            list = list.Append("ALARM");

        return list.ToArray();
    }
    
    /// <summary>
    /// для сегментного канала (без событий)
    /// </summary>
    private string[] getChannelStates(LoopStatusPUI status, int ansGetStatusListAlarmLoopsChannelsNumber)
    {
        // Reads only the loop's protect flags, so every segment channel reported in one pass gets
        // the same normal state as its loop.
        IEnumerable<string> list = Enumerable.Empty<string>();

        if ((int)status == 0x00)
            list = list.Append("STATE_NORMAL_OFF");

        if (status.HasFlag(LoopStatusPUI.PROTECT_1) || status.HasFlag(LoopStatusPUI.PROTECT_2))
            list = list.Append("STATE_NORMAL_ON");
        else
            list = list.Append("STATE_NORMAL_OFF");

        return list.ToArray();
    }
    
    /// <summary>
    /// Only the four listed messages have a mapping; any other message becomes "UNKNOWN".
    /// </summary>
    private string getState(MessagePUICode message)
    {
        return message switch
        {
            MessagePUICode.NOISE => "STATE_NOISE_ON",
            MessagePUICode.CLR_NOISE => "STATE_NOISE_OFF",
            MessagePUICode.CONNECTION_LOSS => "CONNECTION_LOSS",
            MessagePUICode.ALARM => "ALARM",
            _ => "UNKNOWN",
        };
    }
    
    /// <summary>
    /// Обработка данных по событиям 
    /// </summary>
    private async IAsyncEnumerable<PUIState> handleAnsGetStatus(AnsGetStatus ansGetStatus)
    {
        // Channel 0 in each yielded state stands for the loop itself, matching the loop units
        // built in GetConfiguration.
        foreach (var loop in ansGetStatus.ListAlarmLoops)
        {
            // zone
            if (loop is AlarmLoopDeviceSegment)
            {
                var zone = (AlarmLoopDeviceSegment)loop;
                yield return new PUIState(zone.Number, 0, getStatus(zone.Status), "ST_PERIMETR_LOOP");
            
                // Yields 199 channel states for each segment loop, -100 through 99 with 0 skipped.
                // This fixed range does not depend on the channel range the device reports in
                // GetConfiguration.
                for (var i = -100; i < 100; i++)
                {
                    if (i == 0) continue;

                    yield return new PUIState(zone.Number, i, getChannelStates(zone.Status, i),
                                       "ST_PERIMETR_SEGMENT_CHANNEL");
                }
                
                // Stops a segment loop from also reaching the AlarmLoopDevice check below.
                continue;
            }
        
            // shs loop
            if (loop is AlarmLoopDevice)
            {
                var shs = (AlarmLoopDevice)loop;
                yield return new PUIState(shs.Number, 0, getStatus(shs.Status), "ST_PERIMETR_LOOP");

                // shs loop sensors
                foreach (var channel in shs.Channels)
                    yield return new PUIState(shs.Number, channel.Number, getChannel(channel.Status, channel.Number),
                                       "ST_PERIMETR_CHANNEL");
            }
        }
    }
    
    /// <summary>
    /// Очистить тревогу
    /// </summary>
    public async ValueTask<ApiResult> ClearAlarm(ushort number, CancellationToken token)
    {
        // A missing authorization returns a failed result, but a missing transport throws.
        if (!_isAuthorizedAccess) return new ApiResult(false, "auth_exception");
        if (_transport is null) throw new Exception("Connection is lost");
        
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        cts.CancelAfter(TimeSpan.FromSeconds(15));

        var cmd = new CmdClearAlarm(DriverConst.BROADCAST_ADDRESS, number);
        // The reply is not parsed, so a true result only means the send completed within 15
        // seconds.
        await _transport.Push(cmd.ToCommandByteArray(), cts.Token);

        return new ApiResult(true, "");
    }

    /// <summary>
    /// Установить состояние "Норма" для конкретного адреса зоны
    /// </summary>
    /// <param name="number">номер шлейфа</param>
    public async ValueTask<ApiResult> Arm(ushort number, ushort channelId, CancellationToken token)
    {
        if (!_isAuthorizedAccess) return new ApiResult(false, "auth_exception");
        if (_transport is null) throw new Exception("Connection is lost");
        
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        cts.CancelAfter(TimeSpan.FromSeconds(15));

        // ArmAllSensors and DisarmAllSensors call this with channel 0.
        var cmd = new CmdProtectOnOff(DriverConst.BROADCAST_ADDRESS, number, channelId, true);
        await _transport.Push(cmd.ToCommandByteArray(), cts.Token);
        
        return new ApiResult(true, "");
    }
    
    public async ValueTask<ApiResult> ArmAllSensors(ushort[] deviceIds, CancellationToken token)
    {
        if (!_isAuthorizedAccess) return new ApiResult(false, "auth_exception");
        if (_transport is null) throw new Exception("Connection is lost");
        
        // An empty id list returns this default ApiResult. Otherwise each loop is armed in order,
        // stopping at the first result that is not completed; exceptions from Arm pass straight
        // through and leave earlier loops armed.
        var resp = new ApiResult();
        
        foreach (var devId in deviceIds)
        {
            resp = await Arm(devId, 0, token);
            if (!resp.IsCompleted) return resp;
        }
        
        return resp;
    }
    
    /// <summary>
    /// Снять с охраны
    /// </summary>
    public async ValueTask<ApiResult> Disarm(ushort number, ushort channelId, CancellationToken token)
    {
        if (!_isAuthorizedAccess) return new ApiResult(false, "auth_exception");
        if (_transport is null) throw new Exception("Connection is lost");
        
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        cts.CancelAfter(TimeSpan.FromSeconds(15));

        var cmd = new CmdProtectOnOff(DriverConst.BROADCAST_ADDRESS, number, channelId, false);
        await _transport.Push(cmd.ToCommandByteArray(), cts.Token);
        
        return new ApiResult(true, "");
    }

    public async ValueTask<ApiResult> DisarmAllSensors(ushort[] deviceIds, CancellationToken token)
    {
        if (!_isAuthorizedAccess) return new ApiResult(false, "auth_exception");
        if (_transport is null) throw new Exception("Connection is lost");
        
        // Same order and early stop as ArmAllSensors, using Disarm with channel 0 instead.
        var resp = new ApiResult();
        
        foreach (var devId in deviceIds)
        {
            resp = await Disarm(devId, 0, token);
            if (!resp.IsCompleted) return resp;
        }
        
        return resp;
    }
    
    /// <summary>
    /// Установить системное время
    /// </summary>
    public async ValueTask<ApiResult> SyncTime(CancellationToken token)
    {
        if (!_isAuthorizedAccess) return new ApiResult(false, "auth_exception");
        if (_transport is null) throw new Exception("Connection is lost");

        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        cts.CancelAfter(TimeSpan.FromSeconds(10));

        // Sends the host's local time, not UTC, within a 10-second limit.
        var cmd = new CmdSetDateTime(DriverConst.BROADCAST_ADDRESS, DateTime.Now);
        await _transport.Push(cmd.ToCommandByteArray(), cts.Token);

        return new ApiResult(true, "");
    }
}
