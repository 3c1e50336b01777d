/*
 * Tests the LPA public-address module in two ways. Most tests join it as the host does and drive
 * it against a local BroadcastServer, which InitializeAsync seeds with two terminals and one zone
 * covering both. Short state and alarm intervals of one second let changes reach the tests
 * quickly. Tests call Start, usually StartAndDownload, then act through Act and poll States or
 * Events, which read a queue filled by one reader started for the whole test. The rest exercise
 * LpaApi directly through the in-class AlarmServer client, and the model and DTO classes without
 * any server.
 */
using System.Collections.Concurrent;
using System.Text.Json;
using dralaria.driver.lpa.module.api;
using dralaria.driver.lpa.module.models;
using dralaria.driver.lpa.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace dralaria.driver.lpa.tests;

/// <summary>
/// Joins the module as the host does and drives it against the public-address server stand-in on
/// 127.0.0.1.
/// </summary>
public sealed class LpaDriverTests : IAsyncLifetime
{
    private const string Root = "lpa-1";
    private const string Server = Root + "/AX_LPA_SERVER.0";
    private const string Lobby = Server + "/AX_LPA_TERMINAL.0";
    private const string Gate = Server + "/AX_LPA_TERMINAL.1";
    /// <summary>
    /// The zone takes index 2 after the two terminals; the expected tree shows indexes run across
    /// all children of the server.
    /// </summary>
    private const string Zone = Server + "/AX_LPA_ZONE.2";
    private readonly BroadcastServer _server = new("admin", "secret");
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private IDataBus<IIxrarenModel> _dataBus = null!;
    private int _port;

    public async Task InitializeAsync()
    {
        // The fourth argument is the terminal's state, as the server's List output shows for Gate.
        // Only Lobby gets the trailing text, and only Lobby has a panel unit in the downloaded
        // tree.
        _server.AddTerminal(1, "Lobby", "127.0.1.1", 0, "Call panel 1");
        _server.AddTerminal(2, "Gate", "127.0.1.2", 2);
        // Zone 1 holds terminals 1 and 2, which is why playing on the zone reports "Terminals:
        // 1,2".
        _server.AddZone(1, "All", 1, 2);
        _port = await _server.StartAsync(0);
        // State and alarm reads every second, and an HTTP timeout of ten seconds.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.lpa:HttpTimeoutInSeconds"] = "10",
            ["dralaria.driver.lpa:StateUpdateIntervalInSeconds"] = "1",
            ["dralaria.driver.lpa:ReadAlarmsIntervalInSeconds"] = "1",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new LpaDI().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // The controller is picked by manufacturer, model and version.
        // Host_lists_the_unit_types_of_the_module checks that the lookup by owner type gives the
        // same instance.
        _driver = context.GetDeviceController("LUIS", "LPA", "1.0.0");
        _dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Unlike Start, this reader runs once for the whole test, and every activation writes to
        // the same _dataBus.
        _ = Task.Run(async () => { await foreach (var m in _dataBus.ReadAll(default)) _bus.Enqueue(m); });
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        await _provider.DisposeAsync();
    }

