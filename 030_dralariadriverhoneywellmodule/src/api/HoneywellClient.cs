using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using dralaria.driver.honeywell.module.consts;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.honeywell.module.api;

/// <summary>
/// Client of the panel gateway's websocket. Each request opens its own socket, sends one JSON
/// command {"Command": name, ...arguments} as a text message and reads one JSON answer; an answer
/// object holding a non-zero "ErrCode" (a VistaCalErrorCode) is raised as an error. GetEvent keeps
/// its socket open and reads one HoneywellProtocol message per text message until the gateway
/// closes it.
/// </summary>
public class HoneywellClient(ILogger<HoneywellClient> logger, string url) : IHoneywellClient
{
    public async ValueTask<HoneywellConfiguration> GetConfiguration(CancellationToken token) =>
        await Request<HoneywellConfiguration>(new() { ["Command"] = "GetConfiguration" }, token);

    public async ValueTask<HoneywellStates> GetState(CancellationToken token) =>
        await Request<HoneywellStates>(new() { ["Command"] = "GetState" }, token);

    public async IAsyncEnumerable<HoneywellProtocol> GetEvent(HoneywelCount hc,
        [EnumeratorCancellation] CancellationToken token)
    {
        using var socket = await Send(new()
        {
            ["Command"] = "GetEvent", ["Count"] = JsonSerializer.SerializeToNode(hc)
        }, token);
        while (await Receive(socket, token) is { } message)
            yield return Parse<HoneywellProtocol>(message);
    }

    public async ValueTask<HoneywellArmDisarmPartitionResult> Arm(string mac, int partition, ArmType armType,
        string code, CancellationToken token) =>
        await Request<HoneywellArmDisarmPartitionResult>(new()
        {
            ["Command"] = "Arm", ["Mac"] = mac, ["Partition"] = partition, ["ArmType"] = (int)armType,
            ["Code"] = code
        }, token);

    public async ValueTask<HoneywellArmDisarmPartitionResult> Disarm(string mac, int partition, string code,
        CancellationToken token) =>
        await Request<HoneywellArmDisarmPartitionResult>(new()
        {
            ["Command"] = "Disarm", ["Mac"] = mac, ["Partition"] = partition, ["Code"] = code
        }, token);

    public async ValueTask<HoneywellArmDisarmPartitionResult> Bypass(string mac, string zones, string code,
        CancellationToken token) =>
        await Request<HoneywellArmDisarmPartitionResult>(new()
        {
            ["Command"] = "Bypass", ["Mac"] = mac, ["Zones"] = zones, ["Code"] = code
        }, token);

    public async ValueTask<HoneywellZone[]> GetZonesConfiguration(string mac, int partNum, CancellationToken token) =>
        await Request<HoneywellZone[]>(new()
        {
            ["Command"] = "GetZonesConfiguration", ["Mac"] = mac, ["Partition"] = partNum
        }, token);

    /// <summary>
    /// The gateway answers {"result": n}; a non-zero n means the port was selected (true), zero that it
    /// was refused (false).
    /// </summary>
    public async ValueTask<bool> SetPort(int port, CancellationToken token) =>
        (await Request<HoneywellArmDisarmPartitionResult>(new() { ["Command"] = "SetPort", ["Port"] = port }, token))
        .result != 0;

    /// <summary>
    /// Nothing to release: every request closes its own socket.
    /// </summary>
    public void Dispose()
    {
    }

    private async Task<T> Request<T>(JsonObject command, CancellationToken token)
    {
        using var socket = await Send(command, token);
        var answer = await Receive(socket, token)
                     ?? throw new CoreException($"Gateway closed without an answer to {command["Command"]}",
                         CoreError.DriverCommunicationError);
        await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "", token);
        return Parse<T>(answer);
    }

    private async Task<ClientWebSocket> Send(JsonObject command, CancellationToken token)
    {
        var socket = new ClientWebSocket();
        try
        {
            await socket.ConnectAsync(new Uri(url), token);
            logger.LogDebug(DriverConstants.LogID, "Client: {Url} <- {Command}", url, command.ToJsonString());
            await socket.SendAsync(Encoding.UTF8.GetBytes(command.ToJsonString()), WebSocketMessageType.Text, true,
                token);
            return socket;
        }
        catch
        {
            socket.Dispose();
            throw;
        }
    }

    /// <summary>
    /// Returns one whole text message, or null once the gateway closes the socket.
    /// </summary>
    private static async Task<string?> Receive(ClientWebSocket socket, CancellationToken token)
    {
        var buffer = new byte[8192];
        using var message = new MemoryStream();
        while (true)
        {
            var part = await socket.ReceiveAsync(buffer, token);
            if (part.MessageType == WebSocketMessageType.Close)
                return null;
            message.Write(buffer, 0, part.Count);
            if (part.EndOfMessage)
                return Encoding.UTF8.GetString(message.ToArray());
        }
    }

    internal static T Parse<T>(string answer)
    {
        var node = JsonNode.Parse(answer);
        if (node is JsonObject obj && obj["ErrCode"] is JsonValue err && err.GetValue<int>() != 0)
            throw new CoreException($"Gateway error {(VistaCalErrorCode)err.GetValue<int>()}", CoreError.DRIVER_ERROR);
        return node.Deserialize<T>() ?? throw new CoreException("Gateway sent an empty answer", CoreError.IncorrectData);
    }
}
