/*
 * Polls a server's event list at a fixed interval and streams each event it can attribute to a
 * known device to the caller, as an async sequence, together with a standard type name.
 * StartPollingAsync keeps a time watermark in _lastPollingTime and sends it with each request. It
 * loads that watermark from the event repository, and saves it back, by server device index. Each
 * returned batch goes through ProcessEvents. That method resolves the sending device from the
 * entry's reader name, maps the event number to a name, applies line-check codes to connection
 * flags and then drops devices that are not enabled. The watermark and token are instance fields,
 * so a second concurrent StartPollingAsync call on the same instance would overwrite them.
 */
namespace dralaria.driver.vauban_verso.module.impl.Polling;

using Communication.Responses;

using Entities;

using Communication.VaubanEndpoints;

using System.Linq;

using Helpers;

using Repository;

using Microsoft.Extensions.Logging;



internal class EventPolling : IEventPolling
{
    private readonly ILogger _logger;
    private readonly VaubanEventEndpoints _eventApi;
    /// <summary>
    /// Watermark sent as the start time of each event request. StartPollingAsync replaces it with
    /// the repository value, and each non-empty batch replaces it with its first entry's EventDate.
    /// </summary>
    private DateTime _lastPollingTime;
    private readonly IServerHelper _serverHelper;
    private readonly IEventRepository _eventRepository;
    /// <summary>
    /// Maps the first character of an event's reader name to the device type string passed to
    /// IServerHelper.FindObject. A name starting with any other character yields no sender.
    /// </summary>
    private Dictionary<string, string> eventObjectMap = new Dictionary<string, string>()
    {
        {"S","VAUBAN_SERVER"},
        {"V","VAUBAN_CONTROLLER"},
        {"L","VAUBAN_READER"},
        {"R","VAUBAN_RELAY"},
        {"D","VAUBAN_DOOR"}
    };
    
    /// <summary>
    /// Covers event numbers 0 to 125 only, and ProcessEvents drops an entry with a number outside
    /// that range. The line-check codes 96, 97, 107 and 108 map to INFO, so after updating
    /// connection flags they are still yielded like any other event.
    /// </summary>
    private readonly Dictionary<int, string> eventNumberEventNameMap = new()
    {
        { 0, "UNKNOWN_IDENTIFIER"},
        { 1, "SUSPENDED_IDENTIFIER"},
        { 2, "STOLEN_IDENTIFIER"},
        { 3, "IDENTIFIER_OFF_SITE"},
        { 4, "IDENTIFIER_OUT_OF_DISTRIBUTOR"},
        { 5, "IDENTIFIER_NOT_ATTRIBUTED"},
        { 6, "AUTHENTICATION_FAILED"},
        { 7, "INFO"},
        { 8, "INFO"},
        { 9, "INFO"},
        { 10, "USER_ACCEPTED"},
        { 11, "WAITING_FOR_CODE"},
        { 12, "PROHIBTED_USER"},
        { 13, "USER_HAS_ALREADY_ENTERED"},
        { 14, "USER_HAS_ALREADY_LEFT"},
        { 15, "USER_NOT_VAILD_ON_DOOR"},
        { 16, "USER_OUTSIDE_TIMERANGE"},
        { 17, "INFO"},
        { 18, "INFO"},
        { 19, "INFO"},
        { 20, "INCORRECT_CODE"},
        { 21, "KEYPAD_LOCKED"},
        { 22, "MAX_NUM_OF_PASSAGES_REACHED"},
        { 23, "USER_WITHOUT_CODE"},
        { 24, "EXPIRED_USER"},
        { 25, "WAITING_FOR_HOST"},
        { 26, "HOST_REJECTED"},
        { 27, "HOST_ACCEPTED"},
        { 28, "HOST_TIMEOUT"},
        { 29, "TRANSIT_TIMEOUT"},
        { 30, "INFO"},
        { 31, "FINGERPRINT_REJECTED"},
        { 32, "USER_WAITING_FOR_CONFIRMATION"},
        { 33, "PASSAGE_COUNT"},
        { 34, "INFO"},
        { 35, "USER_OFF_ANTITIMEBACK"},
        { 36, "SUPERVISIOR_APPROVAL"},
        { 37, "TIMEOUT"},
        { 38, "USER_WITH_HIGH_TEMPERATURE"},
        { 39, "INFO"},
        { 40, "BREAK_IN"},
        { 41, "DOOR_BLOCKED"},
        { 42, "END_OF_BREAK_IN"},
        { 43, "END_OF_BLOCKED_DOOR"},
        { 44, "START_OF_FREE_ACCESS_TIME_RANGE"},
        { 45, "END_OF_FREE_ACCESS_TIME_RANGE"},
        { 46, "OPENING_MAINTAINED"},
        { 47, "CLOSURE_MAINTAINED"},
        { 48, "SWITCH_TO_AUTOMODE"},
        { 49, "REMOTE_OPENING"},
        { 50, "INFO"},
        { 51, "INFO"},
        { 52, "INFO"},
        { 53, "WIEGAND_FORMAT_ERROR"},
        { 54, "PUSHBUTTON_OPEN"},
        { 55, "INFO"},
        { 56, "INFO"},
        { 57, "INFO"},
        { 58, "INFO"},
        { 59, "INFO"},
        { 60, "INFO"},
        { 61, "INFO"},
        { 62, "INFO"},
        { 63, "INFO"},
        { 64, "INFO"},
        { 65, "INFO"},
        { 66, "INFO"},
        { 67, "INFO"},
        { 68, "INFO"},
        { 69, "INFO"},
        { 70, "INFO"},
        { 71, "INFO"},
        { 72, "INFO"},
        { 73, "INFO"},
        { 74, "INFO"},
        { 75, "INFO"},
        { 76, "INFO"},
        { 77, "INFO"},
        { 78, "INFO"},
        { 79, "INFO"},
        { 80, "INFO"},
        { 81, "INFO"},
        { 82, "INFO"},
        { 83, "INFO"},
        { 84, "INFO"},
        { 85, "INFO"},
        { 86, "INFO"},
        { 87, "INFO"},
        { 88, "INFO"},
        { 89, "INFO"},
        { 90, "INFO"},
        { 91, "INFO"},
        { 92, "INFO"},
        { 93, "INFO"},
        { 94, "INFO"},
        { 95, "INFO"},
        { 96, "INFO"},
        { 97, "INFO"},
        { 98, "INFO"},
        { 99, "INFO"},
        { 100, "INFO"},
        { 101, "INFO"},
        { 102, "INFO"},
        { 103, "INFO"},
        { 104, "INFO"},
        { 105, "INFO"},
        { 106, "INFO"},
        { 107, "INFO"},
        { 108, "INFO"},
        { 109, "INFO"},
        { 110, "INFO"},
        { 111, "INFO"},
        { 112, "INFO"},
        { 113, "INFO"},
        { 114, "INFO"},
        { 115, "INFO"},
        { 116, "INFO"},
        { 117, "INFO"},
        { 118, "INFO"},
        { 119, "INFO"},
        { 120, "INFO"},
        { 121, "INFO"},
        { 122, "INFO"},
        { 123, "INFO"},
        { 124, "INFO"},
        { 125, "INFO"}
    };
    
