/*
 * Talks to a Salto server over a single Transport connection by sending SHIP commands. It
 * downloads the site configuration, runs actions on online doors, and polls for audit-trail events
 * and door status. GetData opens the connection and stores it in _transport for as long as its
 * enumeration runs. DownloadConfiguration and DoorPerformAction send through that same stored
 * connection, so they only work while a GetData loop is active. The audit-trail cursor
 * (_lastEventId and _lastEventDateTime) is seeded by GetData and moved forward as each event is
 * yielded to the consumer.
 */
using dralaria.driver.salto.module.api.salto_models;
using dralaria.driver.salto.module.consts;
using dralaria.driver.salto.module.service;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace dralaria.driver.salto.module.api;

internal class SaltoApi : ISaltoAPI, IDisposable
{
    private readonly IStringLocalizer _localizer;
    private readonly ILogger _logger;
    /// <summary>
    /// Set only while GetData holds an open connection and reset to null when it ends; doCommand
    /// reads it to decide whether a command can be sent.
    /// </summary>
    private Transport? _transport;
    /// <summary>
    /// Highest audit-trail EventID seen so far. While it is 0, readSaltoEvents filters by date
    /// instead of by ID.
    /// </summary>
    private int _lastEventId;
    private readonly TcpClientSettings _tcpClientSettings;
    public bool IsConfigLoaded { get; set; }
    private EventId _logEventId = new(DriverConst.LOG_ID, "SALTO");
    private DateTime _lastEventDateTime = DateTime.MinValue;
    /// <summary>
    /// The workers build up objects across the paged list reads, and DownloadConfiguration then
    /// reads their NewObjects.
    /// </summary>
    private readonly DoorWorker _doorWorker = new();
    private readonly LockWorker _lockWorker = new();
    private readonly RoomWorker _roomWorker = new();
    private readonly SuiteWorker _suiteWorker = new();
    private readonly ZoneWorker _zoneWorker = new();
    private readonly Encoders _encoders = new();

    public SaltoApi(ILogger<SaltoApi> logger, IStringLocalizer<SaltoDriver> localizer, IOptionsSnapshot<SaltoOptions> options)
    {
        _logger = logger;
        _localizer = localizer;
        // If options.Value or its TcpClientSettings is null, default settings are used instead.
        _tcpClientSettings = options.Value?.TcpClientSettings ?? new TcpClientSettings();
    }

    public async Task<SaltoConfig> DownloadConfiguration(CancellationToken token)
    {
        _logger.LogInformation(_logEventId, "Configuration download started...");
        var config = new SaltoConfig();
        // Each read finishes all of its pages before the next one starts, and all of them share
        // the one connection.
        await readDoorsFromSalto(token);
        await readLocksFromSalto(token);
        await readRoomsFromSalto(token);
        await readSuitesFromSalto(token);
        await readZonesFromSalto(token);
        await readEncodersFromSalto(token);

        // Doors, lockers, hotel rooms and suites are all reported with the unit type
        // AX_SALTO_DOOR; only zones and encoders get a type of their own.
        _doorWorker.NewObjects.ForEach(obj =>
        {
            config.Units.Add(new SaltoUnit
            {
                Type = "AX_SALTO_DOOR",
                Id = obj.SaltoId,
                Name = obj.SaltoName,
                ObjectSettings = obj.GetParameters(_localizer),
            });
        });
        _lockWorker.NewObjects.ForEach(obj =>
        {
            config.Units.Add(new SaltoUnit
            {
                Type = "AX_SALTO_DOOR",
                Id = obj.SaltoId,
                Name = obj.SaltoName,
                ObjectSettings = obj.GetParameters(_localizer),
            });
        });
        _roomWorker.NewObjects.ForEach(obj =>
        {
            config.Units.Add(new SaltoUnit
            {
                Type = "AX_SALTO_DOOR",
                Id = obj.SaltoId,
                Name = obj.SaltoName,
                ObjectSettings = obj.GetParameters(_localizer),
            });
        });
        _suiteWorker.NewObjects.ForEach(obj =>
        {
            config.Units.Add(new SaltoUnit
            {
                Type = "AX_SALTO_DOOR",
                Id = obj.SaltoId,
                Name = obj.SaltoName,
                ObjectSettings = obj.GetParameters(_localizer),
            });
        });
        _zoneWorker.NewObjects.ForEach(obj =>
        {
            config.Units.Add(new SaltoUnit
            {
                Type = "AX_SALTO_ZONE",
                Id = obj.SaltoId,
                Name = obj.SaltoName,
                ObjectSettings = obj.GetParameters(),
            });
        });
        // Encoders carry no separate name, so EncoderId is used as both the Id and the Name.
        _encoders.EncoderList.ForEach(obj =>
        {
            config.Units.Add(new SaltoUnit
            {
                Type = "AX_SALTO_ENCODER",
                Id = obj.EncoderId,
                Name = obj.EncoderId,
                ObjectSettings = obj.GetParameters(),
            });
        });


        _logger.LogInformation(_logEventId, "Configuration download completed");
        return config;
    }

