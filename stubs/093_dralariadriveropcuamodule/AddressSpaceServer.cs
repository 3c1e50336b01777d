// Stand-in for an OPC UA server (see 093_dralariadriveropcuamodule.csproj): it keeps its address space in
// memory, answers browses and reads, takes writes to writable variables, and sends each client's monitored
// items their value changes and their object's events, over the line protocol of stubs/093_OpcUa/Wire.cs.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using Opc.Ua;

namespace OpcUaServer;

public class AddressSpaceServer
{
    private const uint BadAttributeIdInvalid = 0x80350000;
    private const uint BadSessionNotActivated = 0x80270000;
    private readonly TcpListener _listener;
    private readonly string? _user;
    private readonly string? _password;
    private readonly Dictionary<ExpandedNodeId, Node> _nodes = [];
    private readonly Dictionary<ExpandedNodeId, List<Node>> _children = [];
    private readonly Dictionary<ExpandedNodeId, (StatusCode status, DateTime time)> _status = [];
    private readonly ConcurrentDictionary<Client, byte> _clients = new();
    private readonly object _lock = new();
    private uint _nextHandle;

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    /// <summary>
    /// Objects (i=85) holds the object Plant, which notifies events, with its variables Temperature (Double),
    /// Pump (Boolean), Mode (String), the read-only Counter (Int32) and the method Reset, and the object Line
    /// with its variable Speed (Float); their ids are "ns=2;s=Plant.Temperature" and the like.
    /// </summary>
    public AddressSpaceServer(int port, string? user = null, string? password = null)
    {
        _listener = new TcpListener(IPAddress.Loopback, port);
        _user = user;
        _password = password;
        var objects = add(null, new ObjectNode { NodeId = new ExpandedNodeId(85), NodeClass = NodeClass.Object, BrowseName = new("Objects"), DisplayName = new("Objects") });
        var plant = add(objects, objectNode("Plant", EventNotifiers.SubscribeToEvents));
        add(plant, variable("Plant.Temperature", 21.5, 11, true));
        add(plant, variable("Plant.Pump", false, 1, true));
        add(plant, variable("Plant.Mode", "auto", 12, true));
        add(plant, variable("Plant.Counter", 0, 6, false));
        // No request calls a method, so unlike an OPC UA server this one lets Reset be browsed but
        // never called.
        add(plant, new MethodNode { NodeId = id("Plant.Reset"), NodeClass = NodeClass.Method, BrowseName = new("Reset"), DisplayName = new("Reset"), Executable = true, UserExecutable = true });
        var line = add(objects, objectNode("Line", 0));
        add(line, variable("Line.Speed", 1.5f, 10, true));
    }

    private static ExpandedNodeId id(string name) => new("ns=2;s=" + name);

    private static ObjectNode objectNode(string name, byte eventNotifier)
        => new() { NodeId = id(name), NodeClass = NodeClass.Object, BrowseName = new(name), DisplayName = new(name), Description = new($"{name} object"), EventNotifier = eventNotifier };

    private static VariableNode variable(string name, object value, uint dataType, bool writable)
    {
        var access = (byte)(AccessLevels.CurrentRead | (writable ? AccessLevels.CurrentWrite : 0));
        var shortName = name.Split('.').Last();
        return new VariableNode
        {
            NodeId = id(name), NodeClass = NodeClass.Variable, BrowseName = new(shortName), DisplayName = new(shortName), Value = new Variant(value),
            DataType = new ExpandedNodeId(dataType), AccessLevel = access, UserAccessLevel = access, MinimumSamplingInterval = 100,
        };
    }

    private Node add(Node? parent, Node node)
    {
        _nodes[node.NodeId] = node;
        _children[node.NodeId] = [];
        if (parent is not null) _children[parent.NodeId].Add(node);
        if (node is VariableNode) _status[node.NodeId] = (StatusCodes.Good, DateTime.UtcNow);
        return node;
    }

    /// <summary>
    /// A node's id in full or as its short name after "ns=2;s=".
    /// </summary>
    public static ExpandedNodeId Resolve(string name) => name.Contains('=') ? new ExpandedNodeId(name) : id(name);

