// The terminal stand-in's objects and its side of the SDK stand-in's frames (u32 length, then i32
// values and blobs of u32 length and bytes; an answer starts with the result and the last-error
// code). Configuration blocks, people, cards, week plans and templates are kept as the driver
// writes them and answered from; work status is built from the doors', inputs' and outputs' state.
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using HikSDKWrapper;
using HikSDKWrapper.isapi.models;

/// <summary>
/// Answers the calls of an SDK stub as a two-door terminal over TCP on the loopback address,
/// keeping configuration blocks, people, cards, plans and device state in memory under one lock.
/// Listen seeds one configuration block per door, reader, input and output, then serves each
/// accepted connection on its own task. The first frame on a connection is a login of function
/// number, user and password; a wrong pair gets result -1 with the password error, and the
/// connection is closed. An alarm-channel login sends no requests and is held open until the peer
/// closes, so that console swipes and temperatures can push alarm frames to it. Any other login is
/// followed by request frames that Handle answers one at a time, and each answer starts with the
/// result and the error code.
/// </summary>
public sealed class Terminal(string login, string password)
{
    public const string Serial = "DS-K2602-STANDIN-0001";
    public const int Doors = 2, ReadersPerDoor = 2, Inputs = 2, Outputs = 2;
    const int FnLogin = 1, FnGetDvr = 3, FnSetDvr = 4, FnSetDevice = 5, FnRemoteControl = 6, FnGateway = 7, FnAlarmOut = 8,
        FnAlarmInSetup = 9, FnAlarmInClose = 10, FnAbility = 11, FnXml = 12, FnRemoteConfig = 13, FnAlarmChannel = 14;
    const int PasswordError = 1, ParameterError = 17, CallbackData = 2;
    const uint AlarmAcs = 20482, AlarmIsapi = 24585;

    public string Login => login;
    readonly Lock _lock = new();
    // Configuration blocks by the command that reads them and the channel.
    readonly Dictionary<(uint Command, int Channel), byte[]> _configs = [];
    static readonly Dictionary<uint, uint> ReadCommandOfWrite = new() { [2109] = 2108, [2506] = 2505, [1200] = 1201, [1184] = 1185, [2125] = 2124 };
    readonly DoorStatus[] _doorStatus = [.. Enumerable.Repeat(DoorStatus.NORMAL, Doors)];
    readonly DoorLockStatus[] _lockStatus = new DoorLockStatus[Doors];
    readonly bool[] _inputArmed = new bool[Inputs], _inputAlarm = new bool[Inputs], _outputOn = new bool[Outputs];
    readonly bool[] _readerTamper = new bool[Doors * ReadersPerDoor];
    bool _caseOpen;
    TimeSpan _clockOffset;
    readonly Dictionary<string, UserInfo> _people = [];
    readonly Dictionary<string, CardInfo> _cards = [];
    readonly Dictionary<int, CardReaderAntiSneakCfg> _antiPassBack = [];
    readonly Dictionary<uint, NET_DVR_WEEK_PLAN_CFG> _weekPlans = [];
    readonly Dictionary<uint, NET_DVR_PLAN_TEMPLATE> _templates = [];
    readonly List<FaceLibBaseInfo> _faceLibraries = [];
    readonly List<NetworkStream> _alarmChannels = [];