    public async ValueTask<string> DoorPerformAction(string doorId, string action, CancellationToken token)
    {
        // Every failure in this block, including the localized errors raised here, is caught below
        // and rethrown with the action name added to the message.
        try
        {
            if (string.IsNullOrWhiteSpace(doorId))
            {
                throw new ArgumentException(_localizer["error_door_id_missing"]);
            }

            // Maps the driver's action code to the SHIP command name, for example EMERGENCY_OPEN
            // becomes EmergencyOpen. Any other code throws, and that exception is then wrapped by
            // the catch below.
            var cmdName = action switch
            {
                "OPEN" => "Open",
                "EMERGENCY_OPEN" => "EmergencyOpen",
                "EMERGENCY_CLOSE" => "EmergencyClose",
                "END_EMERGENCY" => "EndOfEmergency",
                _ => throw new InvalidOperationException(_localizer["error_action_not_supported"])
            };
            var param = new Dictionary<string, object>()
            {
                { "ExtDoorIDList", new XElement("ExtDoorID", doorId) }
            };
            var cmd = SHIP.CreateCommand("OnlineDoor", cmdName, param);
            var resp = await doCommand(cmd, token);
            if (SaltoException.IsException(resp))
            {
                var ex = new SaltoException(resp.CmdParam);
                // The Salto error code is used to build a localizer key, so code 5 looks up
                // exception_5.
                throw new Exception($"[{ex.Code}] {_localizer[$"exception_{ex.Code}"]}");
            }

            // Takes the last OnlineDoorActionResult in the reply; the request names only one door.
            var statusNode = resp.CmdParam.SelectSingleNode("OnlineDoorActionResultList")?.SelectNodes("OnlineDoorActionResult")?.Cast<XmlNode>()?.LastOrDefault();
            var errorCode = statusNode?.SelectSingleNode("ErrorCode")?.InnerText;
            // The reply name must start with OnlineDoor and end with the sent command name. For
            // action OPEN that means a name ending in Open; a reply ending in anything else is
            // treated as an unknown response.
            if (statusNode == null || !resp.CmdName!.StartsWith("OnlineDoor") || !resp.CmdName.EndsWith(cmdName))
            {
                _logger.LogWarning(_logEventId, $"Unknown response while sending door command {resp.CmdName} {resp.CmdParam.OuterXml}");
                _logger.LogDebug(_logEventId, "Response: {0}", resp.ToString());
                throw new Exception(_localizer["error_unknown"]);
            }

            // Only the error code "0" means success; a missing ErrorCode node gives null, which
            // also counts as a failure.
            if (errorCode != "0")
            {
                throw new Exception($"[{errorCode}] {_localizer[$"exception_" + errorCode]}");
            }

            return string.Format(_localizer["action_completed_fmt"], _localizer["action_" + action.ToLower()]);
        }
        catch (Exception ex)
        {
            // For action OPEN this looks up action_open and puts it together with the inner
            // message in action_failed_fmt; the original exception is kept as the inner exception.
            throw new Exception(string.Format(_localizer["action_failed_fmt"], _localizer["action_" + action.ToLower()], ex.Message), ex);
        }
    }