    /// <summary>
    /// Set by StartPollingAsync and used for its delays. Cancelling it during a delay makes
    /// Task.Delay throw OperationCanceledException, which reaches the consumer of the enumeration.
    /// </summary>
    private CancellationToken _cancellationToken;

    public EventPolling(ILogger logger, VaubanEventEndpoints eventApi, IServerHelper serverHelper, IEventRepository eventRepository)
    {
        _logger = logger;
        _eventApi = eventApi;
        // MinValue only until StartPollingAsync loads the stored time for the server.
        _lastPollingTime = DateTime.MinValue;
        _serverHelper = serverHelper;
        _eventRepository = eventRepository;
    }

    /// <summary>
    /// Returns false once a line-check event (107 start sets connected, 108 end sets disconnected)
    /// has been applied, telling the caller to stop checking that controller for the rest of the batch;
    /// a null controller returns true.
    /// </summary>
    private bool CheckControllerConnection(Controller? controller, int eventTypeNumber)
    {
        if (controller is null)
            return true;
        
        if (eventTypeNumber == 107) // START_OF_LINE_CHECK
        {
            controller.IsConnected = true;
            foreach (var door in controller.Doors)
            {
                door.IsConnected = true;
                foreach (var reader in door.Readers)
                {
                    reader.IsConnected = true;
                }
            }

            return false;
        }

        if (eventTypeNumber == 108) // END_OF_LINE_CHECK
        {
            controller.IsConnected = false;
            foreach (var door in controller.Doors)
            {
                door.IsConnected = false;
                foreach (var reader in door.Readers)
                {
                    reader.IsConnected = false;
                }
            }

            return false;
        }
        
        return true;
    }
    
    /// <summary>
    /// Reader counterpart of CheckControllerConnection: codes 96 and 97 set the reader connected or
    /// disconnected and return false. A null reader or any other code returns true and changes
    /// nothing.
    /// </summary>
    private bool CheckReaderConnection(Reader? reader, int eventTypeNumber)
    {
        if (reader is null)
            return true;
        
        if (eventTypeNumber == 96) // START OF LINE CHECK READER
        {
            reader.IsConnected = true;
            return false;
        }

        if (eventTypeNumber == 97) // END OF LINE CHECK READER
        {
            reader.IsConnected = false;
            return false;
        }

        return true;
    }

    private async Task<DeviceBase?> GetEventSender(Server server, EventEntry? receivedEvent)
    {
        // Returns no sender for a null event or server, and ProcessEvents then skips the entry.
        if(receivedEvent is null || server is null)
            return null;

        string? sender = receivedEvent.ReaderName;

        if(string.IsNullOrEmpty(sender) || sender.Length < 2)
            return null;
        
        string senderType = sender.Substring(0, 1);
        if (!eventObjectMap.ContainsKey(senderType))
            return null;
        string senderTypeStr = eventObjectMap[senderType];
        // The digits following the first character form the device index, so "V3x" and "V3" both
        // resolve to device index "3"; a sender needs at least two characters.
        string objectIndexString = new string(sender.Skip(1).TakeWhile(c => char.IsDigit(c)).ToArray());

        // Trace: reader name "L12" gives type "VAUBAN_READER" and index "12", and the sender is
        // whatever device the helper finds with that type and a DeviceIndex of "12".
        return _serverHelper.FindObject(server, senderTypeStr,
            (deviceBase) => deviceBase.DeviceIndex == objectIndexString);
    }
    