    public TcpListener Listen(int port)
    {
        for (var door = 1; door <= Doors; door++)
        {
            var config = Zero<NET_DVR_DOOR_CFG>();
            config.dwSize = (uint)Marshal.SizeOf<NET_DVR_DOOR_CFG>();
            Encoding.ASCII.GetBytes($"Door {door}").CopyTo(config.byDoorName, 0);
            config.byOpenDuration = 5;
            _configs[(2108, door)] = Bytes(config);
        }
        for (var reader = 1; reader <= Doors * ReadersPerDoor; reader++)
        {
            var config = Zero<NET_DVR_CARD_READER_CFG_V50>();
            config.dwSize = (uint)Marshal.SizeOf<NET_DVR_CARD_READER_CFG_V50>();
            config.byEnable = ByteToBoolEnum.YES;
            Encoding.ASCII.GetBytes($"Reader {reader}").CopyTo(config.byCardReaderDescription, 0);
            _configs[(2505, reader)] = Bytes(config);
        }
        for (var input = 0; input < Inputs; input++)
        {
            var config = Zero<NET_DVR_ALARMIN_PARAM_V50>();
            Encoding.ASCII.GetBytes($"Input {input + 1}").CopyTo(config.byName, 0);
            _configs[(1201, input)] = Bytes(config);
        }
        for (var output = 0; output < Outputs; output++)
        {
            var config = Zero<NET_DVR_ALARMOUT_PARAM>();
            config.dwSize = (uint)Marshal.SizeOf<NET_DVR_ALARMOUT_PARAM>();
            Encoding.ASCII.GetBytes($"Output {output + 1}").CopyTo(config.byName, 0);
            _configs[(1185, output)] = Bytes(config);
        }

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        _ = Task.Run(async () =>
        {
            while (true)
            {
                var client = await listener.AcceptTcpClientAsync();
                _ = Task.Run(() => Serve(client));
            }
        });
        return listener;
    }

    async Task Serve(TcpClient client)
    {
        using var _ = client;
        var stream = client.GetStream();
        try
        {
            var first = new Frame(await ReadFrame(stream));
            var fn = first.Int();
            var (user, pass) = (first.Text(), first.Text());
            if (user != login || pass != password)
            {
                await WriteFrame(stream, new Answer(-1, PasswordError));
                return;
            }
            await WriteFrame(stream, new Answer(0, 0));
            if (fn == FnAlarmChannel)
            {
                lock (_lock) _alarmChannels.Add(stream);
                try { await stream.ReadAsync(new byte[1]); }
                finally { lock (_lock) _alarmChannels.Remove(stream); }
                return;
            }
            while (true)
            {
                var request = new Frame(await ReadFrame(stream));
                Answer answer;
                lock (_lock) answer = Handle(request);
                await WriteFrame(stream, answer);
            }
        }
        catch (Exception e) when (e is IOException or EndOfStreamException or SocketException) { }
    }