    public async IAsyncEnumerable<object> GetData(IPEndPoint remoteEP, SaltoLastEvent lastEventInfo, Encoding encoding, [EnumeratorCancellation] CancellationToken token)
    {
        // With no saved date, polling starts 7 days back. The stored string is parsed with
        // DateTime.Parse, so it follows the current culture's rules.
        _lastEventDateTime = string.IsNullOrWhiteSpace(lastEventInfo.LastEventDateTime) ? DateTime.Now.AddDays(-7) : DateTime.Parse(lastEventInfo.LastEventDateTime);
        _lastEventId = lastEventInfo.LastEventId;
        using Transport transport = new(_logger, _localizer, encoding, _tcpClientSettings.ReceiveTimeout);
        // Cancelling the token calls transport.Disconnect.
        using var registration = token.Register(transport.Disconnect);
        await transport.Connect(remoteEP, token);
        // Publishing the connection here lets doCommand and the configuration and door-action
        // methods use it.
        _transport = transport;
        try
        {
            while (!token.IsCancellationRequested)
            {
                // Events are polled only after the configuration has been loaded, while door
                // status is polled on every pass.
                if (IsConfigLoaded)
                {
                    await foreach (var ev in readSaltoEvents(token))
                    {
                        yield return ev;
                    }
                }

                // Task.Delay throws when the token is cancelled, which ends the enumeration and
                // runs the finally block.
                await Task.Delay(250, token);
                await foreach (var status in getStatusList(token))
                {
                    yield return status;
                }
                await Task.Delay(250, token);
            }
        }
        finally
        {
            // This runs before the using declarations dispose the transport, so later commands
            // fail with error_no_connection.
            _transport = null;
        }
    }

    private async IAsyncEnumerable<object> readSaltoEvents([EnumeratorCancellation] CancellationToken token)
    {
        string filter;
        // For example, with _lastEventId at 1532 the filter is EventID > 1532. At 0 it falls back
        // to EventDateTime after the stored date, formatted by SaltoDateTime.
        if (_lastEventId == 0)
        {
            filter = string.Format("EventDateTime > \"{0}\"", new SaltoDateTime(_lastEventDateTime));
        }
        else
        {
            filter = string.Format("EventID > {0}", _lastEventId);
        }
        var cmdParam = new InAuditTrail
        {
            MaxCount = 200,
            ShowDoorIDAs = DoorIDAs.ExtDoorID,
            ShowUserIDAs = UserIDAs.UserName,
            FilterExpression = filter
        };
        var cmd = SHIP.CreateCommand("SaltoDBAuditTrail", "Read", cmdParam.GetParams());
        var resp = await doCommand(cmd, token);
        if (SaltoException.IsException(resp))
        {
            // Salto errors are handed to the consumer as objects rather than thrown, so the
            // polling loop keeps running.
            yield return new SaltoException(resp.CmdParam);
            yield break;
        }

        foreach (var ev in processSaltoEvents(resp, token))
        {
            yield return ev;
        }
    }

    /// <summary>
    /// Skips events whose date is DateTime.MinValue and moves the date and ID cursors forward
    /// separately. Because it yields lazily, the cursor only advances for events the consumer has
    /// actually pulled.
    /// </summary>
    private IEnumerable<object> processSaltoEvents(CommandArgs resp, CancellationToken token)
    {
        var result = new OutAuditTrail();
        result.LoadFromXml(resp.CmdParam);
        foreach (var ev in result.Events.Where(x => x.EventDateTime != DateTime.MinValue))
        {
            token.ThrowIfCancellationRequested();
            if (ev.EventDateTime > _lastEventDateTime)
            {
                _lastEventDateTime = ev.EventDateTime;
            }
            if (ev.EventID > _lastEventId)
            {
                _lastEventId = ev.EventID;
            }
            yield return ev;
        }
    }
    private async IAsyncEnumerable<object> getStatusList([EnumeratorCancellation] CancellationToken token)
    {
        // Passes no door IDs in the list.
        var param = new Dictionary<string, object>()
        {
            { "ExtDoorIDList", null! }
        };
        var cmd = SHIP.CreateCommand("OnlineDoor", "GetOnlineStatusList", param);
        var resp = await doCommand(cmd, token);
        if (SaltoException.IsException(resp))
        {
            yield return new SaltoException(resp.CmdParam);
            yield break;
        }

        foreach (var status in processStatusList(resp, token))
        {
            yield return status;
        }
    }
    private IEnumerable<object> processStatusList(CommandArgs response, CancellationToken token)
    {
        var result = new DoorStatusList();
        result.LoadFromXml(response.CmdParam);
        foreach (var ev in result.StatusList)
        {
            token.ThrowIfCancellationRequested();
            yield return ev;
        }
    }

    /// <summary>
    /// Doors, lockers, rooms and suites all ask for pages of up to MAX_DOOR_COUNT entries and page
    /// forward by ExtDoorID.
    /// </summary>
    private async Task readDoorsFromSalto(CancellationToken token)
    {
        var param = new Dictionary<string, object>()
        {
            { "MaxCount", MaxBound.MAX_DOOR_COUNT }
        };
        await readObjectList(_doorWorker, "SaltoDBDoorList", "StartingFromExtDoorID", param, token);
    }