    public async Task Run(CancellationToken token)
    {
        _listener.Start();
        using var stop = token.Register(_listener.Stop);
        while (!token.IsCancellationRequested)
        {
            TcpClient tcp;
            try
            {
                tcp = await _listener.AcceptTcpClientAsync(token);
            }
            catch (Exception) when (token.IsCancellationRequested)
            {
                return;
            }
            _ = serve(tcp, token);
        }
    }

    private async Task serve(TcpClient tcp, CancellationToken token)
    {
        var client = new Client(tcp);
        _clients[client] = 0;
        try
        {
            var reader = new StreamReader(tcp.GetStream());
            while (await reader.ReadLineAsync(token) is { } line)
            {
                var request = JsonNode.Parse(line)!.AsObject();
                JsonObject answer;
                try
                {
                    answer = handle(client, request);
                    answer["status"] ??= StatusCodes.Good;
                }
                catch (ServiceResultException ex)
                {
                    answer = new JsonObject { ["status"] = ex.StatusCode, ["text"] = ex.Message };
                }
                answer["id"] = request["id"]!.DeepClone();
                await client.Send(answer);
            }
        }
        catch (Exception)
        {
            // A client that closes or breaks its connection is dropped alike.
        }
        _clients.TryRemove(client, out _);
        tcp.Dispose();
    }

    private JsonObject handle(Client client, JsonObject request)
    {
        var op = (string?)request["op"];
        if (op == "hello") return hello(client, request);
        if (!client.Activated) throw new ServiceResultException(BadSessionNotActivated, "Session is not activated");
        lock (_lock)
        {
            switch (op)
            {
                case "ping":
                    return [];
                // A browse lists only the children added under a node, not the type definition and
                // other references an OPC UA server also returns.
                case "browse":
                    var node = find((string?)request["node"]);
                    return (bool?)request["self"] == true
                        ? new JsonObject { ["node"] = Wire.Encode(node) }
                        : new JsonObject { ["references"] = new JsonArray([.. _children[node.NodeId].Select(x => (JsonNode)Wire.Encode(x))]) };
                case "read":
                    return new JsonObject { ["dv"] = Wire.Encode(value(variableOf(find((string?)request["node"])))) };
                case "write":
                    write(variableOf(find((string?)request["node"])), Wire.DecodeVariant(request["value"]));
                    return [];
                case "subscribe":
                    var target = find((string?)request["node"]);
                    var events = (bool?)request["events"] == true;
                    if (events && target is not ObjectNode { EventNotifier: > 0 }) throw new ServiceResultException(BadAttributeIdInvalid, $"{target.NodeId} notifies no events");
                    if (!events) variableOf(target);
                    // The request's publishing and sampling intervals, queue size and discard flag
                    // are ignored: each change goes out at once, whereas an OPC UA server samples
                    // and queues.
                    var handle = ++_nextHandle;
                    client.Items[handle] = (target.NodeId, events);
                    var answer = new JsonObject { ["handle"] = handle };
                    if (!events) answer["first"] = new JsonObject { ["dv"] = Wire.Encode(value((VariableNode)target)) };
                    return answer;
                case "unsubscribe":
                    // An unknown handle still answers Good, where an OPC UA server reports
                    // BadMonitoredItemIdInvalid.
                    client.Items.TryRemove((uint)request["handle"]!, out _);
                    return [];
                default:
                    throw new ServiceResultException(StatusCodes.BadUnexpectedError, $"Unknown request \"{op}\"");
            }
        }
    }

    private JsonObject hello(Client client, JsonObject request)
    {
        if ((string?)request["securityMode"] != nameof(MessageSecurityMode.None))
            throw new ServiceResultException(StatusCodes.BadSecurityModeRejected, $"Security mode {request["securityMode"]} is not offered");
        if ((string?)request["securityPolicy"] != "http://opcfoundation.org/UA/SecurityPolicy#None")
            throw new ServiceResultException(StatusCodes.BadSecurityPolicyRejected, $"Security policy {request["securityPolicy"]} is not offered");
        if (_user is not null && ((string?)request["user"] != _user || (string?)request["password"] != _password))
            throw new ServiceResultException(StatusCodes.BadIdentityTokenRejected, "User name or password is wrong");
        client.Activated = true;
        Console.WriteLine($"session of {request["application"]} for \"{request["user"]}\"");
        return [];
    }

    private Node find(string? nodeId)
    {
        var id = new ExpandedNodeId(nodeId ?? string.Empty);
        return _nodes.TryGetValue(id, out var node) ? node : throw new ServiceResultException(StatusCodes.BadNodeIdUnknown, $"Node {id} is unknown");
    }