    Answer Handle(Frame request)
    {
        var fn = request.Int();
        switch (fn)
        {
            case FnGetDvr:
            {
                var (command, channel) = ((uint)request.Int(), request.Int());
                var data = command switch
                {
                    3801 => DeviceConfig(),
                    2180 => Bytes(WorkStatus()),
                    118 => Bytes(new NET_DVR_TIME(DateTime.Now + _clockOffset)),
                    _ => _configs.GetValueOrDefault((command, channel)),
                };
                return data is null ? new Answer(0, ParameterError) : new Answer(1, 0).Blob(data);
            }
            case FnSetDvr:
            {
                var (command, channel, data) = ((uint)request.Int(), request.Int(), request.Blob());
                if (command == 119)
                {
                    _clockOffset = From<NET_DVR_TIME>(data).GetDateTime() - DateTime.Now;
                    return new Answer(1, 0);
                }
                // Only the five write commands in ReadCommandOfWrite are accepted. Except for
                // 2124, a write must land on a block that Listen seeded, so any other command or
                // channel fails with the parameter error, unlike a device, which takes many more
                // configuration commands.
                if (!ReadCommandOfWrite.TryGetValue(command, out var read) || (read != 2124 && !_configs.ContainsKey((read, channel))))
                    return new Answer(0, ParameterError);
                _configs[(read, channel)] = data;
                return new Answer(1, 0);
            }
            case FnSetDevice:
            {
                var (command, count, condition, data) = ((uint)request.Int(), request.Int(), request.Blob(), request.Blob());
                switch (command)
                {
                    case SDKConsts.NET_DVR_SET_CARD_RIGHT_WEEK_PLAN_V50:
                        _weekPlans[From<NET_DVR_WEEK_PLAN_COND>(condition).dwWeekPlanNumber] = From<NET_DVR_WEEK_PLAN_CFG>(data);
                        break;
                    case SDKConsts.NET_DVR_SET_CARD_RIGHT_PLAN_TEMPLATE_V50:
                        _templates[From<NET_DVR_PLAN_TEMPLATE_COND>(condition).dwPlanTemplateNumber] = From<NET_DVR_PLAN_TEMPLATE>(data);
                        break;
                    default:
                        return new Answer(0, ParameterError).Blob(new byte[4 * count]);
                }
                return new Answer(1, 0).Blob(BitConverter.GetBytes(1));
            }
            case FnRemoteControl:
                if ((uint)request.Int() != SDKConsts.NET_DVR_CLEAR_ACS_PARAM) return new Answer(0, ParameterError);
                _weekPlans.Clear();
                _templates.Clear();
                return new Answer(1, 0);
            case FnGateway:
            {
                var (door, command) = (request.Int(), (SDKGatewayCtrlCmdEnum)request.Int());
                if (door < 1 || door > Doors) return new Answer(0, ParameterError);
                switch (command)
                {
                    case SDKGatewayCtrlCmdEnum.OPEN: Unlock(door); break;
                    case SDKGatewayCtrlCmdEnum.CLOSE: _doorStatus[door - 1] = DoorStatus.NORMAL; _lockStatus[door - 1] = DoorLockStatus.CLOSED; break;
                    case SDKGatewayCtrlCmdEnum.REMAIN_OPEN: _doorStatus[door - 1] = DoorStatus.NORMALLY_OPEN; break;
                    case SDKGatewayCtrlCmdEnum.REMAIN_CLOSE: _doorStatus[door - 1] = DoorStatus.NORMALLY_CLOSED; break;
                    default: return new Answer(0, ParameterError);
                }
                Console.WriteLine($"door {door}: {command} -> {_doorStatus[door - 1]}");
                return new Answer(1, 0);
            }
            case FnAlarmOut:
            {
                var (output, on) = (request.Int(), request.Int() == 1);
                if (output < 0 || output >= Outputs) return new Answer(0, ParameterError);
                _outputOn[output] = on;
                Console.WriteLine($"output {output}: {(on ? "on" : "off")}");
                return new Answer(1, 0);
            }
            case FnAlarmInSetup or FnAlarmInClose:
            {
                var flags = request.Blob();
                for (var input = 0; input < Inputs; input++)
                    if (flags[input] == 1) _inputArmed[input] = fn == FnAlarmInSetup;
                Console.WriteLine($"inputs armed: {string.Join(' ', _inputArmed)}");
                return new Answer(1, 0);
            }
            case FnAbility:
                return (uint)request.Int() switch
                {
                    2049 => new Answer(1, 0).Blob(Encoding.ASCII.GetBytes(
                        $"<AcsAbility version=\"2.0\"><doorNo min=\"1\" max=\"{Doors}\"/><cardReaderNo min=\"1\" max=\"{Doors * ReadersPerDoor}\"/>" +
                        "<caseSensorNo min=\"1\" max=\"1\"/><CardRightPlan><WeekPlan><enable/></WeekPlan><PlanTemplate><enable/></PlanTemplate></CardRightPlan>" +
                        "<AntiSneak/><AcsWorkStatus><cardReaderVerifyMode opt=\"card,cardAndPw,cardOrPw\"/></AcsWorkStatus><Card><name max=\"32\"/></Card></AcsAbility>")),
                    1 => new Answer(1, 0).Blob(Encoding.ASCII.GetBytes(
                        $"<BasicCapability><HardwareCapability><AlarmInPortNum>{Inputs}</AlarmInPortNum><AlarmOutPortNum>{Outputs}</AlarmOutPortNum></HardwareCapability></BasicCapability>")),
                    _ => new Answer(0, ParameterError),
                };
            case FnXml:
            {
                var (url, body) = (request.Text(), request.Text());
                var (ok, json) = Isapi(url, body);
                return ok ? new Answer(1, 0).Blob(Encoding.UTF8.GetBytes(json)).Blob([]) : new Answer(0, ParameterError).Blob([]).Blob(Encoding.UTF8.GetBytes(json));
            }
            case FnRemoteConfig:
            {
                var (_, _, url, body) = (request.Int(), request.Int(), request.Text(), request.Text());
                var json = RemoteConfig(url, body);
                return new Answer(1, 0).Int(1).Int(CallbackData).Blob(Encoding.UTF8.GetBytes(json));
            }
            default:
                return new Answer(0, ParameterError);
        }
    }

