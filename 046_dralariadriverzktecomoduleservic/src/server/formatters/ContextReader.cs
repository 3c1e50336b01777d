/*
 * Turns the HTTP bodies that a push device sends into request models, and writes queued commands
 * back into responses. Every reader takes the whole body as text, splits it into lines, and passes
 * each line to Push.Parse, with tab and '=' as separators or with ',' for configuration. It then
 * maps the parsed keys onto a model, stamped with the SN query value. HandleQuery looks up a
 * cached predicate under orderId, filters the parsed rows, and stores the matches under resultId.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Channels;
using dralaria.driver.zkteco.module.services.server.models;
using dralaria.driver.zkteco.module.services.server.models.requests;
using dralaria.primitives.service.interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.zkteco.module.services.server.formatters;

internal static class ContextReader
{
    /// <summary>
    /// Named groups only, because ExplicitCapture is set. For "ID=12&amp;Return=0&amp;CMD=DATA\n"
    /// this gives id "12", result "0" and cmd "DATA"; the cmd group takes non-digit characters up
    /// to the line feed.
    /// </summary>
    private const string PATTERN = """ID=(?<id>\w+)&Return=(?<result>\S*)&CMD=(?<cmd>\D*)\n""";

    /// <summary>
    /// Writes the command text of a single message as is, with no CRLF pair added, unlike
    /// WriteCommands.
    /// </summary>
    internal static async ValueTask ApplyResponse(this HttpContext c, IPushMessage message, CancellationToken token)
    {
        await c.Response.WriteAsync(message.GetCommand(), token);
    }

    /// <summary>
    /// Drains queued commands into one response until the size limit is reached. Returns true when
    /// at least one command was written.
    /// </summary>
    internal static async ValueTask<bool> WriteCommands(this HttpContext c, ChannelReader<IPushMessage> messages, CancellationToken token)
    {
        // Forces an asynchronous continuation before the channel is touched.
        await Task.Yield();

        int length = 0;

        bool hasMessages = false;

        // Peeking first means a command that would go over the limit stays queued for a later
        // call.
        while (messages.TryPeek(out IPushMessage message))
        {
            string command = message.GetCommand();
            
            // The count includes the next queued command, before it is read and written. With two queued
            // commands of 1,500,000 characters each, the second pushes the total to 3,000,000 and
            // the loop stops.
            length += command.Length;

            // hasMessages is false on the first pass, so the first command is always written,
            // whatever its size.
            if (length > 2_048_000 && hasMessages) // OMG! that's too match!
                break;

            messages.TryRead(out _);
            // Each command ends with a blank line (CRLF CRLF), which separates it from the next
            // command in the same body.
            await c.Response.WriteAsync($"{command}\r\n\r\n", token);
            messages.TryPeek(out _);
            hasMessages = true;
        }

        return hasMessages;
    }

    internal static async ValueTask<ZKtecoConfiguration> ReadConfiguration(this HttpContext context, CancellationToken token)
    {
        using StreamReader reader = new(context.Request.Body);
        string text = await reader.ReadToEndAsync(token);
        // Only the first CRLF-separated line is used. An empty body, or one with only CRLFs,
        // leaves the array empty, and indexing it throws.
        string parsingLine = text.Split("\r\n", StringSplitOptions.RemoveEmptyEntries)[0];
        // Pairs are comma-separated here, while the other readers split on tabs.
        Push push = Push.Parse(parsingLine, ',', '=');
        return new(new Dictionary<string, string>(push.GetData()));
    }
    
    /// <summary>
    /// Matches every result line in the body. The SN query value is attached to each result.
    /// </summary>
    internal static async ValueTask<IReadOnlyCollection<ResultCommand>> ReadCommandResults(this HttpContext context, CancellationToken token)
    {
        using StreamReader reader = new(context.Request.Body);
        string text = await reader.ReadToEndAsync(token);
        Regex resultRegex = new(PATTERN, RegexOptions.Multiline | RegexOptions.ExplicitCapture);
        List<ResultCommand> commands = [];

        foreach (Match match in resultRegex.Matches(text))
        {
            if (!match.Success)
                throw new Exception();

            // ResultCode comes from int.Parse, so a non-numeric Return value throws and the whole
            // batch fails.
            commands.Add(new()
            {
                Id = match.Groups["id"].Value,
                Command = match.Groups["cmd"].Value,
                CommandArg = match.Groups["arg"].Value,
                ResultCode = int.Parse(match.Groups["result"].Value),
                SerialNumber = context.Request.Query["SN"].ToString()
            });
        }

        return commands;
    }

    internal static async ValueTask<EventRequest[]> ReadEvents(this HttpContext context, bool isMulCardActive, CancellationToken token)
    {
        using StreamReader reader = new(context.Request.Body);

        // The serial number is read once and shared by every event in the body.
        string sn = context.Request.Query["SN"].ToString();
        
        string text = await reader.ReadToEndAsync(token);
        // Blank lines between records are dropped, so each remaining line becomes one event.
        string[] lines = text.Split("\r\n", StringSplitOptions.RemoveEmptyEntries);

        IEnumerable<EventRequest> events = [];
        foreach (var line in lines)
        {
            EventRequest evt;
            // The mul-card flag is passed on because it changes how the card number is read.
            evt = parseEvent(Push.Parse(line, '\t', '='), sn, isMulCardActive);
            events = events.Append(evt);
        }
        
        List<EventRequest> result = new();
        result.AddRange(events);

        return result.ToArray();
    }

    internal static async ValueTask<StateRequest[]> ReadStates(this HttpContext context, CancellationToken token)
    {
        using StreamReader reader = new(context.Request.Body);

        // As with events, one serial number is read from the query and applied to every state
        // line.
        string sn = context.Request.Query["SN"].ToString();
        
        string text = await reader.ReadToEndAsync(token);
        // Each non-empty CRLF-separated line becomes one StateRequest.
        string[] lines = text.Split("\r\n", StringSplitOptions.RemoveEmptyEntries);

        IEnumerable<StateRequest> states = [];
        foreach (var line in lines)
        {
            StateRequest state;
            state = parseState(Push.Parse(line, '\t', '='), sn);
            states = states.Append(state);
        }
        
        List<StateRequest> result = [];
        result.AddRange(states);

        return result.ToArray();
    }

    /// <summary>
    /// Lines are split on CR and LF, and blank lines are dropped.
    /// </summary>
    internal static async ValueTask<BiodataCompose> ReadBioData(this HttpContext context, CancellationToken token)
    {
        using StreamReader reader = new(context.Request.Body);

        string sn = context.Request.Query["SN"].ToString();

        string text = await reader.ReadToEndAsync(token);
        // Splitting on either character means that a CRLF pair produces an empty piece, which
        // RemoveEmptyEntries then drops.
        string[] lines = text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        List<BiodataRequest> lst = new();

        foreach (string line in lines)
        {
            BiodataRequest bio = parseBioData(Push.Parse(line, '\t', '='));
            lst.Add(bio);
        }

        // The serial number goes on the composite once, not on each biodata record.
        return new(sn, lst.ToArray());
    }

    internal static async ValueTask<Options[]> ReadOptions(this HttpContext context, CancellationToken token)
    {
        using StreamReader reader = new(context.Request.Body);

        string sn = context.Request.Query["SN"].ToString();

        string text = await reader.ReadToEndAsync(token);
        IEnumerable<Options> options = [];

        // This split keeps empty segments, so each one, including any after a trailing CRLF, is
        // also passed to Push.Parse and becomes an Options entry.
        foreach (var part in text.Split("\r\n"))
        {
            var pairs = Push.Parse(part, '\t', '=').GetData();
            // The pairs are copied into a new dictionary for each Options entry.
            options = options.Append(new(sn, new Dictionary<string, string>(pairs)));
        }

        return options.ToArray();
    }

    internal static async ValueTask<ErrorRequest> ReadErrorData(this HttpContext context, CancellationToken token)
    {
        using StreamReader reader = new(context.Request.Body);

        string sn = context.Request.Query["SN"].ToString();
        
        string text = await reader.ReadToEndAsync(token);
        // The whole body is parsed as one record, with no splitting into lines.
        return parseError(Push.Parse(text, '\t', '='), sn);
    }

    /// <summary>
    /// Numeric fields use int.Parse and throw on bad input. Time and card number fall back instead.
    /// </summary>
    private static EventRequest parseEvent(this in Push data_, string sn, bool isMulCardActive)
    {
        EventRequest data = new()
        {
            Time = DateTime.TryParse(data_["time"], out DateTime val) ? val : DateTime.Now,
            SerialNumber = sn,
            CardNumber = ulong.TryParse(
                data_["cardno"],
                isMulCardActive ? NumberStyles.HexNumber : NumberStyles.Integer,
                null,
                out ulong cardNumber) 
                ? cardNumber.ToString() : string.Empty,
            TemperatureUnit = data_["convtemperature"],
            EventCode = int.Parse(data_["event"]),
            Address = int.Parse(data_["eventaddr"]),
            RecordId = data_["index"],
            Direction = int.Parse(data_["inoutstatus"]),
            EventLinkId = data_["linkid"],
            Mask = data_["maskflag"],
            UserId = data_["pin"],
            SiteCode = data_["sitecode"],
            Temperature = data_["temperature"],
            VerifyType = data_["verifytype"],
            Index = data_["index"]
        };

        return data;
    }

    private static StateRequest parseState(this in Push data_, string sn)
    {
        StateRequest state = new()
        {
            Time = data_["time"],
            Alarm = data_["alarm"],
            Door = data_["door"],
            Relay = data_["relay"],
            Sensor = data_["sensor"],
            SerialNumber = sn
        };

        return state;
    }

    private static BiodataRequest parseBioData(this Push push)
    {
        // Every numeric field uses int.Parse, so one bad or non-numeric value makes the reader
        // throw for the whole body.
        BiodataRequest pck = new()
        {
            Pin = int.Parse(push["biodata pin"]),
            No = int.Parse(push["no"]),
            Index = int.Parse(push["index"]),
            Valid = int.Parse(push["valid"]),
            Duress = int.Parse(push["duress"]),
            Type = int.Parse(push["type"]),
            MajorVer = int.Parse(push["majorver"]),
            MinorVer = int.Parse(push["minorver"]),
            Format = int.Parse(push["format"]),
            BioData = push["tmp"]
        };

        return pck;
    }

    private static ErrorRequest parseError(this Push push, string sn)
    {
        ErrorRequest err = new()
        {
            ErrorCode = push["errorlog errcode"],
            ErrorMessage = push["errmsg"],
            DataOrigin = push["dataorigin"],
            CmdId = int.Parse(push["cmdid"]),
            Additional = push["additional"],
            SerialNumber = sn
        };

        return err;
    }

    /// <summary>
    /// Fills an UpdateUserModel from one user line, with 0 as the first argument. Only pin is
    /// required; the other fields take the defaults shown.
    /// </summary>
    private static UpdateUserModel parseUser(this Push push)
    {
        var model = new UpdateUserModel(
            0,
            push.GetRequiredIntValue("pin"),
            push.GetValue("cardno", "0"),
            push.GetValue("password", ""),
            push.GetValue("starttime", "0"),
            push.GetValue("endtime", "0"),
            push.GetIntValue("privilege", 0),
            push.GetValue("name",""));

        return model;
    }

    /// <summary>
    /// Returns the acknowledgement to send back. When nothing was stored, or the table is neither
    /// "user" nor "options", it returns null.
    /// </summary>
    public static async Task<IPushMessage?> HandleQuery(this HttpContext ctx, string table, int count, 
        string orderId, string resultId, bool isEndPck, ICache cache, ILogger logger, 
        CancellationToken token)
    {
        IPushMessage? message = null;

        switch (table)
        {
            case "user":
            {
                // Finds the filter that was stored under orderId when the query was issued.
                var database = cache.Get<(Predicate<UpdateUserModel>, IPushQueryIndexedMessage)>(orderId);
                // When no predicate is stored, the packet is acknowledged without its body being
                // read.
                if (database.Item1 is null)
                    return new QueryDataModel(table, count);

                UpdateUserModel[] users = await HandleUserTable(ctx, database.Item1, table, count, logger, token);
                // Matching rows are stored only when the end packet has at least one match. Rows
                // from earlier packets are read and filtered but not kept.
                if (users.Length > 0 && isEndPck)
                {
                    cache.Set(resultId, users);
                    message = new QueryDataModel(table, count);
                }

                break;
            }
            case "options":
            {
                // Same flow as the user table, but keyed to Options and acknowledged with OkModel.
                var database = cache.Get<(Predicate<Options>, IPushQueryIndexedMessage)>(orderId);
                if (database.Item1 is null)
                    return new OkModel();
                
                Options[] options = await HandleOptionsTable(ctx, database.Item1, table, count, logger, token);
                if (options.Length > 0 && isEndPck)
                {
                    cache.Set(resultId, options);
                    message = new OkModel();
                }

                break;
            }
        }

        return message;
    }

    private static async Task<UpdateUserModel[]> HandleUserTable(this HttpContext ctx, Predicate<UpdateUserModel> predicate, 
        string table, int count, ILogger logger, CancellationToken token)
    {
        // Called only with "user" from HandleQuery. Any other table is logged and yields no rows.
        if (table != "user")
        {
            logger.LogError(Consts.LOG_ID, $"Can't handle {table} table at {nameof(HandleUserTable)} handler.");
            return [];
        }

        List<UpdateUserModel> users = [];

        using var reader = new StreamReader(ctx.Request.Body);
        string text = await reader.ReadToEndAsync(token);
        string[] lines = text.Split("\r\n", StringSplitOptions.RemoveEmptyEntries);

        // Each CRLF-separated line becomes one user through parseUser.
        foreach (var line in lines)
        {
            var push = Push.Parse(line, '\t', '=');
            var user = push.parseUser();
            users.Add(user);
        }

        // The predicate is applied only after every line has been parsed.
        return users.Where(u => predicate(u)).ToArray();
    }

    private static async Task<Options[]> HandleOptionsTable(this HttpContext ctx, Predicate<Options> predicate, 
        string table, int count, ILogger logger, CancellationToken token)
    {
        if (table != "options")
        {
            logger.LogError(Consts.LOG_ID, $"Can't handle {table} table at {nameof(HandleOptionsTable)} handler.");
            return [];
        }

        // Reuses ReadOptions, so the same empty-segment handling applies here before the filter
        // runs.
        var pushed = await ReadOptions(ctx, token);

        return pushed.Where(options => predicate(options)).ToArray();
    }
}
