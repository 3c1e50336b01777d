/*
 * Speaks STOMP to the broker over a string transport. ConnectAsync sends CONNECT and waits for the
 * first real frame, SubscribeAsync asks for the topic, and GetEvents turns each MESSAGE body into
 * an AlarmMessage. Every inbound text goes through Frame.Parse, and receive drops heart-beats so
 * callers only see frames. Utf8Converter is the byte-to-text mapping for such a transport and
 * traces both directions. STOMP requires the CONNECT exchange before SUBSCRIBE.
 */
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using dralaria.driver.activemq.module.api.interfaces;
using dralaria.driver.activemq.module.consts;
using dralaria.driver.activemq.module.models;
using dralaria.lib.driver.transport;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.activemq.module.api;

/// <summary>
/// STOMP 1.2 over the broker's WebSocket transport: one frame a text message, "COMMAND\nname:value\n...\n\nbody\0";
/// a message of line ends alone is a heart-beat.
/// </summary>
internal sealed class ActiveMqApi : IActiveMqApi
{
    private readonly ILogger<IActiveMqApi> _logger;
    private readonly ITransport<string> _transport;
    private readonly string _username;
    private readonly string _password;
    private readonly string _topic;

    private ActiveMqApi(ILogger<IActiveMqApi> logger, ITransport<string> transport, string username, string password, string topic)
    {
        _logger = logger;
        _transport = transport;
        _username = username;
        _password = password;
        _topic = topic;
    }

    public static IActiveMqApi Construct(ILogger<IActiveMqApi> logger, ITransport<string> transport, string username, string password, string topic)
        => new ActiveMqApi(logger, transport, username, password, topic);

    public static IDataConverter<string> GetDataConverter(ILogger logger) => new Utf8Converter(logger);

    /// <summary>
    /// The broker is asked for a heart-beat every 10 s, so that the transport, which drops a socket
    /// silent for 30 s, keeps an idle subscription.
    /// </summary>
    public async ValueTask<ApiResult> ConnectAsync(CancellationToken token)
    {
        await _transport.Send(Frame.Format("CONNECT", [("accept-version", "1.2"), ("host", "/"), ("login", _username),
                                                       ("passcode", _password), ("heart-beat", "0,10000")]), token);
        var answer = await receive(token);

        // Any reply other than CONNECTED, ERROR included, is a failure carrying Frame.Error, which
        // is the message header or else the trimmed body.
        return answer.Command == "CONNECTED"
                   ? new ApiResult(true, string.Empty)
                   : new ApiResult(false, answer.Error);
    }

    public async ValueTask SubscribeAsync(CancellationToken token)
        => await _transport.Send(Frame.Format("SUBSCRIBE", [("id", "0"), ("destination", $"/topic/{_topic}"), ("ack", "auto")]), token);

    public async IAsyncEnumerable<AlarmMessage> GetEvents([EnumeratorCancellation] CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            var frame = await receive(token);

            // An ERROR frame ends the stream with an exception, while RECEIPT or any other
            // non-MESSAGE frame is skipped.
            if (frame.Command == "ERROR")
                throw new Exception(frame.Error);
            if (frame.Command != "MESSAGE")
                continue;

            // A body that is not valid JSON yields default instead of ending the stream.
            yield return Frame.ParseAlarm(frame.Body);
        }
    }

    public void Dispose() => _transport.Dispose();

    private async ValueTask<Frame> receive(CancellationToken token)
    {
        // The loop has no exit of its own; it returns on the first non-heart-beat frame and
        // otherwise depends on the transport's Receive returning or throwing.
        while (true)
        {
            var frame = Frame.Parse(await _transport.Receive(token));
            if (frame is not null)
                return frame;
        }
    }

    private sealed class Utf8Converter(ILogger logger) : IDataConverter<string>
    {
        public string Map(byte[] data)
        {
            // Inbound bytes are decoded as UTF-8 and traced with "<<"; outbound text is traced
            // with ">>" before it is encoded.
            var text = Encoding.UTF8.GetString(data);
            logger.LogTrace(Constants.LogID, "<< {0}", text);
            return text;
        }

        public byte[] Map(string data)
        {
            logger.LogTrace(Constants.LogID, ">> {0}", data);
            return Encoding.UTF8.GetBytes(data);
        }
    }
}

/// <summary>
/// A STOMP frame: its command, headers and body.
/// </summary>
internal sealed record Frame(string Command, IReadOnlyDictionary<string, string> Headers, string Body)
{
    /// <summary>
    /// The reason an ERROR frame gives: its "message" header, else its body.
    /// </summary>
    public string Error => Headers.GetValueOrDefault("message") ?? Body.Trim();

    /// <summary>
    /// Builds a frame with no body: the command line, each header as name:value, a blank line and
    /// the closing NUL. Values are written as given, with no escaping.
    /// </summary>
    public static string Format(string command, (string Name, string Value)[] headers)
        => $"{command}\n{string.Concat(headers.Select(h => $"{h.Name}:{h.Value}\n"))}\n\0";

    /// <summary>
    /// Null for a heart-beat. A repeated header keeps its first value, as STOMP 1.2 says.
    /// </summary>
    public static Frame? Parse(string text)
    {
        // A frame preceded by heart-beat newlines still starts at its command, and a message made
        // only of line ends becomes empty.
        text = text.TrimStart('\r', '\n');
        if (text.Length == 0)
            return null;

        // Only the text before the first NUL counts; anything after it in the same message is
        // ignored.
        int end = text.IndexOf('\0');
        if (end >= 0)
            text = text[..end];

        // The first blank line, with LF or CRLF endings, splits the headers from the body. Without
        // one, all the text is header lines and the body is empty.
        var blank = Regex.Match(text, "\r?\n\r?\n");
        var head = (blank.Success ? text[..blank.Index] : text).Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
        var headers = new Dictionary<string, string>();
        foreach (var line in head.Skip(1))
        {
            int colon = line.IndexOf(':');
            // A line needs at least one character before its colon, and the value keeps any later
            // colons, so "a:b:c" gives header a with value "b:c".
            if (colon > 0)
                headers.TryAdd(line[..colon], line[(colon + 1)..]);
        }

        // For example, "MESSAGE\ndestination:/topic/t\n\n{...}\0" gives command MESSAGE, one
        // header and the body {...}.
        return new Frame(head[0], headers, blank.Success ? text[(blank.Index + blank.Length)..] : string.Empty);
    }

    public static AlarmMessage ParseAlarm(string body)
    {
        try
        {
            return JsonSerializer.Deserialize<AlarmMessage>(body);
        }
        catch (JsonException)
        {
            return default;
        }
    }
}