    private async Task Start(string password = "secret")
    {
        // The server address carries the port in "host:port" form.
        await _driver.Activate(Root, _dataBus, Settings(("param_server_address", $"127.0.0.1:{_port}"),
            ("param_username", "admin"), ("password", password)), default);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    /// <summary>
    /// Downloads once the first session has logged in, then starts the session again as the host
    /// does after a download, which reads the states and the alarms.
    /// </summary>
    private async Task StartAndDownload()
    {
        await Start();
        // EVENT_009 on the root is awaited as the mark that the first session is in place before
        // downloading.
        await Until(() => Events(Root, "EVENT_009").Any());
        List<string> units = [];
        // Retries every 100 ms, up to 600 times, while the download throws or yields nothing.
        for (var i = 0; i < 600 && units.Count == 0; i++)
            try { units = await _driver.DownloadConfiguration(Root, default).Select(x => x.Item2.Uid).ToListAsync(); }
            catch (Exception) { await Task.Delay(100); }
        // The root is filtered out and repeats dropped, but the order is kept as yielded, so the
        // yield order is part of what is checked.
        Assert.Equal([Server, Lobby, Lobby + "/AX_LPA_PANEL.0", Gate, Zone], units.Where(u => u != Root).Distinct());
        _ = _driver.PostInitialize(Root).AsTask();
        // Gate's terminal-type state appears only after the restarted session has read the states.
        await Until(() => States(Gate), "STATE_SIP_TERMINAL");
    }

    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) =>
        (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// With present set to false, the same loop waits for a state to disappear instead.
    /// </summary>
    private static async Task Until(Func<Task<string[]>> states, string state, bool present = true)
    {
        for (var i = 0; i < 600 && (await states()).Contains(state) != present; i++)
            await Task.Delay(100);
        Assert.Equal(present, (await states()).Contains(state));
    }

    private static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 600 && !condition(); i++)
            await Task.Delay(100);
        Assert.True(condition());
    }

    /// <summary>
    /// Flattens batches of events and single events into one sequence and drops every other model.
    /// It reads the live queue, so each call sees only what has arrived so far.
    /// </summary>
    private IEnumerable<IEvent> Events(string uid, string id) => _bus
        .SelectMany(m => m is IEvents events ? events.EventCollection : m is IEvent e ? [e] : [])
        .Where(e => e.Uid == uid && e.Id == id);

    /// <summary>
    /// With no settings given, the action carries an empty settings object.
    /// </summary>
    private Task<IMessage> Act(string uid, string id, params (string, object)[] settings) =>
        _driver.PerformAction(new IxrarenAction(uid, id, Settings(settings)), default);

    [Fact]
    public async Task Host_lists_the_unit_types_of_the_module()
    {
        await Start();
        Assert.Same(_driver, _provider.GetRequiredService<IDriverContext>().GetDeviceControllerByOwner("AX_LPA"));
        var server = Assert.Single(await _driver.GetElementFactories(Root));
        Assert.Equal("AX_LPA_SERVER", server.InternalType);
        // The order is compared exactly here, not sorted.
        Assert.Equal(["param_server_address", "param_server_port", "param_username", "password", "param_path_to_files"],
            (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Download_builds_the_tree_and_the_states_reach_the_stream()
    {
        await StartAndDownload();
        await Until(() => States(Root), "STATE_CONNECTED");
        await Until(() => States(Server), "STATE_CONNECTED");
        Assert.Equal(["STATE_IDLE", "STATE_XC_TERMINAL"], (await States(Lobby)).Order());
        await Until(() => States(Zone), "STATE_IDLE");
        // State -1 on terminal 2 makes Gate report offline.
        _server.SetState(2, -1);
        await Until(() => States(Gate), "STATE_OFFLINE");
    }

    [Fact]
    public async Task Speech_on_a_terminal_broadcasts_until_it_is_stopped_and_busies_its_zone()
    {
        await StartAndDownload();
        var played = await Act(Lobby, "ACT_PLAY_SPEECH", ("act_param_speech_text", "Please leave the building"), ("act_param_is_loop", true));
        // The reply names the terminal id and the text played on it.
        Assert.Equal(("EVENT_001", "Terminals: 1 Message: Please leave the building"), (played.Id, ((IEvent)played).Description));
        await Until(() => States(Lobby), "STATE_BROADCAST");
        await Until(() => States(Zone), "STATE_BUSY");
        Assert.Equal("EVENT_001", (await Act(Lobby, "ACT_STOP_BROADCAST")).Id);
        await Until(() => States(Lobby), "STATE_IDLE");
        await Until(() => States(Zone), "STATE_IDLE");
        // A text of only a space counts as empty and is refused with a plain Exception.
        var empty = await Assert.ThrowsAsync<Exception>(() => Act(Gate, "ACT_PLAY_SPEECH", ("act_param_speech_text", " ")));
        Assert.Equal("An empty message cannot be played", empty.Message);
    }

    [Fact]
    public async Task Server_time_volumes_and_address_are_read_and_set()
    {
        await StartAndDownload();
        Assert.StartsWith("Server time: ", ((IEvent)await Act(Server, "ACT_GET_TIME")).Description);
        Assert.Equal("IP address: 127.0.1.2", ((IEvent)await Act(Gate, "ACT_SHOW_IP")).Description);
        await Act(Gate, "ACT_SET_TERMINAL_VOLUME_SETTINGS", ("act_param_broadcast_output_volume", "12"));
        // Only the broadcast output volume changes to 12; the other three keep 9.
        Assert.Contains("terminal 2 Gate 127.0.1.2 state 2 task 0 tbcoutv=12 tbcinv=9 ttalkoutv=9 ttalkinv=9", _server.List());
        // 16 is one past the top of the 0 to 15 range.
        var invalid = await Assert.ThrowsAsync<Exception>(() => Act(Gate, "ACT_SET_TERMINAL_VOLUME_SETTINGS", ("act_param_intercom_input_volume", "16")));
        Assert.Equal("Each volume must be a whole number from 0 to 15", invalid.Message);
        // The panel under Lobby refuses ACT_SHOW_IP.
        await Assert.ThrowsAsync<Exception>(() => Act(Lobby + "/AX_LPA_PANEL.0", "ACT_SHOW_IP"));
    }

    [Fact]
    public async Task Alarm_of_a_terminal_sets_its_state_and_raises_the_event()
    {
        await StartAndDownload();
        // Raises an alarm on terminal 1, which is Lobby; the test expects the tamper state from
        // it.
        _server.RaiseAlarm(1, 2);
        await Until(() => States(Lobby), "STATE_ALARM_TAMPER");
        await Until(() => Events(Lobby, "EVENT_007").Any(e => e.Description == "Alarm type: Alarm: tamper"));
        Assert.Equal("EVENT_001", (await Act(Lobby, "ACT_RESET_ALARMS")).Id);
        // Checked right after the action returns, with no wait, so the reset clears the state at
        // once.
        Assert.DoesNotContain("STATE_ALARM_TAMPER", await States(Lobby));
    }

    [Fact]
    public async Task Alarm_raised_while_a_pass_reads_its_page_reaches_the_next_pass_and_dispose_outlives_a_hung_read()
    {
        // LpaApi is built around AlarmServer, so the alarm pass runs without HTTP, reading once a
        // second.
        var api = new LpaApi(NullLogger<LpaApi>.Instance, new AlarmServer(),
            Options.Create(new LpaOptions { ReadAlarmsIntervalInSeconds = 1 }));
        await api.LoginAsync(new ConnectionSettings("127.0.0.1", "80", "admin", "secret"), default);
        await api.StartLpaServerStream(null!, default);
        // Bounds the wait for the first alarm to ten seconds.
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        // AlarmServer returns an empty first page and only then records its alarm, so the alarm
        // can only come from a later pass.
        var alarm = await api.ReadLpaServerStream(timeout.Token).OfType<LpaAlarm>().FirstAsync(timeout.Token);
        // The object id comes from the alarm's Id, 1 giving TERMINAL_1. The state comes from the
        // port's leading number, 2 giving tamper.
        Assert.Equal(("TERMINAL_1", "STATE_ALARM_TAMPER"), (alarm.InitiatorLpaObjectId, alarm.GetState()));
        // GetServerAsync never completes, so the test passes only if Dispose returns despite that
        // pending read.
        api.Dispose();
    }

    /// <summary>
    /// A server whose clock ticks a second at each read of it, whose first alarm comes in just after
    /// the first page of alarms was read, and whose configuration never answers.
    /// </summary>
    private sealed class AlarmServer : ILpaClient
    {
        /// <summary>
        /// The clock starts at a fixed time and moves only when tick runs.
        /// </summary>
        private DateTime _now = new(2024, 3, 5, 14, 0, 0);
        private readonly List<LpaTerminalAlarmDTO> _alarms = [];
        /// <summary>
        /// Each call moves the clock one second forward and returns the new time, so every read of
        /// the server time is later than the one before.
        /// </summary>
        private DateTime tick() => _now = _now.AddSeconds(1);
        public ValueTask<bool> LoginAsync(ConnectionSettings connection, CancellationToken token) => new(true);
        public ValueTask<LpaServerTimeDTO> GetServerTimeAsync(CancellationToken token) => new(new LpaServerTimeDTO { Time = tick() });
        /// <summary>
        /// The task of a fresh TaskCompletionSource never completes, so this read hangs.
        /// </summary>
        public ValueTask<LpaServerDTO> GetServerAsync(CancellationToken token) => new(new TaskCompletionSource<LpaServerDTO>().Task);
        public ValueTask<LpaAlarmsPageDTO> GetAlarmsPageAsync(int pageIndex, int pageCount, CancellationToken token)
        {
            // The page copies the list before the alarm is added, so the first call returns Total
            // 0 and no alarms.
            var page = new LpaAlarmsPageDTO { Total = _alarms.Count, Alarms = [.. _alarms] };
            // Only the first call, while the list is empty, adds the alarm, timestamped one tick
            // after the last clock read.
            if (_alarms.Count == 0) _alarms.Add(new LpaTerminalAlarmDTO { Id = 1, Port = "2_1", Time = tick() });
            return new(page);
        }
        public ValueTask<LpaTerminalsPageDTO> GetTerminalsPageAsync(int pageIndex, int pageCount, CancellationToken token) => throw new NotImplementedException();
        public ValueTask<LpaZonesPageDTO> GetZonesPageAsync(int pageIndex, int pageCount, CancellationToken token) => throw new NotImplementedException();
        public ValueTask PlaySpeech(int[] terminalsId, string message, bool isLoop, CancellationToken token) => throw new NotImplementedException();
        public ValueTask PlayAudio(int[] terminalsId, string pathToAudioFile, bool isLoop, CancellationToken token) => throw new NotImplementedException();
        public ValueTask ModifyTerminalAsync(Dictionary<string, string> settings, CancellationToken token) => throw new NotImplementedException();
        public ValueTask<UploadAudioFileDTO> UploadFileAsync(string sourcePath, string destinationPath, CancellationToken token) => throw new NotImplementedException();
        public ValueTask<LpaAudioFilesPageDTO> GetMediaFilesAsync(int count, string path, CancellationToken token) => throw new NotImplementedException();
        public ValueTask DeleteDirectoryWithMediaAsync(string path, CancellationToken token) => throw new NotImplementedException();
        public ValueTask CreateDirectoryWithMediaAsync(string path, CancellationToken token) => throw new NotImplementedException();
        public ValueTask StopBroadcastAsync(int targetTaskId, CancellationToken token) => throw new NotImplementedException();
    }

    [Fact]
    public async Task Uploaded_audio_files_are_offered_and_played_on_a_zone()
    {
        // A temporary folder holding a three-byte file is the media folder the upload reads.
        var folder = Directory.CreateTempSubdirectory().FullName;
        await File.WriteAllBytesAsync(Path.Combine(folder, "chime.wav"), [1, 2, 3]);
        await StartAndDownload();
        // Logins are counted before the change so the wait below needs a new one.
        var logins = Events(Root, "EVENT_004").Count();
        await _driver.ApplySettings(Root, Settings(("param_path_to_files", folder)), default);
        // the driver logs in again after the settings change without waiting for it
        await Until(() => Events(Root, "EVENT_004").Count() > logins);
        // The last progress item must report 100 percent, the file's name and an empty error.
        var progress = await _driver.UploadConfiguration(Root, default).ToListAsync();
        Assert.Equal((100f, "chime.wav", ""), (progress.Last().Percent, progress.Last().NodeName, progress.Last().Error));
        var play = (await _driver.GetElement(Zone))!.Actions.Single(a => a.Id == "ACT_PLAY_MEDIA_FILE");
        // The uploaded file is offered as the single choice in the last input of the zone's play
        // action.
        Assert.Equal("chime.wav", (string)play.Input.Last().EnumConstraint!.Value.Items.Single().Value);
        Assert.Equal("Terminals: 1,2 Audio file: chime.wav",
            ((IEvent)await Act(Zone, "ACT_PLAY_MEDIA_FILE", ("act_param_media_files", "chime.wav"))).Description);
        // Playing on the zone reaches Gate, a member of zone 1.
        await Until(() => States(Gate), "STATE_BROADCAST");
        // A file name the server does not hold is refused.
        await Assert.ThrowsAsync<Exception>(() => Act(Zone, "ACT_PLAY_MEDIA_FILE", ("act_param_media_files", "missing.wav")));
        await _driver.ApplySettings(Root, Settings(("param_path_to_files", folder + "/none")), default);
        // A folder that does not exist yields a single progress item carrying the error.
        Assert.Equal("Don't exists path to files", (await _driver.UploadConfiguration(Root, default).SingleAsync()).Error);
    }

    [Fact]
    public async Task Wrong_password_fails_the_login_and_the_download()
    {
        await Start("wrong");
        // EVENT_005 on the root reports the refused login.
        await Until(() => Events(Root, "EVENT_005").Any());
        await Assert.ThrowsAnyAsync<Exception>(() => _driver.DownloadConfiguration(Root, default).ToListAsync().AsTask());
    }

    /// <summary>
    /// The port's leading number picks the alarm type: 4 gives noise, 13 unknown and 19 shift,
    /// whatever follows the underscore.
    /// </summary>
    [Theory]
    [InlineData("4_1", "STATE_ALARM_NOISE")]
    [InlineData("13_2", "STATE_ALARM_UNKNOW")]
    [InlineData("19_1", "STATE_ALARM_SHIFT")]
    public void Alarm_port_gives_the_state_of_its_type(string port, string state) =>
        Assert.Equal(state, new LpaAlarm(new LpaTerminalAlarmDTO { Id = 1, Port = port }).GetState());

    [Fact]
    public void Malformed_alarm_port_and_task_are_refused()
    {
        // "4" has no underscore and throws FormatException, while "a_1" has a non-numeric type and
        // throws InvalidOperationException.
        Assert.Throws<FormatException>(() => new LpaAlarm(new LpaTerminalAlarmDTO { Port = "4" }).GetState());
        Assert.Throws<InvalidOperationException>(() => new LpaAlarm(new LpaTerminalAlarmDTO { Port = "a_1" }).GetState());
        // A three-field task and a non-numeric task both throw InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => new LpaTerminal(new LpaTerminalDTO { Task = "2|1|0" }).GetStates());
        Assert.Throws<InvalidOperationException>(() => new LpaTerminal(new LpaTerminalDTO { Task = "busy" }).GetStates());
    }

    [Fact]
    public void Terminal_task_gives_activity_mode_and_client_type()
    {
        Assert.Equal(["STATE_CONFERENCE", "STATE_INITIATOR", "STATE_WINDOWS_APP"],
            new LpaTerminal(new LpaTerminalDTO { Task = "3|7|1|0|0|0", State = 5 }).GetStates());
        // The second field of the task, 7, is the target task id. A one-field task "0" gives -1.
        Assert.Equal(7, new LpaTerminal(new LpaTerminalDTO { Task = "3|7|1|0|0" }).GetTargetTaskId());
        Assert.Equal(-1, new LpaTerminal(new LpaTerminalDTO { Task = "0" }).GetTargetTaskId());
        Assert.False(new LpaTerminal(new LpaTerminalDTO { IP = "0.0.0.0" }).IsConfigured());
    }

    [Fact]
    public void Answers_carry_numbers_and_times_as_strings()
    {
        // The answer carries numbers and the time as JSON strings, and the DTO converts them to
        // int and DateTime.
        var page = JsonSerializer.Deserialize<LpaAlarmsPageDTO>(
            """{"res":"1","total":"1","rows":[{"id":"2","state":"0","uuid":"3f2504e0-4f89-11d3-9a0c-0305e82c3301","name":"Gate","time":"2024-03-05 14:07:09","port":"4_1"}]}""")!;
        Assert.Equal((true, 1, new DateTime(2024, 3, 5, 14, 7, 9), "TERMINAL_2"),
            (page.IsSuccess(), page.Total, page.Alarms[0].Time, page.Alarms[0].GetObjectId()));
        // An empty object has no result field and is not a success.
        Assert.False(JsonSerializer.Deserialize<BaseLpaDTO>("{}")!.IsSuccess());
        // A numeric id where a string is expected makes deserialization fail.
        Assert.ThrowsAny<Exception>(() => JsonSerializer.Deserialize<LpaZoneDTO>("""{"id":3}"""));
        // A time in a format other than the one the converter reads throws JsonException.
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<LpaServerTimeDTO>("""{"systemtime":"05.03.2024 14:07"}"""));
    }

    [Fact]
    public void Volumes_are_valid_from_0_to_15()
    {
        // Each of the four volumes must be the text of a whole number from 0 to 15 inclusive. 16,
        // -1 and an empty string all fail.
        Assert.True(new TerminalVolumeSettings(1, "0", "15", "9", "9").IsValid());
        Assert.False(new TerminalVolumeSettings(1, "0", "16", "9", "9").IsValid());
        Assert.False(new TerminalVolumeSettings(1, "-1", "9", "9", "9").IsValid());
        Assert.False(new TerminalVolumeSettings(1, "", "9", "9", "9").IsValid());
    }
}
