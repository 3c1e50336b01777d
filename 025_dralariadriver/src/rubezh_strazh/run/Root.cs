/*
 * Keeps one node in sync with a remote access-control server over HTTPS. Restart chains runs of
 * workAsync on _task. Each run validates the connection parameters, logs in, pushes the predefined
 * schedule, profiles and user, and replays stored access and notification events from timestamps
 * saved in the database. It then follows the live SSE stream while processStates runs alongside,
 * and reconnects after any failure. SPR change events are queued one at a time on _dynamicTask and
 * written to the server. Upload wipes the server's staff, cards, profiles and schedules and
 * rebuilds them from SPR.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using dralaria.boilerplate.common.exchange;
using dralaria.boilerplate.data;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.adapter;
using dralaria.driver.rubezh_strazh.api;
using dralaria.driver.rubezh_strazh.module.run.Properties;
using dralaria.driver.rubezh_strazh.module.run.Utils;
using dralaria.driver.rubezh_strazh.module.services;
using dralaria.driver.rubezh_strazh.run.Devices;
using dralaria.brivirio.module.exchange;
using dralaria.brivirio.module.services;
using dralaria.primitives.consts;
using AutoMapper;
using DRAREREX.Misc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using SharpUtils;

namespace dralaria.driver.rubezh_strazh.run;

internal partial class Root : RubezhStrazhTreeBase<string>, IDataConsumer
{
    public override UnitType Type => UnitType.Server;
    internal const string API_PATH = "api/v1";
    internal const string SSE_PATH = "sse";
    internal static readonly string SCHEME = Uri.UriSchemeHttps;
    /// <summary>
    /// Page size passed to RubezhClient.GetEvents when replaying stored events.
    /// </summary>
    internal const int PAGE_SIZE = 100;
    internal const int CALENDARS_COUNT = 3;
    /// <summary>
    /// Shared by every Root instance. workAsync ties cancellation to CancelPendingRequests, which
    /// aborts every in-flight request on this client, not only this node's.
    /// </summary>
    internal static readonly HttpClient HttpClient = new(new HttpClientHandler()
    {
        ClientCertificateOptions = ClientCertificateOption.Manual,
    });
    private readonly IServiceProvider _serviceProvider;
    private readonly SprParser _spr;

    /// <summary>
    /// Replaced on every Restart. Token always reads the current source, so work queued after a
    /// restart sees the new token.
    /// </summary>
    private CancellationTokenSource _cts;
    /// <summary>
    /// Chain of workAsync runs. Each new run is attached after the previous one has finished, so
    /// two runs never overlap.
    /// </summary>
    private Task? _task;
    /// <summary>
    /// Serial queue for SPR-driven writes. Each change starts only after the one before it has
    /// ended, in any state.
    /// </summary>
    private Task _dynamicTask;
    /// <summary>
    /// Set only after LoginAsync succeeds and cleared in the retry path. Client throws while it is
    /// null.
    /// </summary>
    private RubezhClient? _client;

    internal RubezhClient Client
        => _client ?? throw new Exception(Resources.ErrorNoConnection);

    internal CancellationToken Token
        => _cts.Token;

    internal SprParser SPR
        => _spr;

    /// <summary>
    /// Read from the parameters on every access, so a parameter change applies to the next card
    /// written.
    /// </summary>
    internal int DefaultPrivilege
         => DrarerexParams.GetParamAsInt32("default_privilege_level");

    internal bool IsDynamicEnabled
         => DrarerexParams.GetParamAsBool("asc_dynamic");

    internal IDictionary<string, UserDefinedNotification> UserDefinedNotifications
    { get; private set; }

    /// <summary>
    /// GetService may return null, so SPR can be absent. The event subscriptions and later SPR uses
    /// are guarded for that case. Both task fields start completed, so the first ContinueWith runs
    /// at once.
    /// </summary>
    internal Root(string id, IServiceProvider serviceProvider, ILogger logger)
        : base(id, null, logger)
    {
        _serviceProvider = serviceProvider;
        _spr = _serviceProvider.GetService<SprParser>();
        _cts = new();
        _task = _dynamicTask = Task.CompletedTask;
        if (SPR != null)
        {
            SPR.OnUserDynamic += onUserDynamic;
            SPR.OnLevelDynamic += onLevelDynamic;
            SPR.OnTimeZoneDynamic += onTimeZoneDynamic;
        }
        UserDefinedNotifications = new Dictionary<string, UserDefinedNotification>();
    }

    /// <summary>
    /// Restarting makes workAsync pick up the new host, login and password. The running cycle is
    /// cancelled first.
    /// </summary>
    protected override void onSetParams(Msg oldParams)
    {
        Log.LogInformation(123, nameof(onSetParams));
        base.onSetParams(oldParams);
        Restart();
    }

    /// <summary>
    /// SYNC_TIME is the only action handled. Every other action is logged and ignored.
    /// </summary>
    protected override async ValueTask onMessageAsync(Msg message, CancellationToken token)
    {
        Log.LogInformation(123, $"onMessageAsync {message.Action}");
        if (message.Action == "SYNC_TIME")
            await setTimeAsync(token);
    }

    /// <summary>
    /// Unsubscribes from SPR before cancelling, so no new dynamic tasks are queued against a
    /// disposed token source.
    /// </summary>
    public override void Release()
    {
        Log.LogInformation(123, nameof(Release));
        if (SPR != null)
        {
            SPR.OnUserDynamic -= onUserDynamic;
            SPR.OnLevelDynamic -= onLevelDynamic;
            SPR.OnTimeZoneDynamic -= onTimeZoneDynamic;
        }
        _cts.Cancel();
        _cts.Dispose();
    }

    /// <summary>
    /// The old token is cancelled before the new source is created, so the running workAsync leaves
    /// its loop and the chained run can start. prms is captured now, so the new run uses the
    /// parameters as they were at this call.
    /// </summary>
    internal void Restart()
    {
        Log.LogInformation(123, nameof(Restart));
        _cts.Cancel();
        var cts = _cts = new CancellationTokenSource();
        var prms = DrarerexParams;
        // The first continuation is bound to the new token. If another Restart cancels it before
        // the previous run ends, this workAsync never starts. The last continuation has no token,
        // so state is reset after every outcome.
        _task = _task
                .ContinueWith(_ => workAsync(prms, cts.Token), cts.Token)
                .Unwrap()
                .ContinueWith(t =>
                {
                    Log.LogInformation(123, t.Exception?.InnerException, $"workAsync ended with {t.Status} {t.Exception?.InnerException?.Message}");
                    ResetState();
                    FindAllChildren<RubezhStrazhTreeBase>(true).ForEach(ch => ch.ResetState());
                });
    }

    /// <summary>
    /// Runs until its token is cancelled. Every path ends in an exception, whether
    /// OperationCanceledException from a delay or ThrowIfCancellationRequested, or an error thrown
    /// before the loop.
    /// </summary>
    private async Task workAsync(Msg prms, CancellationToken token)
    {
        ResetState();
        FindAllChildren<RubezhStrazhTreeBase>(true).ForEach(ch => ch.ResetState());

        var pv = new ParameterValidator(prms);

        var host = pv.Check("host").IsSet(paramNotSetMessage)
                            .IsHostName(_ => Resources.ErrorBadUri).Get()!;

        var login = pv.Check("login").IsSet(paramNotSetMessage).Get()!;

        var password = pv.Check("password").IsSet(paramNotSetMessage)
                            .Matches("^[A-Za-z0-9]+$", _ => Resources.ErrorBadPasswordChars)
                            .MinLength(8, _ => Resources.ErrorBadPasswordLength).Get()!;

        // On invalid parameters the run reports each error and then waits with no time limit. Only
        // a Restart or Release, which cancel the token, ends the wait.
        var errors = pv.GetErrors();
        if (errors.Count > 0)
        {
            errors.ForEach(err => SendMessage("SYS_INFO", err));
            SendMessage("DISCONNECTED", Resources.ErrorIncorrectConnectParameters);
            SetState("DISCONNECTED");
            await Task.Delay(Timeout.InfiniteTimeSpan, token);
        }

        // Cancelling the run aborts any HTTP call still in progress on the shared client.
        var cancel = token.Register(HttpClient.CancelPendingRequests);
        try
        {
            if (_serviceProvider.GetService(typeof(RubezhStrazhContext)) is not RubezhStrazhContext context)
                throw new Exception("Unable to resolve RubezhStrazhContext");
            try
            {

                // One timestamp row per node, keyed by Uid. On the first run both marks start at
                // the current time, so no history older than that is fetched.
                var mark = await context.RubezhStrazhLogTimestamp.FindAsync(Uid);
                if (mark == null)
                {
                    var ts = RubezhStrazhExt.ToTimestamp(DateTime.UtcNow);
                    mark = new RubezhStrazhLogTimestamp
                    {
                        RubezhStrazhId = Uid,
                        AccessTimestamp = ts,
                        NoticeTimestamp = ts,
                    };
                    context.RubezhStrazhLogTimestamp.Add(mark);
                    await context.SaveChangesAsync(token);
                }
                string? msg = null, err = null;
                string step = "begin of cycle";
                // Each pass builds a fresh client and logs in. A pass ends when either live task
                // finishes or any step throws.
                while (true)
                {
                    var retry = 0;
                    Exception? error = null;
                    try
                    {

                        // err holds the last logged error and is cleared after a successful login,
                        // so only reconnects after a failure wait 5 seconds.
                        if (err != null)
                            await Task.Delay(TimeSpan.FromSeconds(5), token);
                        Uri baseUrl = new UriBuilder(SCHEME, host)
                        { Path = API_PATH }.Uri;
                        Uri sseUrl = new UriBuilder(SCHEME, host)
                        { Path = SSE_PATH }.Uri;
                        var rubezh = new RubezhClient(baseUrl.ToString(), sseUrl.ToString(), HttpClient, Log)
                        {
                            ReadResponseAsString = Log.IsEnabled(LogLevel.Trace)
                        };

                        step = nameof(rubezh.LoginAsync);
                        await rubezh.LoginAsync(new Auth { Login = login, Password = password }, token);

                        // The client is published before the catch-up work, because the helpers
                        // below reach the server through Client.
                        _client = rubezh;
                        SendMessage("CONNECTED", "");
                        SetState("CONNECTED");

                        msg = err = null;
                        step = "loadUserDefinedNotifications";
                        // ToDictionary throws if two notifications share a Uuid. That exception
                        // sends the pass into the retry path.
                        UserDefinedNotifications = (await rubezh.GetAllAsync<UserDefinedNotification>(token))
                                                    .ToDictionary(n => n.Uuid);

                        step = "loadUserDefinedNotifications";
                        // AddOrUpdate makes this idempotent, so the predefined records are
                        // re-asserted on every reconnect.
                        await changePredefinedRecords(token, ChangeOp.AddOrUpdate);

                        step = nameof(loadAndProcessEvents) + "<AccessEvent>";
                        // Catch-up runs up to the current time, before the stream is opened.
                        // processLiveEvents closes the remaining gap when its first event of each
                        // kind arrives.
                        await loadAndProcessEvents<AccessEvent>(context, mark, tsTo: RubezhStrazhExt.ToTimestamp(DateTime.UtcNow), token);

                        step = nameof(loadAndProcessEvents) + "<NotificationEvent>";
                        await loadAndProcessEvents<NotificationEvent>(context, mark, tsTo: RubezhStrazhExt.ToTimestamp(DateTime.UtcNow), token);

                        // The linked source lets the loop stop the surviving task when the other
                        // one ends, without cancelling the whole run.
                        using var cancelSource = CancellationTokenSource.CreateLinkedTokenSource(token);
                        var tasks = new[]
                        {
                            processLiveEvents(context, mark, cancelSource.Token),
                            processStates(cancelSource.Token)
                        };
                        // step records which task ended first and in what state, for the error
                        // log.
                        var completed = await Task.WhenAny(tasks);
                        switch (Array.IndexOf(tasks, completed))
                        {
                            case 0: step = $"{nameof(processLiveEvents)} {completed.Status}"; break;
                            case 1: step = $"{nameof(processStates)}  {completed.Status}"; break;
                            default: step = completed.Status.ToString(); break;
                        }

                        // WhenAny over WhenAll waits for both tasks to settle without throwing.
                        // Awaiting completed then rethrows its exception, if any. If it ended
                        // without error, retry stays 0 and the loop reconnects at once.
                        cancelSource.Cancel();
                        await Task.WhenAny(Task.WhenAll(tasks));
                        await completed;
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                        retry = 1;
                    }

                    if (retry == 1)
                    {
                        // wasConnected is taken before _client is cleared, so DISCONNECTED is sent
                        // on cancellation only if a session was live.
                        var wasConnected = _client != null;
                        _client = null;
                        if (token.IsCancellationRequested)
                        {
                            if (wasConnected)
                                SendMessage("DISCONNECTED", Resources.MsgWorkCycleStopped);
                            token.ThrowIfCancellationRequested();
                        }

                        // Logging only when the message changes stops a repeating failure from
                        // flooding the log every 5 seconds.
                        if (err != error!.Message)
                        {
                            err = error.Message;
                            Log.LogError(123, error, $"{nameof(workAsync)} step={step} {error.Message}");
                        }

                        // A 401 on login means wrong credentials, so retrying cannot help. The run
                        // waits until parameters change and Restart cancels it.
                        if (error is ApiException ex
                            && ex.StatusCode == System.Net.HttpStatusCode.Unauthorized
                            && step == nameof(RubezhClient.LoginAsync))
                        {
                            SendMessage("DISCONNECTED", Resources.ErrorUnauthorizedCheckLoginAndPass);
                            SetState("DISCONNECTED");
                            await Task.Delay(Timeout.InfiniteTimeSpan, token);
                        }

                        // Socket, HTTP and IO failures all map to one network message, so the
                        // reported text stays stable while the cause varies.
                        var text = error is System.Net.Sockets.SocketException
                            or System.Net.Http.HttpRequestException
                            or System.IO.IOException
                            ? Resources.ErrorNetworkFailure
                            : error is UriFormatException
                            ? Resources.ErrorBadUri
                            : error.Message;
                        // DISCONNECTED is sent and child states are reset only when the text
                        // changes. Repeated identical failures stay silent.
                        if (msg != text)
                        {
                            msg = text;
                            SendMessage("DISCONNECTED", text);
                            SetState("DISCONNECTED");
                            this.FindAllChildren<RubezhStrazhTreeBase>(true).ForEach(ch => ch.ResetState());
                        }
                    }
                }
            }
            finally { if (context != null) context.Dispose(); }
        }
        finally { cancel.Dispose(); }
    }

    /// <summary>
    /// Returns one message when the value is blank, using the localized name prm_&lt;name&gt; if
    /// present or else the raw name. Otherwise it checks only host and password. For any other name
    /// it returns nothing.
    /// </summary>
    private static IEnumerable<string> validateParams(string name, string value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            yield return string.Format(Resources.PrmNotSetFmt, Resources.ResourceManager?.GetString("prm_" + name) ?? name);
            yield break;
        }
        switch (name)
        {
            case "host":
                // valid ends true only when building either URI throws, and in that case
                // ErrorBadUri is returned.
                var valid = false;
                try
                {
                    new UriBuilder(SCHEME, value) { Path = API_PATH }.ToString();
                    new UriBuilder(SCHEME, value) { Path = SSE_PATH }.ToString();
                }
                catch
                {
                    valid = true;
                };
                if (!valid)
                    yield break;
                yield return Resources.ErrorBadUri;
                yield break;
            // Both password checks run independently, so a short value with bad characters yields
            // two messages.
            case "password":
                if (!Regex.IsMatch(value, "^[A-Za-z0-9]+$"))
                    yield return Resources.ErrorBadPasswordChars;
                if (value.Length < 8)
                    yield return Resources.ErrorBadPasswordLength;
                break;
        }
    }

    protected override IEnumerable<string> evaluateState()
    {
        var state = State;
        if (state != null)
            yield return state;
    }

    /// <summary>
    /// First stores the server's time zone in the node's parameters and pushes it to the core.
    /// Then, for every remote device and access point, it sends an update if a child with the same
    /// UUID exists, or a create otherwise. Children absent on the server are left untouched.
    /// </summary>
    internal async ValueTask ExpandClusterAsync(CancellationToken token)
    {
        var tz = await Client.GetAsync<RubezhDateTime>(token);
        DrarerexParams.SetParam("time_zone", tz.Timezone);
        await SendMessage(CoreMessageHelper.GetUpdateObjectMessage(CoreType, CoreId, new Dictionary<string, object> { { "time_zone", tz.Timezone } }));

        // ToDictionary throws if two children share a UUID. Children without a UUID are excluded,
        // so they can never be matched.
        var devices = FindAllChildren<StrazhDevice>(d => !string.IsNullOrEmpty(d.UUID))
                            .ToDictionary(d => d.UUID!);
        var accessPoints = FindAllChildren<StrazhAccessPoint>(p => !string.IsNullOrEmpty(p.UUID), true)
                            .ToDictionary(p => p.UUID!);
        await foreach (var rd in loadDevices(token))
        {
            token.ThrowIfCancellationRequested();
            if (devices.TryGetValue(rd.Uuid, out var d))
                await SendMessage(CoreMessageHelper.GetUpdateObjectMessage(d.CoreType, d.CoreId, rd.GetParams(false)));
            else
                await SendMessage(CoreMessageHelper.GetCreateObjectMessage("AX_RUBEZH_STRAZH_DEVICE", CoreId, rd.GetParams(true)));
        }
        await foreach (var rap in loadAccessPoints(token))
        {
            token.ThrowIfCancellationRequested();
            if (accessPoints.TryGetValue(rap.Uuid, out var ap))
                await SendMessage(CoreMessageHelper.GetUpdateObjectMessage(ap.CoreType, ap.CoreId, rap.GetParams(false)));
            else
                await SendMessage(CoreMessageHelper.GetCreateObjectMessage("AX_RUBEZH_STRAZH_AP", CoreId, rap.GetParams(true)));
        }
    }

    /// <summary>
    /// Replays events of one kind from the stored mark up to tsTo and moves the mark forward as it
    /// goes. The save in finally keeps the progress made before a failure, so the next replay
    /// resumes there. Only AccessEvent and NotificationEvent are accepted.
    /// </summary>
    private async ValueTask loadAndProcessEvents<T>(RubezhStrazhContext context, RubezhStrazhLogTimestamp timeMark, long tsTo, CancellationToken token)
                    where T : IRubezhEvent
    {
        var step = nameof(loadAndProcessEvents);
        var timestamp = typeof(T) switch
        {
            Type t when t == typeof(AccessEvent) => timeMark.AccessTimestamp,
            Type t when t == typeof(NotificationEvent) => timeMark.NoticeTimestamp,
            _ => throw new NotSupportedException(),
        };
        try
        {
            step = $"{nameof(RubezhClient.GetEvents)}<{typeof(T).Name}>({timestamp}, {tsTo}, {PAGE_SIZE}, {token})";
            await foreach (var evt in Client.GetEvents<T>(timestamp, tsTo, PAGE_SIZE, token))
            {
                switch (evt)
                {
                    case AccessEvent e:
                        step = nameof(processAccessEvent);
                        processAccessEvent(e);
                        // Min keeps the mark from passing tsTo. With tsTo 2000 and events at 1500
                        // and 2100, the mark becomes 1500 and then 2000.
                        timeMark.AccessTimestamp = Math.Min(tsTo, evt.Timestamp);
                        break;
                    case NotificationEvent e:
                        step = nameof(processNotification);
                        processNotification(e);
                        timeMark.NoticeTimestamp = Math.Min(tsTo, evt.Timestamp);
                        break;
                    default:
                        throw new NotSupportedException();
                }
                step = $"waiting for nextEvent";
            }
        }
        catch (Exception ex)
        {
            Log.LogError(123, ex, $"{nameof(loadAndProcessEvents)}<{typeof(T).Name}> step={step} {ex.Message}");
            throw;
        }
        finally
        {
            await context.SaveChangesAsync();
        }
    }

    /// <summary>
    /// Reads SSE messages until the stream ends or the token is cancelled. Access and notification
    /// messages are handled and audit messages may reload the notification list, each followed by a
    /// save of the marks. log and unknown messages skip the save through continue.
    /// </summary>
    private async Task processLiveEvents(RubezhStrazhContext context, RubezhStrazhLogTimestamp timeMark, CancellationToken token)
    {
        var step = nameof(processLiveEvents);
        var needAccess = true;
        var needNotice = true;
        try
        {
            step = nameof(RubezhClient.ReadSSEAsync);
            await foreach (var sse in Client.ReadSSEAsync(token))
            {
                step = $"got sse";
                // Messages lacking either an event or a data field are ignored.
                if (!sse.TryGetValue("event", out var evnt) || !sse.TryGetValue("data", out var data))
                {
                    step = $"skiping unknown message";
                    continue;
                }
                // Arrival time is taken per message and caps the stored mark, as the event's own
                // timestamp does.
                var tsLastSSE = RubezhStrazhExt.ToTimestamp(DateTime.UtcNow);
                switch (evnt)
                {
                    case "audit":
                        var audit = JsonConvert.DeserializeObject<AuditEvent>(data);
                        // Only create, modify or delete of user-defined notifications triggers a
                        // full reload of the dictionary.
                        if (audit?.ObjectType == "notification_events/user_defined_notifications" && audit?.Reason is "CREATE" or "MODIFY_DATA" or "DELETE")
                        {
                            UserDefinedNotifications = (await Client.GetAllAsync<UserDefinedNotification>(token))
                                                        .ToDictionary(n => n.Uuid);
                        }
                        break;
                    case "access":
                        step = $"DeserializeObject<AccessEvent>";
                        var access = JsonConvert.DeserializeObject<AccessEvent>(data);
                        if (access == null)
                        {
                            step = $"AccessEvent is null";
                            continue;
                        }
                        // On the first live access event, events from the stored mark up to this
                        // event's timestamp are replayed. That covers anything that arrived
                        // between the initial catch-up and the opening of the stream.
                        if (needAccess)
                        {
                            needAccess = false;
                            step = $"{nameof(loadAndProcessEvents)}<AccessEvent>";
                            await loadAndProcessEvents<AccessEvent>(context, timeMark, tsTo: access.Timestamp, token);
                        }
                        step = $"{nameof(loadAndProcessEvents)}<AccessEvent>";
                        processAccessEvent(access, isLiveEvent: true);
                        timeMark.AccessTimestamp = Math.Min(tsLastSSE, access.Timestamp);
                        break;
                    case "notification":
                        step = $"DeserializeObject<NotificationEvent>";
                        var notice = JsonConvert.DeserializeObject<NotificationEvent>(data);
                        if (notice == null)
                        {
                            step = $"notification is null";
                            continue;
                        }
                        // The same one-time gap replay as for access events, for notifications.
                        if (needNotice)
                        {
                            needNotice = false;
                            step = $"{nameof(loadAndProcessEvents)}<NotificationEvent>";
                            await loadAndProcessEvents<NotificationEvent>(context, timeMark, tsTo: notice.Timestamp, token);
                        }
                        step = nameof(processNotification);
                        processNotification(notice);
                        timeMark.NoticeTimestamp = Math.Min(tsLastSSE, notice.Timestamp);
                        break;
                    case "log":
                        step = "got log";
                        var sb = new StringBuilder();
                        foreach (var kv in sse)
                            sb.AppendLine($"{kv.Key}: {kv.Value}");
                        Log.LogTrace(123, sb.ToString());
                        continue;
                    default:
                        step = $"got {evnt}";
                        continue;
                }
                step = $"context.SaveChangesAsync";
                await context.SaveChangesAsync();
                step = $"ReadSSEAsync next event";
            }
        }
        catch (Exception ex)
        {
            Log.LogError(123, ex, $"{nameof(processLiveEvents)} step={step} {ex.Message}");
            throw;
        }
    }

    /// <summary>
    /// Turns one access event into a message on the matching access point child. Events for unknown
    /// points are dropped. The text in param0 joins the user's name, the localized reason and the
    /// card as (facility)card, skipping blank parts.
    /// </summary>
    private void processAccessEvent(AccessEvent evt, bool isLiveEvent = false)
    {
        var point = FindFirstChild<StrazhAccessPoint>(ap => ap.UUID == evt.AccessPointUuid);
        if (point == null)
            return;
        var date = evt.Timestamp.ToDateTime();
        // With no SPR or no user UUID there is no user. The event's own UserName is then used for
        // the text.
        var user = SPR == null || string.IsNullOrWhiteSpace(evt.UserUuid)
                    ? default(User) : SPR.FindUserByUuid(evt.UserUuid);
        Dictionary<string, object> extParams = new();

        var parts = new List<string>();
        if (user != null)
            parts.Add(user.GetFullName());
        else
            if (!string.IsNullOrWhiteSpace(evt.UserName))
            parts.Add(evt.UserName);

        // The default type joins Type and Reason in upper case with underscores. For example,
        // REQUEST and ACCESS REQUEST give REQUEST_ACCESS_REQUEST.
        var type = (evt.Type + " " + evt.Reason).Trim().ToUpper().Replace(" ", "_");
        // A successful pass by a known user, other than a duress PIN, becomes a direction. It is
        // ACCESS_OUT1 when the event goes to side A or comes from side B, and ACCESS_IN otherwise.
        if (evt.Type == "EXECUTED" && user != default && evt.Reason != "DURESS PIN CODE")
        {
            type = !string.IsNullOrWhiteSpace(evt.To) && point.SideATerra == evt.To
                || !string.IsNullOrWhiteSpace(evt.From) && point.SideBTerra == evt.From
                ? "ACCESS_OUT1" : "ACCESS_IN";
            parts.Add(Resources.ResourceManager!.GetString("reason_" + evt.Reason.Trim().ToLower().Replace(" ", "_"))!);
        }
        // A decimal code up to 24 bits is split into bits 16–23 as facility and the low 16 bits as
        // card. For example, 1234567 (0x12D687) gives facility 18 and card 54919. Larger codes
        // keep facility 0 and the full number. Zero and unparsable codes are skipped.
        if (!string.IsNullOrWhiteSpace(evt.CardCode) && ulong.TryParse(evt.CardCode, out var caseCode) && caseCode != 0)
        {
            if (caseCode <= 0xffffff)
            {
                extParams["facility_code"] = (caseCode >> 16) & 0xff;
                extParams["card"] = caseCode & 0xffff;
            }
            else
            {
                extParams["facility_code"] = 0;
                extParams["card"] = caseCode;
            }
            parts.Add($"({extParams["facility_code"]}){extParams["card"]}");
        }
        // The event uuid is attached only for live access requests, never for replayed ones.
        if (evt.Type == "REQUEST" && evt.Reason == "ACCESS REQUEST" && isLiveEvent)
            extParams["uuid"] = evt.Uuid;

        extParams["param0"] = string.Join(" ", parts.Where(e => !string.IsNullOrWhiteSpace(e)));
        extParams["param1"] = user?.Id ?? string.Empty;
        extParams["user_uuid"] = evt.UserUuid ?? string.Empty;
        extParams["from"] = evt.From ?? string.Empty;
        extParams["to"] = evt.To ?? string.Empty;

        // Types longer than 32 characters are cut to 32.
        type = type.Length > 32 ? type.Substring(0, 32) : type;

        point.SendMessage(type, date, extParams);
    }

    private void processNotification(NotificationEvent notification)
    {
        // The first 36 characters of Source are taken as a UUID, and whatever follows an optional
        // colon as an address. A Source shorter than 36 characters does not match and the
        // notification goes to Root.
        var match = Regex.Match(notification.Source ?? "", @"(?<uuid>.{36}):?(?<address>.+)?");
        var device = match.Success
                    ? FindFirstChild<RubezhStrazhTreeBase>(c => c.UUID == match.Groups["uuid"].Value)
                                ?? this as RubezhStrazhTreeBase
                    : this;
        // When no child claims the notification, the Source is prefixed to the text so its origin
        // is not lost.
        var text = device is Root
                    ? notification.Source + " - " + notification.Reason
                    : notification.Reason;
        var date = notification.Timestamp.ToDateTime();
        string type = notification.Type.ToString();
        type = type.Length > 32 ? type.Substring(0, 32) : type;
        device.SendMessage(type, date, text);

        // Only ALERT and WARN raise a flag on the target. Other types produce just the message.
        switch (notification.Type)
        {
            case "ALERT": device.SetAlert(); break;
            case "WARN": device.SetWarn(); break;
        }
    }

    internal static string paramNotSetMessage(string p)
        => string.Format(Resources.PrmNotSetFmt, Resources.ResourceManager?.GetString($"prm_{p}") ?? p);

    /// <summary>
    /// Controllers are listed first, then each controller's devices are fetched in turn and
    /// streamed one by one.
    /// </summary>
    private async IAsyncEnumerable<RubezhDevice> loadDevices([EnumeratorCancellation] CancellationToken token)
    {
        var controllers = await Client.GetControllersAsync(token);
        foreach (var controller in controllers)
        {
            var devices = await Client.GetDevicesByControllerAsync(controller, token);
            foreach (var device in devices)
            {
                yield return device;
            }
        }
    }

    private async IAsyncEnumerable<RubezhAccessPoint> loadAccessPoints([EnumeratorCancellation] CancellationToken token)
    {
        var notifications = await Client.GetAllAsync<UserDefinedNotification>(token);
        var points = await Client.GetAllAsync<RubezhAccessPoint>(token);
        foreach (var p in points)
            yield return p;
    }

    /// <summary>
    /// Turns NTP off and writes the current UTC time back to the server, so the server clock
    /// follows this host.
    /// </summary>
    private async ValueTask setTimeAsync(CancellationToken token)
    {
        var time = await Client.GetAsync<RubezhDateTime>(token);
        time.Ntp = false;
        time.Timestamp = RubezhStrazhExt.ToTimestamp(DateTime.UtcNow);
        await Client.PostAsync(time, token);
    }

    private void sendSysInfo(string err) => SendMessage("SYS_INFO", err);

    /// <summary>
    /// A null ObjNew means deletion, a null ObjOld means addition, and both present means a change.
    /// The result chooses the operation and the success and failure texts. The queued work uses the
    /// token of the current run, so a Restart cancels work that has not started yet.
    /// </summary>
    private void onTimeZoneDynamic(object? sender, DynamicArgs<Timezone> e)
    {
        var operation = e.ObjNew == null ? ChangeOp.Delete : ChangeOp.AddOrUpdate;
        var (succ, fail) = (e.ObjNew, e.ObjOld) switch
        {
            (null, _) => (Resources.TimeZoneDeleted, Resources.TimeZoneDeleteFailed),
            (not null, null) => (Resources.TimeZoneAdded, Resources.TimeZoneAddFailed),
            _ => (Resources.TimeZoneChanged, Resources.TimeZoneChangeFailed),
        };
        var tz = e.ObjNew ?? e.ObjOld!;
        var name = $"[{tz.Number}] {tz.ExtendedParams["name"]}";
        // The lambda re-reads e.ObjNew ?? e.ObjOld when it runs, which is the same object tz
        // refers to here.
        sheduleDynamicTask(t => changeSchedule(e.ObjNew ?? e.ObjOld!, t, operation),
                            String.Format(succ, name),
                            String.Format(fail, name),
                            Token);
    }

    /// <summary>
    /// Same add, delete and change mapping as for time zones, applied to access levels written as
    /// profiles.
    /// </summary>
    private void onLevelDynamic(object? sender, DynamicArgs<Level> e)
    {
        var operation = e.ObjNew == null ? ChangeOp.Delete : ChangeOp.AddOrUpdate;
        var (succ, fail) = (e.ObjNew, e.ObjOld) switch
        {
            (null, _) => (Resources.AccessProfDelete, Resources.AccessProfDeleteFailed),
            (not null, null) => (Resources.AccessProfileAdded, Resources.AccessProfileFailed),
            _ => (Resources.AccessProfileChanged, Resources.AccessProfileChangeFailed),
        };
        var prof = e.ObjNew ?? e.ObjOld!;
        var name = $"[{prof.Number}] {prof.Name}";
        sheduleDynamicTask(t => changeProfile(e.ObjNew ?? e.ObjOld!, t, operation),
                            String.Format(succ, name),
                            String.Format(fail, name),
                            Token);
    }

    /// <summary>
    /// Users without access are treated as absent on either side. A user who loses access is
    /// deleted, one who gains it is added, and a change where neither side has access does nothing.
    /// </summary>
    private void onUserDynamic(object? sender, DynamicArgs<User> e)
    {
        var objOld = e.ObjOld == null || !userHasAccess(e.ObjOld) ? null : e.ObjOld;
        var objNew = e.ObjNew == null || !userHasAccess(e.ObjNew) ? null : e.ObjNew;
        if (objOld == null && objNew == null)
            return;
        var operation = objNew == null ? ChangeOp.Delete : ChangeOp.AddOrUpdate;
        var (succ, fail) = (objNew, objOld) switch
        {
            (null, _) => (Resources.UserDeleted, Resources.UserDeleteFailed),
            (not null, null) => (Resources.UserAdded, Resources.UserAddFailed),
            _ => (Resources.UserChanged, Resources.UserChangeFailed),
        };
        var user = objNew ?? objOld!;
        var name = $"[{user.Id}] {user.GetFullName()}";
        sheduleDynamicTask(t => changeUser(objOld, objNew, t, operation),
                            String.Format(succ, name),
                            String.Format(fail, name),
                            Token);
    }

    /// <summary>
    /// Appends func to _dynamicTask. The default ContinueWith runs after a failed or cancelled
    /// predecessor too, so one bad item never stalls the queue. If the token is cancelled before an
    /// item starts, the item is skipped and no SYS_INFO is sent. The caller's member name is passed
    /// as state and prefixes the error log.
    /// </summary>
    private Task sheduleDynamicTask(Func<CancellationToken, ValueTask> func, string successMsg, string errorMsg, CancellationToken token,
                                        [System.Runtime.CompilerServices.CallerMemberName] string coller = "")
            => _dynamicTask = _dynamicTask
                                .ContinueWith(async (_, s) =>
                                {
                                    try
                                    {
                                        await func(token);
                                        SendMessage("SYS_INFO", successMsg);
                                    }
                                    catch (Exception ex)
                                    {
                                        SendMessage("SYS_INFO", errorMsg);
                                        Log.LogError(123, $"{s}: {ex.Message}");
                                    }
                                }, coller, token)
                                .Unwrap();

    /// <summary>
    /// Single-record updates are not supported through this path. Changes arrive through the SPR
    /// events instead.
    /// </summary>
    public Task<DataError> Update<T>(T oldOne, T newOne, CancellationToken token)
        => Task.FromResult(DataError.UnsupportedOperation);

    /// <summary>
    /// Reports 0% first. It then deletes every staff record, card, access profile and schedule on
    /// the server, adds the predefined records, and finally adds every SPR time zone, level and
    /// user with access. Progress is yielded in 10% steps, with a closing 100% completed item.
    /// </summary>
    public async IAsyncEnumerable<Progression> Upload([EnumeratorCancellation] CancellationToken cancellationToken)
    {
        Progression progress = new(percent: 0);
        yield return progress;
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(Token, cancellationToken);
        var token = cts.Token;
        var uploadStats = new UploadStats { total = 0, lastReported = 0 };
        var processed = 0;

        // clear device
        var aps = await Client.GetAllAsync<AccessProfile>(token);
        var schs = await Client.GetAllAsync<Schedule>(token);
        // The total counts every record to delete plus every SPR record to add. Users without
        // access count too, since they still advance processed.
        uploadStats.total = await Client.CountAsync<Staff>(token)
                            + await Client.CountAsync<RubezhCard>(token)
                            + aps.Count + schs.Count
                            + SPR.IntellectTimeZones.Values.Count
                            + SPR.IntellectLevels.Values.Count
                            + SPR.IntellectUsers.Values.Count;
        if (uploadStats.total == 0)
        {
            yield return progress = new Progression(percent: 100, completed: true);
            yield break;
        }

        // Clear usesrs / cards
        {
            // Page 1 is fetched each time because deleting shifts the remaining records forward.
            // The loop stops at the first empty page.
            const int pageSize = 50;
            int count;
            do
            {
                var page = await Client.GetPageAsync<Staff>(1, pageSize, token);
                foreach (var s in page)
                {
                    await Client.DeleteAsync<Staff>(s.Uuid, token);
                    if (tryReport(++processed, out var progg, ref uploadStats))
                        yield return progress = new Progression(percent: progg);
                }
                count = page.Count;
            } while (count > 0);
            do
            {
                var pageCards = await Client.GetPageAsync<RubezhCard>(1, pageSize, token);
                foreach (var s in pageCards)
                {
                    await Client.DeleteAsync<RubezhCard>(s.Code, token);
                    if (tryReport(++processed, out var progg, ref uploadStats))
                        yield return progress = new Progression(percent: progg);
                }
                count = pageCards.Count;
            } while (count > 0);
        }

        // Clear AccessProfiles and schedules
        {
            // These lists were read before the staff and card deletion. Profiles and schedules
            // created since then are not removed.
            foreach (var ap in aps)
            {
                await Client.DeleteAsync<AccessProfile>(ap.Uuid, token);
                if (tryReport(++processed, out var progg, ref uploadStats))
                    yield return progress = new Progression(percent: progg);
            }
            foreach (var sch in schs)
            {
                await Client.DeleteAsync<Schedule>(sch.Uuid, token);
                if (tryReport(++processed, out var progg, ref uploadStats))
                    yield return progress = new Progression(percent: progg);
            }
        }

        // The predefined schedule and profiles go in before SPR data, which may refer to them by
        // UUID.
        await changePredefinedRecords(token, ChangeOp.Add);

        // Add timezones, levels, users
        {
            foreach (var tz in SPR.IntellectTimeZones.Values)
            {
                await changeSchedule(tz, token, ChangeOp.Add);
                if (tryReport(++processed, out var progg, ref uploadStats))
                    yield return progress = new Progression(percent: progg);
            }
            foreach (var lvl in SPR.IntellectLevels.Values)
            {
                await changeProfile(lvl, token, ChangeOp.Add);
                if (tryReport(++processed, out var progg, ref uploadStats))
                    yield return progress = new Progression(percent: progg);
            }
            foreach (var usr in SPR.IntellectUsers.Values)
            {
                if (userHasAccess(usr))
                    await changeUser(null, usr, token, ChangeOp.Add);
                if (tryReport(++processed, out var progg, ref uploadStats))
                    yield return progress = new Progression(percent: progg);
            }
        }

        yield return new Progression(percent: 100, completed: true);
    }

    /// <summary>
    /// Rounds processed/total to a whole percent and reports it only on a new multiple of 10 below
    /// 100. With total 40, processed 4 reports 10, processed 5 (13) does not, and processed 40
    /// (100) is left to the final yield. stats is passed by ref so lastReported persists between
    /// calls.
    /// </summary>
    private static bool tryReport(int processed, out int progress, ref UploadStats stats)
    {
        progress = (int)Math.Round((double)processed / stats.total * 100);
        if (progress % 10 == 0 && progress != stats.lastReported && progress < 100)
        {
            stats.lastReported = progress;
            return true;
        }
        return false;
    }

    /// <summary>
    /// AddOrUpdate probes with a GET. If the record exists it is replaced with PUT. A 404 leads to
    /// POST. Any other API error propagates to the caller.
    /// </summary>
    private async ValueTask changeRubezhRecord<T>(T entity, CancellationToken token, ChangeOp operation)
                    where T : IIdentifiable
    {
        switch (operation)
        {
            case ChangeOp.Add:
                await Client.PostAsync(entity, token);
                break;
            case ChangeOp.Update:
                await Client.PutAsync(entity, token);
                break;
            case ChangeOp.Delete:
                await Client.DeleteAsync(entity, token);
                break;
            case ChangeOp.AddOrUpdate:
            try
            {
                await Client.GetAsync<T>(entity.Uuid, token);
                await Client.PutAsync(entity, token);
            }
            catch (ApiException ex) when (ex.StatusCode == System.Net.HttpStatusCode.NotFound)
            {
                await Client.PostAsync(entity, token);
            }
            break;
            default:
                throw new ArgumentException("Not supported value", nameof(operation));
        }
    }

    /// <summary>
    /// The schedule and profiles are written before the user, because the predefined user refers to
    /// the full-access profile by UUID.
    /// </summary>
    private async ValueTask changePredefinedRecords(CancellationToken token, ChangeOp operation)
    {
        await changePredefinedSchedules(token, operation);
        await changePredefinedProfiles(token, operation);
        await changePredefinedUser(token, operation);
    }

    private async ValueTask changePredefinedSchedules(CancellationToken token, ChangeOp operation)
    {
        // The same fixed UUID is used in changeProfile when a level points at a time zone that SPR
        // does not know.
        var always = Schedule.CreatePredefined("32464fb7-5429-41c0-97b9-dcbd19ab097b");
        await changeRubezhRecord(always, token, operation);
    }

    private async ValueTask changePredefinedProfiles(CancellationToken token, ChangeOp operation)
    {
        // The first UUID is the full-access profile and the second the no-access profile.
        // changeUser and changePredefinedUser refer to both by these same strings.
        var profilesUuid = new[] { "f4ea1ca5-16b0-4c30-8a73-46b3111f8dd9", "1a1116bf-3baf-4d77-8d8e-9f49b76b032d" };
        foreach (var uuid in profilesUuid)
        {
            var ap = new AccessProfile { Uuid = uuid };
            if (uuid == "f4ea1ca5-16b0-4c30-8a73-46b3111f8dd9")
            {
                ap.Name = Resources.NameProfileFullAccess;
                // The full-access profile lists every child access point that has a UUID, with an
                // empty schedule. It is rebuilt from the current children each time it is written.
                ap.AccessPoints = FindAllChildren<StrazhAccessPoint>().Where(ap => !string.IsNullOrEmpty(ap.UUID))
                                                                      .Select(ap => new AccessPointSchedule
                                                                      {
                                                                          AccessPointUuid = ap.UUID!,
                                                                          ScheduleUuid = "",
                                                                      }).ToList();
                await changeRubezhRecord(ap, token, operation);
            }
            else
            {
                ap.Name = Resources.NameProfileNoAccess;
                await changeRubezhRecord(ap, token, operation);
            }
        }
    }

    private async ValueTask changePredefinedUser(CancellationToken token, ChangeOp operation)
    {
        // The validity window runs from today's local midnight, converted to UTC, for ten years.
        var now = DateTime.Now.Date;
        var staff = new Staff
        {
            Uuid = "58033a56-8898-4242-a99d-626957034865",
            AccessProfile = "f4ea1ca5-16b0-4c30-8a73-46b3111f8dd9",
            AccessProfiles = new List<StaffAccessProfile>
            {
                new StaffAccessProfile
                {
                    Uuid = "f4ea1ca5-16b0-4c30-8a73-46b3111f8dd9",
                    From = now.ToUniversalTime().ToTimestamp(),
                    To = now.AddYears(10).ToUniversalTime().ToTimestamp(),
                }
            },
            Surname = Resources.NameUserSoftwareSurname,
            Name = Resources.NameUserSoftwareName,
        };
        await changeRubezhRecord(staff, token, operation);
    }

    private ValueTask changeSchedule(Timezone tz, CancellationToken token, ChangeOp operation)
        => changeRubezhRecord(tz.ToSchedule(), token, operation);

    /// <summary>
    /// Only levels pointing at AX_RUBEZH_STRAZH_AP entries with a matching child by CoreId are
    /// kept. A TimeZone of -1 sends an empty schedule. A known time zone sends its UUID. An unknown
    /// one falls back to the predefined schedule.
    /// </summary>
    private ValueTask changeProfile(Level lvl, CancellationToken token, ChangeOp operation)
    {
        var aps = lvl.AccessPoints
                        .Where(ap => ap.Type == "AX_RUBEZH_STRAZH_AP")
                        .Select(ap => new { ap.TimeZone, AccessPoint = FindFirstChild<StrazhAccessPoint>(p => p.CoreId == ap.Id) })
                        .Where(pair => pair.AccessPoint != null);
        var profile = new AccessProfile
        {
            Uuid = lvl.ExtendedParams.GetUuid(),
            Name = lvl.ExtendedParams["name"],
        };
        foreach (var point in aps)
            profile.AccessPoints.Add(new AccessPointSchedule()
            {
                AccessPointUuid = point.AccessPoint!.UUID!,
                ScheduleUuid = point.TimeZone == -1
                                ? ""
                                : (SPR.IntellectTimeZones.TryGetValue(point.TimeZone, out var tz)
                                    ? tz.ExtendedParams.GetUuid()
                                    : "32464fb7-5429-41c0-97b9-dcbd19ab097b")
            });
        return changeRubezhRecord(profile, token, operation);
    }

    /// <summary>
    /// Syncs the user's cards first, then writes the staff record. With old cards {A, B} and new
    /// cards {B, C}, A is deleted under the old user, B is updated and C is added.
    /// </summary>
    private async ValueTask changeUser(User? oldUser, User? newUser, CancellationToken token, ChangeOp operation)
    {
        var user = newUser ?? oldUser!;
        var oldCodes = (oldUser?.Cards.Select(c => c.ToRubezhCode())
                                    .Where(c => c != null)
                                        ?? Enumerable.Empty<string>()).ToList();
        var newCodes = (newUser?.Cards.Select(c => c.ToRubezhCode())
                                    .Where(c => c != null)
                                    ?? Enumerable.Empty<string>()).ToList();
        var forRemove = oldCodes.Except(newCodes);
        foreach (var code in forRemove)
            await changeUserCard(oldUser, code, token, ChangeOp.Delete);
        var forUpdate = newCodes.Intersect(oldCodes);
        foreach (var code in forUpdate)
            await changeUserCard(newUser, code, token, ChangeOp.Update);
        var forAdd = newCodes.Except(oldCodes);
        foreach (var code in forAdd)
            await changeUserCard(newUser, code, token, ChangeOp.Add);
        var staff = new Staff
        {
            Uuid = user.ExtendedParams.GetUuid(),
        };
        // Empty name fields are sent as a single space.
        staff.Surname = string.IsNullOrEmpty(user.Name) ? " " : user.Name;
        staff.Name = string.IsNullOrEmpty(user.ExtendedParams["surname"]) ? " " : user.ExtendedParams["surname"];
        staff.SecondName = user.ExtendedParams["patronymic"];
        staff.Cards = newCodes;
        // The PIN is kept only when it is at least 4 characters, all ASCII digits. Otherwise it is
        // sent empty.
        staff.PIN = user.PinCode.Length >= 4 && user.PinCode.All(ch => ch >= '0' && ch <= '9') ? user.PinCode : string.Empty;

        // Level -2 is checked before -1, so a user holding both gets the no-access profile.
        if (user.LevelList.Contains(-2))
            staff.AccessProfile = "1a1116bf-3baf-4d77-8d8e-9f49b76b032d";
        else if (user.LevelList.Contains(-1))
            staff.AccessProfile = "f4ea1ca5-16b0-4c30-8a73-46b3111f8dd9";
        else
        {
            var now = DateTime.Now.Date;
            // Without inheritance, only entries in AllLevelList whose Id is also in LevelList
            // count. With inheritance, all of AllLevelList counts.
            var accessProfiles = !user.LevelsInherited
                        ? user.AllLevelList.Where(l => user.LevelList.Contains(l.Id))
                        : user.AllLevelList;
            foreach (var e in accessProfiles)
            {
                if (SPR.IntellectLevels.TryGetValue(e.Id, out var l))
                {
                    // The first level known to SPR becomes the primary profile. Each known level
                    // adds a dated entry, defaulting to today through ten years ahead.
                    staff.AccessProfile = staff.AccessProfile ?? l.ExtendedParams.GetUuid();
                    staff.AccessProfiles = staff.AccessProfiles ?? new List<StaffAccessProfile>();
                    staff.AccessProfiles.Add(new StaffAccessProfile
                    {
                        Uuid = l.ExtendedParams.GetUuid(),
                        From = (e.Begin ?? now).ToUniversalTime().ToTimestamp(),
                        To = (e.End ?? now.AddYears(10)).ToUniversalTime().ToTimestamp(),
                    });
                }
            }
        }

        // A user left with no known level falls back to the no-access profile.
        staff.AccessProfile = staff.AccessProfile ?? "1a1116bf-3baf-4d77-8d8e-9f49b76b032d";

        await changeRubezhRecord(staff, token, operation);
    }

    private ValueTask changeUserCard(User? user, string code, CancellationToken token, ChangeOp operation)
    {
        // A positive integer in the user's privilege parameter wins. Otherwise DefaultPrivilege is
        // used, and a negative result is raised to 0.
        var privilege = user != null && int.TryParse(user.ExtendedParams["rubezh_strazh_privilege_level"], out var c) && c > 0 ? c : DefaultPrivilege;
        privilege = privilege < 0 ? 0 : privilege;
        var card = new RubezhCard
        {
            Code = code,
            Expire = user?.Expired?.ToTimestamp() ?? DateTime.Now.AddYears(10).ToTimestamp(),
            Privilege = privilege,
            ExtPrivileges = user.GetExtPrivileges(),
            UserUuid = operation == ChangeOp.Update ? user?.ExtendedParams.GetUuid() : null,
        };
        return changeRubezhRecord(card, token, operation);
    }

    /// <summary>
    /// A struct passed by ref to tryReport so the last reported percent survives between calls.
    /// </summary>
    private struct UploadStats
    {
        public int total;
        public int lastReported;
    }

    private enum ChangeOp
    {
        /// <summary>
        /// AddOrUpdate is resolved in changeRubezhRecord by probing the server with GET. The other
        /// three map directly to POST, PUT and DELETE.
        /// </summary>
        Add, Update, Delete, AddOrUpdate
    }
}