    private async IAsyncEnumerable<(DeviceBase? EventSender, EventEntry?, string standaardEventTypeName)> ProcessEvents(Server? server, List<EventEntry>? response)
    {
        // response must be non-null, and StartPollingAsync only passes a non-empty table.
        using var enumerator = response.GetEnumerator();
        // Created per call, so each batch starts with no reader or controller marked as checked.
        var readersChecked = new HashSet<Reader>();
        var controllersChecked = new HashSet<Controller>();
        
        while (enumerator.MoveNext())
        {
            var receivedEvent = enumerator.Current;
            
            var eventSender = await GetEventSender(server, receivedEvent);

            // Entries whose sender can't be resolved, or whose number is outside the name map, are
            // skipped silently before any connection update.
            if (eventSender is null || !eventNumberEventNameMap.ContainsKey(receivedEvent.EventTypeNumber))
                continue;
            
            string standaardEventTypeName = eventNumberEventNameMap[receivedEvent.EventTypeNumber];

            if (string.IsNullOrEmpty(standaardEventTypeName))
                continue;

            // Only the first line-check event (96 or 97) per reader in a batch can update that
            // reader's state: it returns false and stops further checks of that reader until the
            // next batch, and any other code keeps checking on.
            if (eventSender is Reader senderReader && !readersChecked.Contains(senderReader)
                && !CheckReaderConnection(senderReader, receivedEvent.EventTypeNumber))
                readersChecked.Add(senderReader);

            // Same rule per controller with codes 107 and 108; its first line-check event in the
            // batch sets the controller, its doors and their readers, and later ones for that
            // controller in that batch are ignored.
            if (eventSender is Controller senderController && !controllersChecked.Contains(senderController)
                && !CheckControllerConnection(senderController, receivedEvent.EventTypeNumber))
                controllersChecked.Add(senderController);
            
            // This filter comes after the connection checks, so line-check events from devices
            // that are not enabled still update their flags but are not yielded.
            if(!eventSender.IsEnabledInOne)
                continue;
            
            yield return (eventSender, receivedEvent, standaardEventTypeName);
        }
    }

    public async IAsyncEnumerable<(DeviceBase? EventSender, EventEntry?, string standaardEventTypeName)> StartPollingAsync(Server server, CancellationToken token)
    {
        _cancellationToken = token;

        // Resumes from the time stored for this server's device index instead of the MinValue set
        // in the constructor.
        _lastPollingTime = _eventRepository.GetLastEventTime(server.DeviceIndex);
        // isActive is true while the last pass saw the server connected. It limits the repository
        // reload below to the first disconnected pass in a row.
        bool isActive = true;
        
        while (!token.IsCancellationRequested)
        {
            if (!server.IsConnected)
            {
                /*
                 * Check database event log time is if server suddenly have a little connection.
                 * VP sends all events in reverse it would take forever to get caught up to current event time.
                 * That's why this check is done.
                 */
                if (isActive)
                    _lastPollingTime = _eventRepository.GetLastEventTime(server.DeviceIndex);
                isActive = false;
                // Waits the same polling interval while disconnected, then rechecks
                // server.IsConnected.
                await Task.Delay(TimeSpan.FromSeconds(server.EventPollingTimeInSeconds), _cancellationToken);
                continue; //Not connected, wait and try again
            }

            isActive = true;

            // The delay comes before each request, so with EventPollingTimeInSeconds = 5 the first
            // request after start or reconnection goes out about 5 seconds later.
            await Task.Delay(TimeSpan.FromSeconds(server.EventPollingTimeInSeconds), _cancellationToken);
            var response = await _eventApi.GetEventListAsync(server, 0, _lastPollingTime);

            // Only OK and Accepted count as success. Any other status is logged at debug level,
            // and the next pass retries with the same watermark.
            if (response.Item1 == System.Net.HttpStatusCode.OK || response.Item1 == System.Net.HttpStatusCode.Accepted)
            {
                // An empty or missing table leaves the watermark unchanged and skips straight to
                // the next pass.
                if (response.Item2.Table is null || response.Item2.Table.Count is 0)
                    continue;
                // The watermark becomes the first entry's date and is persisted before any event
                // of the batch is yielded to the consumer.
                _lastPollingTime = response.Item2.Table.First().EventDate;
                _eventRepository.UpdateLastEventTime(_lastPollingTime, server.DeviceIndex);
                await foreach (var processedEvent in ProcessEvents(server, response.Item2.Table))
                {
                    yield return processedEvent;
                }
            }
            else
                _logger.LogDebug($"Start Polling events response error: {response.Item1}");
        }
        // Reached when the loop sees the token cancelled between passes.
        yield break;
    }
}