    byte[] DeviceConfig()
    {
        var config = Zero<NET_DVR_DEVICECFG_V50>();
        config.dwSize = (uint)Marshal.SizeOf<NET_DVR_DEVICECFG_V50>();
        Encoding.ASCII.GetBytes(Serial).CopyTo(config.sSerialNumber, 0);
        Encoding.ASCII.GetBytes("DS-K2602 stand-in").CopyTo(config.byDevTypeName, 0);
        config.wDevType = 1;
        return Bytes(config);
    }

    NET_DVR_ACS_WORK_STATUS_V50 WorkStatus()
    {
        var status = Zero<NET_DVR_ACS_WORK_STATUS_V50>();
        status.dwSize = (uint)Marshal.SizeOf<NET_DVR_ACS_WORK_STATUS_V50>();
        for (var door = 0; door < Doors; door++)
        {
            status.byDoorStatus[door] = _doorStatus[door];
            status.byDoorLockStatus[door] = _lockStatus[door];
            status.byMagneticStatus[door] = DoorLockStatus.CLOSED;
        }
        for (var reader = 0; reader < Doors * ReadersPerDoor; reader++)
        {
            // Readers are always reported online and in card mode, whatever reader configuration
            // was written, and the door contacts above are always reported closed. Only lock, door
            // mode, tamper, armed, alarm, output and case states follow what this stub keeps.
            status.byCardReaderOnlineStatus[reader] = ByteToOnlineEnum.ONLINE;
            status.byCardReaderVerifyMode[reader] = VerifyMethod.CARD;
            status.byCardReaderAntiDismantleStatus[reader] = _readerTamper[reader] ? ByteToOpenCloseEnum.OPEN : ByteToOpenCloseEnum.CLOSE;
        }
        for (var input = 0; input < Inputs; input++)
        {
            status.bySetupAlarmStatus[input] = _inputArmed[input] ? ByteToArmDisarm.ARMED : ByteToArmDisarm.DISARMED;
            status.byAlarmInStatus[input] = _inputAlarm[input] ? ByteToAlarmEnum.ALARM : ByteToAlarmEnum.NO_ALARM;
        }
        for (var output = 0; output < Outputs; output++)
            status.byAlarmOutStatus[output] = _outputOn[output] ? ByteToAlarmEnum.ALARM : ByteToAlarmEnum.NO_ALARM;
        status.byCaseStatus[0] = _caseOpen ? ByteToBoolEnum.YES : ByteToBoolEnum.NO;
        // Power is reported as a fixed mains supply that nothing in this stub changes.
        status.byPowerSupplyStatus = PowerSupplyStatus.ALTERNATING_CURRENT_SUPPLY;
        return status;
    }

    void Unlock(int door)
    {
        _lockStatus[door - 1] = DoorLockStatus.OPEN;
        // The door relocks after a fixed 5 s. This ignores the open duration in the door's
        // configuration block, which a write to command 2109 can change.
        _ = Task.Delay(5000).ContinueWith(_ => { lock (_lock) _lockStatus[door - 1] = DoorLockStatus.CLOSED; });
    }

    static string Ok() => JsonSerializer.Serialize(new ResponseStatus { StatusCode = StatusCodes.OK, StatusString = "OK" });