    private async Task readLocksFromSalto(CancellationToken token)
    {
        var param = new Dictionary<string, object>()
        {
            { "MaxCount", MaxBound.MAX_DOOR_COUNT }
        };
        await readObjectList(_lockWorker, "SaltoDBLockerList", "StartingFromExtDoorID", param, token);
    }

    private async Task readRoomsFromSalto(CancellationToken token)
    {
        var param = new Dictionary<string, object>()
        {
            { "MaxCount", MaxBound.MAX_DOOR_COUNT }
        };
        await readObjectList(_roomWorker, "SaltoDBHotelRoomList", "StartingFromExtDoorID", param, token);
    }

    private async Task readSuitesFromSalto(CancellationToken token)
    {
        var param = new Dictionary<string, object>()
        {
            { "MaxCount", MaxBound.MAX_DOOR_COUNT }
        };
        await readObjectList(_suiteWorker, "SaltoDBHotelSuiteList", "StartingFromExtDoorID", param, token);
    }

    /// <summary>
    /// Zones also ask for their door-zone membership, with pages of up to MAX_ZONE_COUNT.
    /// </summary>
    private async Task readZonesFromSalto(CancellationToken token)
    {
        var param = new Dictionary<string, object>()
        {
            { "MaxCount", MaxBound.MAX_ZONE_COUNT },
            { "ReturnMembership_Door_Zone", 1 },
        };
        await readObjectList(_zoneWorker, "SaltoDBZoneList", "StartingFromExtZoneID", param, token);
    }

    private async Task readEncodersFromSalto(CancellationToken token)
    {
        // Clearing first stops repeated downloads from piling up encoders; the workers above are
        // not cleared here.
        _encoders.Clear();
        var outData = new OutGetRows
        {
            DbEntityName = "Dataset_encoders",
            MaxRow = OutGetRows.MAX_COUNT,
        };
        var cmdParam = SHIP.CreateNewParamNode(outData.GetParams());
        var cmd = new CommandArgs("Dataset.GetRows", cmdParam);
        // Sends through _transport directly instead of through doCommand, so it depends on the
        // connection opened by GetData.
        var resp = await _transport!.SendCommand(cmd, token);
        var data = new InGetRows();
        data.Parse(resp.CmdParam);
        _encoders.ParseRows(data.RowList.Rows);
    }

    /// <summary>
    /// Reads a list page by page. After each page, the Salto ID of the worker's last new object is
    /// written into requestParams as the start parameter, and the loop repeats until SHIP reports
    /// EOF. An error reply or an empty command name is logged and ends the read, keeping whatever
    /// pages were already loaded.
    /// </summary>
    private async Task readObjectList<T>(ObjectWorker<T> worker, string listName, string startIdParamName, Dictionary<string, object> requestParams, CancellationToken token)
        where T : SaltoObject, new()
    {
        var eof = false;
        while (!eof)
        {
            var lastId = worker.GetLastNewObjectSaltoId();
            if (!string.IsNullOrEmpty(lastId))
            {
                // On the first pass no object exists yet, so the start parameter is left out and
                // the list starts at its beginning.
                requestParams[startIdParamName] = lastId;
            }
            var cmd = SHIP.CreateCommand(listName, "Read", requestParams);
            var response = await doCommand(cmd, token);
            if (SaltoException.IsException(response))
            {
                _logger.LogError(_logEventId, "Exception while getting {1} list: {0}", new SaltoException(response.CmdParam), listName);
                return;
            }
            if (string.IsNullOrWhiteSpace(response.CmdName))
            {
                _logger.LogError(_logEventId, "Got unrecognized response while getting list {0}", listName);
                return;
            }
            // The XPath for the items is built from the list name and the worker's element name.
            worker.CreateNewObjects(response.CmdParam.SelectNodes(Utils.GetInnerNodeName(listName, worker.GetSaltoElementName())));
            eof = SHIP.IsEOFReached(response.CmdParam);
        }
    }

    private Task<CommandArgs> doCommand(CommandArgs cmd, CancellationToken token)
    {
        // Copying the field to a local keeps the null check and the send on the same instance,
        // even if GetData clears the field in between.
        var transport = _transport;
        if (transport == null)
        {
            throw new Exception(_localizer["error_no_connection"]);
        }
        return transport.SendCommand(cmd, token);
    }

    /// <summary>
    /// Nothing is released here, because the transport is created and disposed inside GetData.
    /// </summary>
    public void Dispose()
    {
    }
}