    private static VariableNode variableOf(Node node)
        => node as VariableNode ?? throw new ServiceResultException(BadAttributeIdInvalid, $"{node.NodeId} has no value");

    private DataValue value(VariableNode node) => new(node.Value, _status[node.NodeId].status, _status[node.NodeId].time);

    private void write(VariableNode node, Variant newValue)
    {
        if ((node.UserAccessLevel & AccessLevels.CurrentWrite) == 0)
            throw new ServiceResultException(StatusCodes.BadNotWritable, $"{node.NodeId} is not writable");
        if (newValue.Value?.GetType() != node.Value.Value?.GetType())
            throw new ServiceResultException(StatusCodes.BadTypeMismatch, $"{node.NodeId} takes {node.Value.TypeInfo?.BuiltInType}");
        change(node, newValue, StatusCodes.Good);
    }

    private void change(VariableNode node, Variant newValue, StatusCode status)
    {
        node.Value = newValue;
        _status[node.NodeId] = (status, DateTime.UtcNow);
        Console.WriteLine($"{node.NodeId} = {newValue} ({status})");
        var dv = Wire.Encode(value(node));
        notify(node.NodeId, false, handle => new JsonObject { ["handle"] = handle, ["dv"] = dv.DeepClone() });
    }

    private void notify(ExpandedNodeId nodeId, bool events, Func<uint, JsonObject> message)
    {
        foreach (var client in _clients.Keys)
            foreach (var (handle, item) in client.Items)
                if (item.node.Equals(nodeId) && item.events == events)
                    _ = client.Send(message(handle));
    }

    /// <summary>
    /// Sets a variable from its text, read as the type of its value.
    /// </summary>
    public void Set(string name, string text)
    {
        lock (_lock)
        {
            var node = variableOf(find(Resolve(name).ToString()));
            change(node, Wire.DecodeVariant(new JsonObject { ["t"] = node.Value.TypeInfo?.BuiltInType.ToString(), ["v"] = text }), _status[node.NodeId].status);
        }
    }

    /// <summary>
    /// Sets a variable's status (good, uncertain or bad), which reads and notifications then carry.
    /// </summary>
    public void SetStatus(string name, string status)
    {
        lock (_lock)
        {
            var node = variableOf(find(Resolve(name).ToString()));
            change(node, node.Value, status switch { "good" => StatusCodes.Good, "uncertain" => StatusCodes.UncertainLastUsableValue, _ => StatusCodes.BadCommunicationError });
        }
    }

    /// <summary>
    /// Raises an event with the message on an object that notifies events.
    /// </summary>
    public void Raise(string name, string message)
    {
        lock (_lock)
        {
            var node = find(Resolve(name).ToString());
            if (node is not ObjectNode { EventNotifier: > 0 }) throw new ServiceResultException(BadAttributeIdInvalid, $"{node.NodeId} notifies no events");
            Console.WriteLine($"{node.NodeId} event: {message}");
            var time = DateTime.UtcNow.ToString("O");
            // An event carries only its message and time, where an OPC UA server sends the fields
            // its event filter selects.
            notify(node.NodeId, true, handle => new JsonObject { ["handle"] = handle, ["message"] = message, ["ts"] = time });
        }
    }

    public IEnumerable<string> List()
    {
        lock (_lock)
            return _nodes.Values.Select(x => x is VariableNode v ? $"{x.NodeId} {v.Value.TypeInfo?.BuiltInType} = {v.Value} ({_status[x.NodeId].status})" : $"{x.NodeId} {x.NodeClass}").ToList();
    }

    private class Client(TcpClient tcp)
    {
        private readonly StreamWriter _writer = new(tcp.GetStream()) { AutoFlush = true };
        private readonly SemaphoreSlim _lock = new(1);

        public bool Activated { get; set; }

        public ConcurrentDictionary<uint, (ExpandedNodeId node, bool events)> Items { get; } = new();

        public async Task Send(JsonObject message)
        {
            await _lock.WaitAsync();
            try
            {
                await _writer.WriteLineAsync(message.ToJsonString());
            }
            catch (Exception)
            {
                // The reading side notices the closed connection.
            }
            finally
            {
                _lock.Release();
            }
        }
    }
}