    (bool, string) Isapi(string url, string body)
    {
        var path = url.Split('?')[0];
        var id = path[(path.LastIndexOf('/') + 1)..];
        switch (path)
        {
            // The body is ignored, and success is returned without the rule being stored or
            // applied.
            case "PUT /ISAPI/AccessControl/CardVerificationRule":
                return (true, Ok());
            case "GET /ISAPI/AccessControl/capabilities":
                return (true, "<AcsCfg><isSupportCaptureIDInfo>false</isSupportCaptureIDInfo></AcsCfg>");
            case var p when p.StartsWith("GET /ISAPI/AccessControl/CardReaderAntiSneakCfg/"):
                return (true, JsonSerializer.Serialize(new CardReaderAntiSneakCfgWrapper { CardReaderAntiSneakCfg = _antiPassBack.GetValueOrDefault(int.Parse(id)) ?? new() }));
            case var p when p.StartsWith("PUT /ISAPI/AccessControl/CardReaderAntiSneakCfg/"):
                _antiPassBack[int.Parse(id)] = JsonSerializer.Deserialize<CardReaderAntiSneakCfgWrapper>(body)!.CardReaderAntiSneakCfg;
                return (true, Ok());
            case "PUT /ISAPI/AccessControl/CardInfo/SetUp":
            {
                var card = JsonSerializer.Deserialize<CardInfoWrapper>(body)!.CardInfo;
                if (!_people.ContainsKey(card.EmployeeNo)) return (false, Error("employeeNoNotExist"));
                _cards[card.CardNo] = card;
                Console.WriteLine($"card {card.CardNo} -> {card.EmployeeNo}");
                return (true, Ok());
            }
            case "POST /ISAPI/AccessControl/CardInfo/Search":
            {
                var condition = JsonSerializer.Deserialize<CardInfoSearchCondWrapper>(body)!.CardInfoSearchCond;
                var employees = condition.EmployeeNoList?.Select(e => e.EmployeeNo).ToHashSet();
                var found = _cards.Values.Where(c => employees is null || employees.Contains(c.EmployeeNo)).ToList();
                var page = found.Skip(condition.SearchResultPosition).Take(condition.MaxResults).ToList();
                return (true, JsonSerializer.Serialize(new CardInfoSearchWrapper
                {
                    CardInfoSearch = new() { SearchID = condition.SearchID, ResponseStatusStrg = Status(page.Count, condition.SearchResultPosition, found.Count),
                        NumOfMatches = page.Count, TotalMatches = found.Count, CardInfo = page },
                }));
            }
            case "PUT /ISAPI/AccessControl/UserInfoDetail/Delete":
            {
                var detail = JsonSerializer.Deserialize<UserInfoDetailWrapper>(body)!.UserInfoDetail;
                var removed = detail.Mode == DeletingMode.All ? [.. _people.Keys] : detail.EmployeeNoList?.Select(e => e.EmployeeNo).ToList() ?? [];
                foreach (var employeeNo in removed)
                {
                    _people.Remove(employeeNo);
                    foreach (var card in _cards.Values.Where(c => c.EmployeeNo == employeeNo).ToList()) _cards.Remove(card.CardNo);
                }
                Console.WriteLine($"people removed: {removed.Count}");
                return (true, Ok());
            }
            case "GET /ISAPI/AccessControl/UserInfo/Count":
                return (true, JsonSerializer.Serialize(new UserInfoCountWrapper { UserInfoCount = new() { UserNumber = _people.Count } }));
            case "POST /ISAPI/AccessControl/UserInfo/Search":
            {
                var condition = JsonSerializer.Deserialize<UserInfoSearchCondWrapper>(body)!.UserInfoSearchCond;
                var employees = condition.EmployeeNoList?.Select(e => e.EmployeeNo).ToHashSet();
                var found = _people.Values.Where(u => employees is null || employees.Contains(u.EmployeeNo)).ToList();
                var page = found.Skip(condition.SearchResultPosition).Take(condition.MaxResults).ToList();
                return (true, JsonSerializer.Serialize(new UserInfoSearchWrapper
                {
                    UserInfoSearch = new() { SearchID = condition.SearchID, ResponseStatusStrg = Status(page.Count, condition.SearchResultPosition, found.Count),
                        NumOfMatches = page.Count, TotalMatches = found.Count, UserInfo = page },
                }));
            }
            case var p when p.StartsWith("GET /ISAPI/AccessControl/UserRightPlanTemplate/"):
            {
                if (!_templates.TryGetValue(uint.Parse(id), out var template)) return (false, Error("planTemplateNotExist"));
                return (true, JsonSerializer.Serialize(new UserRightPlanTemplateWrapper
                {
                    UserRightPlanTemplate = new() { Enable = template.byEnable == ByteToBoolEnum.YES, TemplateName = Encoding.UTF8.GetString(template.byTemplateName).TrimEnd('\0'),
                        WeekPlanNo = (int)template.dwWeekPlanNo },
                }));
            }
            case var p when p.StartsWith("GET /ISAPI/AccessControl/UserRightWeekPlanCfg/"):
            {
                if (!_weekPlans.TryGetValue(uint.Parse(id), out var plan)) return (false, Error("weekPlanNotExist"));
                var items = plan.struPlanCfg.Select((segment, index) => (segment, index)).Where(s => s.segment.byEnable == ByteToBoolEnum.YES)
                    .Select(s => new WeekPlanItem
                    {
                        Week = (HikSDKWrapper.isapi.models.DayOfWeek)(s.index / Constants.MaxSegmentCount), Id = s.index % Constants.MaxSegmentCount + 1, Enable = true,
                        TimeSegment = new() { BeginTime = Time(s.segment.struTimeSegment.struBeginTime), EndTime = Time(s.segment.struTimeSegment.struEndTime) },
                    }).ToList();
                return (true, JsonSerializer.Serialize(new UserRightWeekPlanCfgWrapper { UserRightWeekPlanCfg = new() { Enable = plan.byEnable == ByteToBoolEnum.YES, WeekPlanCfg = items } }));
            }
            // Fingerprint uploads are always refused with a sub-status error, so this stub never
            // keeps fingerprint data.
            case "POST /ISAPI/AccessControl/FingerPrintUpload":
                return (false, Error("fingerPrintNotSupported"));
            case "DELETE /ISAPI/Intelligent/FDLib":
                _faceLibraries.Clear();
                return (true, Ok());
            case "GET /ISAPI/Intelligent/FDLib":
                return (true, JsonSerializer.Serialize(new FPLibListInfo { StatusCode = StatusCodes.OK, FDLibs = _faceLibraries }));
            case "POST /ISAPI/Intelligent/FDLib":
            {
                var library = JsonSerializer.Deserialize<FaceLibrary>(body)!;
                var created = new FaceLibBaseInfo { Name = library.Name, FaceLibType = library.FaceLibType, FDID = (_faceLibraries.Count + 1).ToString() };
                _faceLibraries.Add(created);
                return (true, JsonSerializer.Serialize(new CreateFPLibResult { StatusCode = StatusCodes.OK, StatusString = "OK", FDID = created.FDID }));
            }
            default:
                return (false, Error("notSupport"));
        }
    }

