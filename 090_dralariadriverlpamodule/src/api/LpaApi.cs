/*
 * Wraps an LPA client as a driver API. One-shot calls pass straight through to the client, while
 * three background loops write into one bounded channel that callers drain through
 * ReadLpaServerStream. LoginAsync must succeed before StartLpaServerStream, because it seeds the
 * alarm cursor that the alarm loop needs. The update loop re-reads the whole configuration each
 * pass and publishes objects that differ from the in-memory units. The alarm loop publishes alarms
 * past a server-time watermark, and the connection loop publishes a LostConnectionException when a
 * probe fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.lpa.module.consts;
using dralaria.driver.lpa.module.exceptions;
using dralaria.driver.lpa.module.extensions;
using dralaria.driver.lpa.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Runtime.CompilerServices;
using System.Threading.Channels;

namespace dralaria.driver.lpa.module.api;

public class LpaApi : ILpaApi, IDisposable
{
    private readonly ILogger _logger;
    private readonly ILpaClient _client;
    private readonly LpaOptions _options;

    /// <summary>
    /// Linked to the caller's token in StartLpaServerStream and shared by the update and alarm
    /// loops, so cancelling it stops both; null while no stream is running.
    /// </summary>
    private CancellationTokenSource? _processServerStreamSourceToken;
    /// <summary>
    /// Kept apart from the stream token so connection monitoring can be stopped and restarted on
    /// its own.
    /// </summary>
    private CancellationTokenSource? _watchConnectionStateSourceToken;
    
    private Task? _watchConnectionStateTask;
    private Task? _processUpdatedObjectsTask;
    private Task? _processAlarmsTask;
    /// <summary>
    /// Null until a successful LoginAsync; processAlarms reads its watermark and page index and
    /// advances it after each pass.
    /// </summary>
    private LpaAlarmCursor? _alarmCursor;

    /// <summary>
    /// Every background loop writes here and ReadLpaServerStream is the only reader. With FullMode
    /// Wait, once 600 items are queued a writer's WriteAsync waits until the reader takes one, so a
    /// stalled consumer pauses the loops rather than losing items.
    /// </summary>
    private readonly Channel<object> _channel = Channel.CreateBounded<object>(new BoundedChannelOptions(600)
    {
        AllowSynchronousContinuations = false,
        FullMode = BoundedChannelFullMode.Wait,
        SingleReader = true,
        SingleWriter = true
    });
    
    public LpaApi(ILogger<LpaApi> logger,
            ILpaClient client,
            IOptions<LpaOptions> options)
    {
        _logger     = logger;
        _client     = client;
        _options    = options.Value;
    }

    /// <summary>
    /// Yields the server first, then terminals with their panels, then zones, reading terminals and
    /// zones 10 per page from index 0 upward until a page comes back empty.
    /// </summary>
    public async IAsyncEnumerable<BaseLpaObject> GetConfiguration([EnumeratorCancellation] CancellationToken token)
    {
        // Get server configuration
        BaseLpaObject serverLpaObject = new LpaServer(await _client.GetServerAsync(token));
        
        yield return serverLpaObject;
        
        // Get terminals and panels configuration
        LpaTerminalsPageDTO? terminalsPage; 
        var currentPageIndex = 0;
        
        do
        {
            terminalsPage = await _client.GetTerminalsPageAsync(currentPageIndex, pageCount: 10, token);
            currentPageIndex++;
            
            foreach (var terminalDTO in terminalsPage.Terminals)
            {
                var terminalLpaObject = new LpaTerminal(terminalDTO);
                
                // An unconfigured terminal is not yielded, but its panels still are, since the
                // panel loop sits outside this check.
                if (terminalLpaObject.IsConfigured())
                    yield return terminalLpaObject;
                
                foreach (var panelDTO in terminalDTO.Panels)
                    yield return new LpaPanel(terminalDTO, panelDTO);
            }
        } 
        while (terminalsPage is not null && terminalsPage.Terminals.Length > 0);
        
        // Get zones configuration
        LpaZonesPageDTO? zonePage;
        // Zones page from 0 again; each pass requests the next page, and the loop ends only after
        // a page with no zones, so the final request always returns an empty page.
        currentPageIndex = 0;
        
        do
        {
            zonePage = await _client.GetZonesPageAsync(currentPageIndex, pageCount: 10, token);
            currentPageIndex++;
            
            foreach (var zoneDTO in zonePage.Zones)
            {
                BaseLpaObject zoneLpaObject = new LpaZone(zoneDTO);
                
                yield return zoneLpaObject;
            }
        } 
        while (zonePage is not null && zonePage.Zones.Length > 0);
    }
    
    public async ValueTask<DateTime> GetServerTime(CancellationToken token)
    {
        var serverTime = await _client.GetServerTimeAsync(token);
        return serverTime.Time;
    }

    public async ValueTask<string[]> GetUploadedAudioFiles(CancellationToken token)
    {
        // At most 100 entries are requested from the upload folder, and only their names are
        // returned.
        const int max = 100;
        var uploadedMediaFiles = await _client.GetMediaFilesAsync(max, _destinationMediaPath, token);
        var audioFiles = uploadedMediaFiles.AudioFiles
                                .Select(x => x.Name)
                                .ToArray();

        return audioFiles;
    }

    public async ValueTask<bool> LoginAsync(ConnectionSettings connection, CancellationToken token)
    {
        var loginResult = await _client.LoginAsync(connection, token);

        // On success the alarm cursor starts at the server's current time and page 0, so the first
        // watermark is the login moment; without this, processAlarms throws
        // InvalidOperationException.
        if (loginResult is true)
        {
            var dto = await _client.GetServerTimeAsync(token);
            _alarmCursor = new LpaAlarmCursor(dto.Time, 0);
        }
         
        return loginResult;
    }

    public async ValueTask StartLpaServerStream(RootNode<ILpaApi> root, CancellationToken token)
    {
        // Stopping first means a second call does not leave the earlier loops running or leak
        // their token source.
        await StopLpaServerStream();

        _processServerStreamSourceToken = CancellationTokenSource.CreateLinkedTokenSource(token);

        // Both loops start running here and are not awaited; their failures reach callers only as
        // exceptions written to the channel.
        _processUpdatedObjectsTask = processUpdatedObjects(root, _processServerStreamSourceToken.Token);
        _processAlarmsTask = processAlarms(root, _processServerStreamSourceToken.Token);
    }

    public async ValueTask StopLpaServerStream()
    {
        // Cancelling first lets both awaits below finish promptly; cancellation is expected and
        // ignored, and other failures are only traced.
        _processServerStreamSourceToken?.Cancel();

        if (_processAlarmsTask is not null)
        {
            try
            {
                await _processAlarmsTask;
            }
            catch (OperationCanceledException) {}
            catch (Exception ex)
            {
                _logger.LogTrace(LpaConsts.LogId, ex, ex.Message);
            }
        }
        if (_processUpdatedObjectsTask is not null)
        {
            try
            {
                await _processUpdatedObjectsTask;
            }
            catch(OperationCanceledException) { }
            catch (Exception ex)
            {
                _logger.LogTrace(LpaConsts.LogId, ex, ex.Message);
            }
        }

        _processServerStreamSourceToken?.Dispose();
        _processServerStreamSourceToken = null;
    }
    
    /// <summary>
    /// Items are BaseLpaObject updates, LpaAlarm values, a LostConnectionException or whatever
    /// exception ended a loop, so a consumer must switch on the runtime type. Cancelling the token
    /// ends the enumeration.
    /// </summary>
    public async IAsyncEnumerable<object> ReadLpaServerStream([EnumeratorCancellation] CancellationToken token)
    {
        var channelEnumerator = _channel.Reader.ReadAllAsync(token).GetAsyncEnumerator();
        
        try
        {
            while (await channelEnumerator.MoveNextAsync())
                yield return channelEnumerator.Current;
                
        }
        finally
        {
            await channelEnumerator.DisposeAsync();
        }
    }
    
    public async ValueTask PlaySpeech(int[] terminalsId, string message, bool isLoop, CancellationToken token)
    {
        await _client.PlaySpeech(terminalsId, message, isLoop, token);
    }
    
    public async ValueTask PlayAudioFile(int[] terminalsId, string audioFileName, bool isLoop, CancellationToken token)
    {
        // With a name such as "bell.wav" this gives "//uploaded_media//bell.wav", the same folder
        // that uploads and listings use.
        var primitiveName = $"{_destinationMediaPath}//{audioFileName}";
        await _client.PlayAudio(terminalsId, primitiveName, isLoop, token);
    }

    public async ValueTask StopBroadcast(int targetTask, CancellationToken token)
    {
        await _client.StopBroadcastAsync(targetTask, token);
    }

    public async ValueTask ClearDirectoryWithMediaFiles(CancellationToken token)
    {
        // Deleting and then recreating leaves the folder empty but present, so later uploads and
        // listings still find it.
        await _client.DeleteDirectoryWithMediaAsync(_destinationMediaPath, token);
        await _client.CreateDirectoryWithMediaAsync(_destinationMediaPath, token);
    }
    public async ValueTask<UploadFileResult> UploadAudioFile(string sourcePath, CancellationToken token)
    {
        var result = await _client.UploadFileAsync(sourcePath, _destinationMediaPath, token);
        // The file name comes from the client's result, and the success flag from its IsSuccess
        // extension.
        return new UploadFileResult(result.FileName, result.IsSuccess());
    }

    public async ValueTask SetTerminalVolumeSettings(TerminalVolumeSettings terminalSettings,
            CancellationToken token)
    {
        // The settings are flattened to a dictionary, the shape ModifyTerminalAsync takes.
        var settingsDict = terminalSettings.ToDictionary();
        await _client.ModifyTerminalAsync(settingsDict, token);
    }
    
    public async ValueTask StartMonitoringConnectionState(ConnectionSettings connection, CancellationToken token)
    {
        // Restarting cancels and awaits the earlier probe loop before a new token source replaces
        // the old one.
        await StopMonitoringConnectionState();
      
        _watchConnectionStateSourceToken = CancellationTokenSource.CreateLinkedTokenSource(token);
        _watchConnectionStateTask = proccessCheckConnection(connection, _watchConnectionStateSourceToken.Token);
    }

    public async ValueTask StopMonitoringConnectionState()
    {
        _watchConnectionStateSourceToken?.Cancel();
        
        if (_watchConnectionStateTask is not null)
        {
            try
            {
                await _watchConnectionStateTask;
            }
            catch(OperationCanceledException) {}
            catch (Exception ex)
            {
                _logger.LogTrace(LpaConsts.LogId, ex, ex.Message);
            }
        }
        
        _watchConnectionStateSourceToken?.Dispose();
        _watchConnectionStateSourceToken = null;
    }

    #region Router region of methods

    /// <summary>
    /// Probes the server about every second, each probe limited to 2 seconds by a linked timeout
    /// source. A timeout raises OperationCanceledException while the outer token is still live, so
    /// the filter below does not match and the general catch reports a lost connection. The loop
    /// then ends, and monitoring must be restarted to probe again.
    /// </summary>
    private async Task proccessCheckConnection(ConnectionSettings connection, CancellationToken token)
    {
        while (token.IsCancellationRequested is false)
        {
            using var source = CancellationTokenSource.CreateLinkedTokenSource(token);
            source.CancelAfter(TimeSpan.FromSeconds(2));
            
            try
            {
                var serverDTO = await _client.GetServerAsync(source.Token);
                
                _logger.LogDebug(LpaConsts.LogId, "Check connection. No problems!");
            }
            catch (OperationCanceledException) when(token.IsCancellationRequested is true)
            {
                // if it is a request to close the connection then do nothing
                break;
            }
            catch (Exception ex)
            {
                var exception = new LostConnectionException(connection.ServerAddress,
                                                            connection.ServerPort);
                
                // Written with the outer token, so if the channel is full this waits for the
                // reader unless monitoring is stopped.
                await _channel.Writer.WriteAsync(exception, token);
                _logger.LogWarning(LpaConsts.LogId, $"Check connection. Not response from server!. Exception = {ex.Message}");
                break;
            }
            
            // skip wait 1 sec. if the operation was canceled
            if (token.IsCancellationRequested is false)
                await Task.Delay(TimeSpan.FromSeconds(1), token);
        }
    }

    private async Task processUpdatedObjects(RootNode<ILpaApi> root, CancellationToken token)
    {
        try
        {
            while (token.IsCancellationRequested is false)
            {
                // Get list of lpa objects from device
                var listUpdatedLpaObject = GetConfiguration(token).WithCancellation(token).ConfigureAwait(false);
                
                // Compare lpa objects from server to in memory
                await foreach (var updatedLpaObject in listUpdatedLpaObject)
                {
                    // Find correspond object in memory
                    var currentUnitForObject = root.GetUnitByLpaObjectId(updatedLpaObject.ObjectId);
                    // An object the server reports that has no unit in memory ends the loop: the
                    // UnitNotFoundException is caught below and written to the channel, and no
                    // further passes run.
                    if(currentUnitForObject is null)
                        throw new UnitNotFoundException(updatedLpaObject.ObjectId);
                    
                    // The unit is turned back into an LPA object so both sides are compared with
                    // the same Equals.
                    var currentLpaObject = BaseLpaObject.CreateFromUnit(currentUnitForObject, true);

                    var iteratedUnitIsEqual = currentLpaObject.Equals(updatedLpaObject);
                    if (iteratedUnitIsEqual is false)
                    {
                        // Object was updated. Inform about that
                        await _channel.Writer.WriteAsync(updatedLpaObject, token);
                    
                        // Update in memory poco object (audiosource)
                        currentUnitForObject.Update(updatedLpaObject.ToSettingsDictionary());
                    }
                }
                
                // skip some time
                if (token.IsCancellationRequested is false)
                    await Task.Delay(TimeSpan.FromSeconds(_options.StateUpdateIntervalInSeconds), token);
            }
        }
        catch (Exception ex)
        {
            // Any failure, including the UnitNotFoundException above, ends this loop for good; it
            // is traced and then handed to the reader through the channel.
            _logger.LogTrace(LpaConsts.LogId, ex, ex.Message);
            await _channel.Writer.WriteAsync(ex, token);
        }
    }

    private async Task processAlarms(RootNode<ILpaApi> root, CancellationToken token)
    {
        try
        {
            // Guards the call order: LoginAsync must have succeeded before the stream is started.
            if (_alarmCursor is null)
                throw new InvalidOperationException("Alarm cursor can not be null");

            LpaAlarmsPageDTO? alarmsPageDTO = null;
            while (token.IsCancellationRequested is false)
            {
                var currentPageIndex = _alarmCursor.PageIndex;
                var serverTimeDTO = await _client.GetServerTimeAsync(token);
                
                while (token.IsCancellationRequested is false)
                {
                    // Pages hold 10 alarms, and each pass starts at the page stored in the cursor,
                    // not at 0.
                    alarmsPageDTO = await _client.GetAlarmsPageAsync(currentPageIndex, 10, token);

                    if (alarmsPageDTO is null || alarmsPageDTO.Alarms.Length == 0)
                        break;
                    
                    foreach (var item in alarmsPageDTO.Alarms)
                    {
                        var alarm = new LpaAlarm(item);
                        
                        // Only alarms that IsActual accepts for the current watermark are
                        // published; the rest are skipped.
                        if(alarm.IsActual(_alarmCursor.Watermark))
                            await _channel.Writer.WriteAsync(alarm, token);
                    }

                    if (alarmsPageDTO.Total == 10) //was readed full page. Try the next page
                    {
                        currentPageIndex++;
                        continue;
                    }
                        
                    break;
                }
                
                // The cursor keeps the server time read before the pages, not local time, as the
                // new watermark, so an alarm raised while they were read stays after it, together
                // with the last page index read. Suppose pages 0 and 1 held 10 alarms each and
                // page 2 held 4. Then the next pass starts again at page 2.
                _alarmCursor.Update(serverTimeDTO.Time, currentPageIndex);

                // skip some time
                if (token.IsCancellationRequested is false)
                    await Task.Delay(TimeSpan.FromSeconds(_options.ReadAlarmsIntervalInSeconds), token);
            }
        }
        catch (Exception ex)
        {
            _logger.LogTrace(LpaConsts.LogId, ex, ex.Message);
            await _channel.Writer.WriteAsync(ex, token);
        }
    }
    #endregion
    
    /// <summary>
    /// Shared by listing, uploading, playback and clearing, so all of them work on the same server
    /// folder.
    /// </summary>
    private const string _destinationMediaPath = "//uploaded_media";

    #region IDispoable
    private bool _disposed = false;
    /// <summary>
    /// Runs the teardown once; later calls only set the flag again. Unlike the Stop methods, it
    /// waits synchronously with a time limit, and it leaves the channel open.
    /// </summary>
    public void Dispose()
    {
        if (_disposed is false)
        {
            _processServerStreamSourceToken?.Cancel();
            _watchConnectionStateSourceToken?.Cancel();
            
            try
            {
                // Each task gets up to 3 seconds, so Dispose can block for about 9 seconds.
                // Waiting on a task that ended with a cancellation throws an AggregateException,
                // and waitTask's filter swallows it, so the other waits still run.
                waitTask(_processAlarmsTask);
                waitTask(_watchConnectionStateTask);
                waitTask(_processUpdatedObjectsTask);
            }
            finally
            {
                _processServerStreamSourceToken?.Dispose();
                _watchConnectionStateSourceToken?.Dispose();
                
                // Only finished tasks are disposed: Task.Dispose throws on one still running after
                // its 3-second wait.
                if (_processAlarmsTask?.IsCompleted is true) _processAlarmsTask.Dispose();
                if (_watchConnectionStateTask?.IsCompleted is true) _watchConnectionStateTask.Dispose();
                if (_processUpdatedObjectsTask?.IsCompleted is true) _processUpdatedObjectsTask.Dispose();
            }
        }
        _disposed = true;
    }

    /// <summary>
    /// Waits up to 3 seconds and returns either way, since a timeout does not throw. Cancellation,
    /// wrapped or bare, is swallowed, while any other failure propagates to Dispose and skips the
    /// remaining waits.
    /// </summary>
    private static void waitTask(Task? task)
    {
        try
        {
            task?.Wait(TimeSpan.FromSeconds(3));
        }
        catch (AggregateException ex) when (ex.InnerException is TaskCanceledException){}
        catch (OperationCanceledException){}
    }
    #endregion
    
    /// <summary>
    /// This class only stores the flag; none of its methods read or set it.
    /// </summary>
    public bool IsConnected { get; set; }
    
    /// <summary>
    /// Defaults to an empty array; none of this class's methods read or fill it.
    /// </summary>
    public string[] UploadedFiles { get; set; } = Array.Empty<string>();
    
    /// <summary>
    /// Polls the first terminals page up to 7 times, 2 seconds apart. The API counts as ready when
    /// no page, no terminals or a configured first terminal comes back. After the seventh failed
    /// check it still waits 2 seconds and then returns without error, so callers cannot tell
    /// readiness from giving up.
    /// </summary>
    public async ValueTask EnsureApiReady(CancellationToken token)
    {
        const int attempt = 7;
        
        for (int i = 1; i <= attempt; i++)
        {
            _logger.LogInformation(LpaConsts.LogId, $"Wait Api. Attempt = ({i}/{attempt})");
            var terminalsPageDTO = await _client.GetTerminalsPageAsync(pageIndex: 0, pageCount: 2, token);
            
            if (terminalsPageDTO is null || 
                terminalsPageDTO.Terminals.Length == 0 || 
                new LpaTerminal(terminalsPageDTO.Terminals[0]).IsConfigured())
                break;
            
            await Task.Delay(TimeSpan.FromSeconds(2), token);
        }
    }
}
