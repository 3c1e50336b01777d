using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.salto.module.api.salto_models;

/// <summary>
/// The server's host interface protocol as the driver speaks it: a command is the document
/// &lt;RequestCall&gt;&lt;RequestName&gt;Object.Action&lt;/RequestName&gt;&lt;Params&gt;...&lt;/Params&gt;&lt;/RequestCall&gt;,
/// its answer &lt;RequestResponse&gt; with the same name and either &lt;Params&gt; or an &lt;Exception&gt;.
/// </summary>
internal static class SHIP
{
    internal const string TAG_PARAMS = "Params";

    internal static XmlNode CreateNewParamNode(string innerXml = "")
    {
        var node = new XmlDocument().CreateElement(TAG_PARAMS);
        node.InnerXml = innerXml;
        return node;
    }

    /// <summary>Each entry becomes an element: a value element nests, null leaves it empty.</summary>
    internal static XmlNode CreateNewParamNode(Dictionary<string, object> parameters) =>
        CreateNewParamNode(string.Concat(parameters.Select(p => new XElement(p.Key, p.Value).ToString(SaveOptions.DisableFormatting))));

    internal static CommandArgs CreateCommand(string objectName, string action, Dictionary<string, object> parameters) =>
        new($"{objectName}.{action}", CreateNewParamNode(parameters));

    /// <summary>A list read ends when the answer carries EOF 1.</summary>
    internal static bool IsEOFReached(XmlNode param) => param.SelectSingleNode("EOF")?.InnerText.Trim() == "1";

    internal static string ToXml(string root, CommandArgs cmd) =>
        $"<{root}><RequestName>{System.Security.SecurityElement.Escape(cmd.CmdName)}</RequestName>{cmd.CmdParam.OuterXml}</{root}>";

    internal static CommandArgs Parse(string xml)
    {
        var document = new XmlDocument();
        document.LoadXml(xml);
        var root = document.DocumentElement!;
        return new CommandArgs(root["RequestName"]?.InnerText ?? string.Empty,
            (XmlNode?)root[SaltoException.NODE_NAME] ?? root[TAG_PARAMS] ?? CreateNewParamNode());
    }
}

internal static class Utils
{
    /// <summary>The path of a list's entries below the answer's parameters.</summary>
    internal static string GetInnerNodeName(string listName, string elementName) => $"{listName}/{elementName}";
}

internal static class BoolParser
{
    /// <summary>"1" or "true" (any case) is true; anything else, or no text, false.</summary>
    internal static bool Parse(string? text) => text?.Trim() is "1" || bool.TryParse(text?.Trim(), out var value) && value;
}

/// <summary>
/// One TCP connection to the server: each message travels between STX (0x02) and ETX (0x03) in the
/// root's encoding; a command waits for its answer at most the receive timeout (seconds).
/// </summary>
internal sealed class Transport(ILogger logger, IStringLocalizer localizer, Encoding encoding, int receiveTimeout) : IDisposable
{
    private readonly TcpClient _client = new();
    private readonly SemaphoreSlim _lock = new(1, 1);
    private readonly List<byte> _received = [];

    public async Task Connect(IPEndPoint remoteEP, CancellationToken token)
    {
        await _client.ConnectAsync(remoteEP, token);
        logger.LogInformation("Connected to {endPoint}", remoteEP);
    }

    public void Disconnect() => _client.Close();

    public async Task<CommandArgs> SendCommand(CommandArgs cmd, CancellationToken token)
    {
        await _lock.WaitAsync(token);
        try
        {
            var stream = _client.Connected ? _client.GetStream() : throw new IOException(localizer["error_no_connection"]);
            byte[] message = [0x02, .. encoding.GetBytes(SHIP.ToXml("RequestCall", cmd)), 0x03];
            await stream.WriteAsync(message, token);
            using var timeout = CancellationTokenSource.CreateLinkedTokenSource(token);
            timeout.CancelAfter(TimeSpan.FromSeconds(cmd.ReceiveTimeout > 0 ? cmd.ReceiveTimeout : receiveTimeout));
            var buffer = new byte[8192];
            int end;
            while ((end = _received.IndexOf(0x03)) < 0)
            {
                int count;
                try
                {
                    count = await stream.ReadAsync(buffer, timeout.Token);
                }
                catch (OperationCanceledException) when (!token.IsCancellationRequested)
                {
                    throw new TimeoutException(localizer["error_timeout"]);
                }
                if (count == 0) throw new IOException(localizer["error_no_connection"]);
                _received.AddRange(buffer[..count]);
            }
            var start = _received.LastIndexOf(0x02, end) + 1;
            var answer = encoding.GetString(_received.GetRange(start, end - start).ToArray());
            _received.RemoveRange(0, end + 1);
            logger.LogTrace("{command} -> {answer}", cmd.CmdName, answer);
            return SHIP.Parse(answer);
        }
        finally
        {
            _lock.Release();
        }
    }

    public void Dispose()
    {
        _client.Dispose();
        _lock.Dispose();
    }
}