    string RemoteConfig(string url, string body)
    {
        switch (url.Split('?')[0])
        {
            case "POST /ISAPI/AccessControl/UserInfo/Record":
            case "PUT /ISAPI/AccessControl/UserInfo/Modify":
            {
                var user = JsonSerializer.Deserialize<UserInfoWrapper>(body)!.UserInfo;
                var adding = url.StartsWith("POST");
                if (adding == _people.ContainsKey(user.EmployeeNo)) return Error(adding ? "employeeNoAlreadyExist" : "employeeNoNotExist");
                _people[user.EmployeeNo] = user;
                Console.WriteLine($"person {user.EmployeeNo}: {user.Name} doors {user.DoorRight}");
                return Ok();
            }
            // Deletion happens at once in the Delete call, so this progress query always reports
            // success.
            case "GET /ISAPI/AccessControl/UserInfoDetail/DeleteProcess":
                return JsonSerializer.Serialize(new UserInfoDetailDeleteProcessWrapper { UserInfoDetailDeleteProcess = new() { Status = DeletingStatus.Success } });
            default:
                return Error("notSupport");
        }
    }

    static SearchStatus Status(int count, int position, int total) => count == 0 ? SearchStatus.NoMatch : position + count < total ? SearchStatus.More : SearchStatus.Ok;
    static string Error(string subStatus) =>
        JsonSerializer.Serialize(new ResponseStatus { StatusCode = StatusCodes.BAD_CONTENT, StatusString = "Invalid Content", SubStatusCode = subStatus });
    static string Time(NET_DVR_SIMPLE_DAYTIME time) => $"{time.byHour:D2}:{time.byMinute:D2}:{time.bySecond:D2}";

    /// <summary>A console line: a swipe, a door fault, an input alarm, a reader or case tamper.</summary>
    public string Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        lock (_lock)
            switch (words)
            {
                case ["card", var r, var cardNo] when int.TryParse(r, out var reader) && reader >= 1 && reader <= Doors * ReadersPerDoor:
                {
                    var person = _cards.TryGetValue(cardNo, out var card) ? _people.GetValueOrDefault(card.EmployeeNo) : null;
                    var door = (reader + ReadersPerDoor - 1) / ReadersPerDoor;
                    // Access depends only on whether the person's RightPlan names the door. Week
                    // plans, plan templates, times and card validity are not checked, so a known
                    // card passes at any hour.
                    var allowed = person is not null && (person.RightPlan.Any(p => p.DoorNo == door));
                    if (allowed) Unlock(door);
                    SendAccessEvent(reader, cardNo, person?.EmployeeNo, allowed ? EventMinorEventEnum.LEGAL_CARD_PASS :
                        person is null ? EventMinorEventEnum.INVALID_CARD : EventMinorEventEnum.CARD_NO_RIGHT);
                    return allowed ? $"reader {reader}: {person!.Name} passes" : $"reader {reader}: card {cardNo} refused";
                }
                case ["door", var d, var fault] when int.TryParse(d, out var door) && door >= 1 && door <= Doors:
                    _lockStatus[door - 1] = fault switch { "short" => DoorLockStatus.DAMAGE_SHORT, "break" => DoorLockStatus.DAMAGE_BREAKING, "alarm" => DoorLockStatus.ABNORMAL_ALARM, _ => DoorLockStatus.CLOSED };
                    return $"door {door}: lock {_lockStatus[door - 1]}";
                case ["input", var i, var state] when int.TryParse(i, out var input) && input >= 1 && input <= Inputs:
                    _inputAlarm[input - 1] = state == "alarm";
                    return $"input {input}: {(state == "alarm" ? "alarm" : "normal")}";
                case ["tamper", var r, var onOff] when int.TryParse(r, out var reader) && reader >= 1 && reader <= Doors * ReadersPerDoor:
                    _readerTamper[reader - 1] = onOff == "on";
                    return $"reader {reader}: tamper {onOff}";
                case ["case", var openClosed]:
                    _caseOpen = openClosed == "open";
                    return $"case {openClosed}";
                case ["temperature", var t, var state] when float.TryParse(t, System.Globalization.CultureInfo.InvariantCulture, out var value):
                    SendTemperatureEvent(value, state == "abnormal");
                    return $"temperature {value}: {state}";
                case ["list"]:
                    return string.Join('\n', _people.Values.Select(p => $"person {p.EmployeeNo} {p.Name} doors {p.DoorRight} cards " +
                        string.Join(',', _cards.Values.Where(c => c.EmployeeNo == p.EmployeeNo).Select(c => c.CardNo)))
                        .Append($"doors {string.Join(' ', _doorStatus)}; inputs armed {string.Join(' ', _inputArmed)}; outputs on {string.Join(' ', _outputOn)}"));
                default:
                    return "card READER CARD | door N short|break|alarm|ok | input N alarm|normal | tamper READER on|off | case open|closed | temperature VALUE normal|abnormal | list";
            }
    }

    /// <summary>An access-control alarm for a swipe, with the person's number in its extension.</summary>
    void SendAccessEvent(int reader, string cardNo, string? employeeNo, EventMinorEventEnum minor)
    {
        var alarm = Zero<NET_DVR_ACS_ALARM_INFO>();
        alarm.dwSize = (uint)Marshal.SizeOf<NET_DVR_ACS_ALARM_INFO>();
        alarm.dwMajor = SDKLogMajorTypesEnum.MAJOR_EVENT;
        alarm.dwMinor = (uint)minor;
        alarm.struTime = new NET_DVR_TIME(DateTime.Now + _clockOffset);
        alarm.struAcsEventInfo.dwCardReaderNo = (uint)reader;
        Encoding.ASCII.GetBytes(cardNo).CopyTo(alarm.struAcsEventInfo.byCardNo, 0);
        var extension = Zero<NET_DVR_ACS_EVENT_INFO_EXTEND>();
        if (employeeNo is not null)
        {
            alarm.byAcsEventInfoExtend = 1;
            Encoding.ASCII.GetBytes(employeeNo).CopyTo(extension.byEmployeeNo, 0);
        }
        var frame = new Answer((int)AlarmAcs, 0, header: false).Blob(Bytes(alarm))
            .Int((int)Marshal.OffsetOf<NET_DVR_ACS_ALARM_INFO>(nameof(NET_DVR_ACS_ALARM_INFO.pAcsEventInfoExtend))).Blob(Bytes(extension));
        foreach (var channel in _alarmChannels)
            _ = WriteFrame(channel, frame);
    }

    /// <summary>An ISAPI alarm in its JSON form: a temperature measured at the terminal, in Celsius.</summary>
    void SendTemperatureEvent(float value, bool abnormal)
    {
        var json = JsonSerializer.Serialize(new
        {
            ipAddress = "127.0.0.1", dateTime = DateTime.Now + _clockOffset, eventType = "FaceTemperatureMeasurementEvent",
            FaceTemperatureMeasurementEvent = new { thermometryUnit = "celsius", currTemperature = value, isAbnomalTemperature = abnormal, mask = "no" }
        });
        var frame = new Answer((int)AlarmIsapi, 0, header: false).Blob(Encoding.UTF8.GetBytes(json));
        foreach (var channel in _alarmChannels)
            _ = WriteFrame(channel, frame);
    }

    static T Zero<T>() where T : struct => From<T>(new byte[Marshal.SizeOf<T>()]);

    static T From<T>(byte[] data) where T : struct
    {
        var pointer = Marshal.AllocHGlobal(Math.Max(data.Length, Marshal.SizeOf<T>()));
        try
        {
            Marshal.Copy(new byte[Marshal.SizeOf<T>()], 0, pointer, Marshal.SizeOf<T>());
            Marshal.Copy(data, 0, pointer, data.Length);
            return Marshal.PtrToStructure<T>(pointer);
        }
        finally { Marshal.FreeHGlobal(pointer); }
    }

    static byte[] Bytes<T>(T value) where T : struct
    {
        var data = new byte[Marshal.SizeOf<T>()];
        var pointer = Marshal.AllocHGlobal(data.Length);
        try
        {
            Marshal.StructureToPtr(value, pointer, false);
            Marshal.Copy(pointer, data, 0, data.Length);
            return data;
        }
        finally { Marshal.FreeHGlobal(pointer); }
    }

    static async Task<byte[]> ReadFrame(Stream stream)
    {
        var length = new byte[4];
        await stream.ReadExactlyAsync(length);
        var data = new byte[BitConverter.ToUInt32(length)];
        await stream.ReadExactlyAsync(data);
        return data;
    }

    static async Task WriteFrame(Stream stream, Answer answer)
    {
        var data = answer.ToArray();
        await stream.WriteAsync(BitConverter.GetBytes(data.Length).Concat(data).ToArray());
    }

    sealed class Frame(byte[] data)
    {
        int _offset;
        public int Int() { var value = BitConverter.ToInt32(data, _offset); _offset += 4; return value; }
        public byte[] Blob() { var length = Int(); var blob = data[_offset..(_offset + length)]; _offset += length; return blob; }
        public string Text() => Encoding.UTF8.GetString(Blob()).TrimEnd('\0');
    }

    sealed class Answer
    {
        readonly MemoryStream _data = new();
        public Answer(int result, int error, bool header = true)
        {
            Int(result);
            if (header) Int(error);
        }
        public Answer Int(int value) { _data.Write(BitConverter.GetBytes(value)); return this; }
        public Answer Blob(byte[] blob) { Int(blob.Length); _data.Write(blob); return this; }
        public byte[] ToArray() => _data.ToArray();
    }
}
