// Stand-in for Lextm.SharpSnmpLib.Messaging: SNMP messages (v1/v2c with a community, v3 without USM security),
// their BER framing, and request/response over UDP.
using System.Net;
using System.Net.Sockets;
using Lextm.SharpSnmpLib.Security;

namespace Lextm.SharpSnmpLib.Messaging;

public interface ISnmpPdu
{
    SnmpType TypeCode { get; }
    Integer32 RequestId { get; }
    Integer32 ErrorStatus { get; }
    Integer32 ErrorIndex { get; }
    IList<Variable> Variables { get; }
}

public sealed class Pdu(SnmpType type, int requestId, int errorStatus, int errorIndex, IList<Variable> variables) : ISnmpPdu
{
    public SnmpType TypeCode { get; } = type;
    public Integer32 RequestId { get; } = new(requestId);
    public Integer32 ErrorStatus { get; } = new(errorStatus);
    public Integer32 ErrorIndex { get; } = new(errorIndex);
    public IList<Variable> Variables { get; } = variables;

    public byte[] ToBytes() => Ber.Sequence((int)TypeCode, RequestId.ToBytes(), ErrorStatus.ToBytes(), ErrorIndex.ToBytes(),
        Ber.Sequence(0x30, Variables.Select(v => v.ToBytes()).ToArray()));

    public static Pdu Parse(int tag, byte[] content)
    {
        var items = Ber.Items(content);
        return new Pdu((SnmpType)tag, (int)Ber.ToSigned(items[0].Content), (int)Ber.ToSigned(items[1].Content),
            (int)Ber.ToSigned(items[2].Content), Ber.Items(items[3].Content).Select(x => Variable.Parse(x.Content)).ToList());
    }
}

public interface ISnmpMessage
{
    VersionCode Version { get; }
    OctetString Community { get; }
    ISnmpPdu Pdu();
    byte[] ToBytes();
}

/// <summary>A message as sent or received: v1/v2c with its community, v3 with its (unsecured) header.</summary>
public class SnmpMessage : ISnmpMessage
{
    private readonly ISnmpPdu _pdu;

    protected SnmpMessage(VersionCode version, OctetString community, ISnmpPdu pdu, int messageId = 0,
        int maxMessageSize = Messenger.MaxMessageSize, V3Security? security = null, OctetString? contextName = null)
    {
        Version = version; Community = community; _pdu = pdu; MessageId = messageId; MaxMessageSize = maxMessageSize;
        Security = security ?? new V3Security(OctetString.Empty, 0, 0); ContextName = contextName ?? OctetString.Empty;
    }

    public VersionCode Version { get; }
    public OctetString Community { get; }
    public int MessageId { get; }
    public int MaxMessageSize { get; }
    public V3Security Security { get; }
    public OctetString ContextName { get; }
    public ISnmpPdu Pdu() => _pdu;

    public byte[] ToBytes()
    {
        var pdu = ((Pdu)_pdu).ToBytes();
        if (Version != VersionCode.V3)
            return Ber.Sequence(0x30, new Integer32((int)Version).ToBytes(), Community.ToBytes(), pdu);
        var reportable = _pdu.TypeCode is SnmpType.GetRequestPdu or SnmpType.GetNextRequestPdu or SnmpType.GetBulkRequestPdu
            or SnmpType.SetRequestPdu or SnmpType.InformRequestPdu;
        var header = Ber.Sequence(0x30, new Integer32(MessageId).ToBytes(), new Integer32(MaxMessageSize).ToBytes(),
            new OctetString([(byte)(reportable ? 0x04 : 0x00)]).ToBytes(), new Integer32(3).ToBytes());
        var usm = Ber.Sequence(0x30, Security.EngineId.ToBytes(), new Integer32(Security.EngineBoots).ToBytes(),
            new Integer32(Security.EngineTime).ToBytes(), Community.ToBytes(), OctetString.Empty.ToBytes(), OctetString.Empty.ToBytes());
        var scoped = Ber.Sequence(0x30, Security.EngineId.ToBytes(), ContextName.ToBytes(), pdu);
        return Ber.Sequence(0x30, new Integer32(3).ToBytes(), header, new OctetString(usm).ToBytes(), scoped);
    }

    public override string ToString() =>
        $"{_pdu.TypeCode} {Version} request {_pdu.RequestId}, status {_pdu.ErrorStatus}: {string.Join("; ", _pdu.Variables)}";
}

public sealed record V3Security(OctetString EngineId, int EngineBoots, int EngineTime);

public sealed class GetRequestMessage : SnmpMessage
{
    public GetRequestMessage(int requestId, VersionCode version, OctetString community, IList<Variable> variables)
        : base(version, community, new Pdu(SnmpType.GetRequestPdu, requestId, 0, 0, variables)) { }

    /// <summary>
    /// The privacy argument is never used in this stub, here or in the set and get-bulk v3
    /// constructors. So v3 requests go out with empty authentication and privacy parameters,
    /// neither signed nor encrypted. The library authenticates and encrypts them through the given
    /// provider.
    /// </summary>
    public GetRequestMessage(VersionCode version, int messageId, int requestId, OctetString userName, OctetString contextName,
        IList<Variable> variables, IPrivacyProvider privacy, int maxMessageSize, ISnmpMessage report)
        : base(version, userName, new Pdu(SnmpType.GetRequestPdu, requestId, 0, 0, variables), messageId, maxMessageSize,
            ((SnmpMessage)report).Security, contextName) { }
}

public sealed class SetRequestMessage : SnmpMessage
{
    public SetRequestMessage(int requestId, VersionCode version, OctetString community, IList<Variable> variables)
        : base(version, community, new Pdu(SnmpType.SetRequestPdu, requestId, 0, 0, variables)) { }

    public SetRequestMessage(VersionCode version, int messageId, int requestId, OctetString userName, OctetString contextName,
        IList<Variable> variables, IPrivacyProvider privacy, int maxMessageSize, ISnmpMessage report)
        : base(version, userName, new Pdu(SnmpType.SetRequestPdu, requestId, 0, 0, variables), messageId, maxMessageSize,
            ((SnmpMessage)report).Security, contextName) { }
}

public sealed class GetNextRequestMessage(int requestId, VersionCode version, OctetString community, IList<Variable> variables)
    : SnmpMessage(version, community, new Pdu(SnmpType.GetNextRequestPdu, requestId, 0, 0, variables));

/// <summary>For get-bulk, the PDU's error status holds the non-repeaters and its error index the max-repetitions.</summary>
public sealed class GetBulkRequestMessage : SnmpMessage
{
    public GetBulkRequestMessage(int requestId, VersionCode version, OctetString community, int nonRepeaters, int maxRepetitions,
        IList<Variable> variables)
        : base(version, community, new Pdu(SnmpType.GetBulkRequestPdu, requestId, nonRepeaters, maxRepetitions, variables)) { }

    public GetBulkRequestMessage(VersionCode version, int messageId, int requestId, OctetString userName, OctetString contextName,
        int nonRepeaters, int maxRepetitions, IList<Variable> variables, IPrivacyProvider privacy, int maxMessageSize, ISnmpMessage report)
        : base(version, userName, new Pdu(SnmpType.GetBulkRequestPdu, requestId, nonRepeaters, maxRepetitions, variables),
            messageId, maxMessageSize, ((SnmpMessage)report).Security, contextName) { }
}

public sealed class ResponseMessage(VersionCode version, OctetString community, ISnmpPdu pdu, int messageId, V3Security? security)
    : SnmpMessage(version, community, pdu, messageId, Messenger.MaxMessageSize, security);

public sealed class ReportMessage(ISnmpPdu pdu, int messageId, V3Security security)
    : SnmpMessage(VersionCode.V3, OctetString.Empty, pdu, messageId, Messenger.MaxMessageSize, security);

public sealed class TrapMessage(VersionCode version, OctetString community, ISnmpPdu pdu, V3Security? security = null)
    : SnmpMessage(version, community, pdu, 0, Messenger.MaxMessageSize, security);

/// <summary>The v1 trap PDU: enterprise, agent address, generic and specific trap, time stamp and its variables.</summary>
public sealed record TrapV1Pdu(ObjectIdentifier Enterprise, IP AgentAddress, int Generic, int Specific, uint TimeStamp,
    IList<Variable> Variables) : ISnmpPdu
{
    public SnmpType TypeCode => SnmpType.TrapV1Pdu;
    public Integer32 RequestId => new(0);
    public Integer32 ErrorStatus => new(0);
    public Integer32 ErrorIndex => new(0);
}

public static class MessageFactory
{
    /// <summary>
    /// In this stub, any v1/v2c PDU that is neither a response nor a v1 trap comes back as a
    /// TrapMessage, including a get, set or inform request. The library gives the message class
    /// that matches the PDU type.
    /// </summary>
    public static ISnmpMessage Parse(byte[] buffer)
    {
        var offset = 0;
        var items = Ber.Items(Ber.Read(buffer, ref offset).Content);
        var version = (VersionCode)Ber.ToSigned(items[0].Content);
        if (version != VersionCode.V3)
        {
            var community = new OctetString(items[1].Content);
            var (tag, content) = items[2];
            if ((SnmpType)tag == SnmpType.TrapV1Pdu)
            {
                var t = Ber.Items(content);
                return new TrapMessage(version, community, new TrapV1Pdu(new ObjectIdentifier(t[0].Content), new IP(t[1].Content),
                    (int)Ber.ToSigned(t[2].Content), (int)Ber.ToSigned(t[3].Content), (uint)Ber.ToUnsigned(t[4].Content),
                    Ber.Items(t[5].Content).Select(x => Variable.Parse(x.Content)).ToList()));
            }
            var pdu = Pdu.Parse(tag, content);
            return pdu.TypeCode == SnmpType.ResponsePdu
                ? new ResponseMessage(version, community, pdu, 0, null)
                : new TrapMessage(version, community, pdu);
        }
        var header = Ber.Items(items[1].Content);
        var messageId = (int)Ber.ToSigned(header[0].Content);
        var usm = Ber.Items(Ber.Items(items[2].Content)[0].Content);
        var security = new V3Security(new OctetString(usm[0].Content), (int)Ber.ToSigned(usm[1].Content), (int)Ber.ToSigned(usm[2].Content));
        // An encrypted scoped PDU always throws in this stub. The library can decrypt it with the
        // privacy provider of a registered user.
        if (items[3].Tag != 0x30) throw new SnmpException("Encrypted v3 messages are not supported");
        var scoped = Ber.Items(items[3].Content);
        var v3Pdu = Pdu.Parse(scoped[2].Tag, scoped[2].Content);
        return v3Pdu.TypeCode switch
        {
            SnmpType.ReportPdu => new ReportMessage(v3Pdu, messageId, security),
            SnmpType.ResponsePdu => new ResponseMessage(version, new OctetString(usm[3].Content), v3Pdu, messageId, security),
            _ => new TrapMessage(version, new OctetString(usm[3].Content), v3Pdu, security)
        };
    }
}

public static class SnmpMessageExtension
{
    public static ISnmpPdu Pdu(this ISnmpMessage message) => message.Pdu();
    public static IList<Variable> Variables(this ISnmpMessage message) => message.Pdu().Variables;

    public static async Task<ISnmpMessage> GetResponseAsync(this ISnmpMessage request, IPEndPoint receiver, CancellationToken token)
    {
        using var udp = new UdpClient(receiver.AddressFamily);
        var bytes = request.ToBytes();
        await udp.SendAsync(bytes, bytes.Length, receiver).ConfigureAwait(false);
        var requestId = request.Pdu().RequestId.ToInt32();
        while (true)
        {
            var result = await udp.ReceiveAsync(token).ConfigureAwait(false);
            var response = MessageFactory.Parse(result.Buffer);
            if (response.Pdu().RequestId.ToInt32() == requestId || response is ReportMessage) return response;
        }
    }

    public static ISnmpMessage GetResponse(this ISnmpMessage request, int timeout, IPEndPoint receiver)
    {
        using var cts = new CancellationTokenSource(timeout);
        // On timeout this stub throws System.TimeoutException. The library throws its own
        // Lextm.SharpSnmpLib.Messaging.TimeoutException instead.
        try { return request.GetResponseAsync(receiver, cts.Token).GetAwaiter().GetResult(); }
        catch (OperationCanceledException) { throw new TimeoutException($"No answer from {receiver} in {timeout} ms"); }
    }
}

public sealed class Discovery(int messageId, int requestId, SnmpType type)
{
    private readonly ISnmpMessage _message = new DiscoveryMessage(messageId, requestId, type);

    public ISnmpMessage GetResponse(int timeout, IPEndPoint receiver) => _message.GetResponse(timeout, receiver);

    public Task<ISnmpMessage> GetResponseAsync(IPEndPoint receiver, CancellationToken token) => _message.GetResponseAsync(receiver, token);

    private sealed class DiscoveryMessage(int messageId, int requestId, SnmpType type)
        : SnmpMessage(VersionCode.V3, OctetString.Empty, new Pdu(type, requestId, 0, 0, []), messageId);
}

public static class Messenger
{
    private static int _requestId = Random.Shared.Next(1, 100000);
    private static int _messageId = Random.Shared.Next(1, 100000);
    public const int MaxMessageSize = 65507;
    public static int NextRequestId => Interlocked.Increment(ref _requestId);
    public static int NextMessageId => Interlocked.Increment(ref _messageId);

    public static readonly ObjectIdentifier UnsupportedSecurityLevel = new("1.3.6.1.6.3.15.1.1.1.0");
    public static readonly ObjectIdentifier NotInTimeWindow = new("1.3.6.1.6.3.15.1.1.2.0");
    public static readonly ObjectIdentifier UnknownSecurityName = new("1.3.6.1.6.3.15.1.1.3.0");
    public static readonly ObjectIdentifier UnknownEngineId = new("1.3.6.1.6.3.15.1.1.4.0");
    public static readonly ObjectIdentifier AuthenticationFailure = new("1.3.6.1.6.3.15.1.1.5.0");
    public static readonly ObjectIdentifier DecryptionError = new("1.3.6.1.6.3.15.1.1.6.0");

    public static Discovery GetNextDiscovery(SnmpType type) => new(NextMessageId, NextRequestId, type);

    public static IList<Variable> Get(VersionCode version, IPEndPoint endpoint, OctetString community, IList<Variable> variables, int timeout)
    {
        var response = new GetRequestMessage(NextRequestId, version, community, variables).GetResponse(timeout, endpoint);
        return Checked(response, endpoint).Variables();
    }

    public static async Task<IList<Variable>> GetAsync(VersionCode version, IPEndPoint endpoint, OctetString community,
        IList<Variable> variables, CancellationToken token = default) =>
        Checked(await new GetRequestMessage(NextRequestId, version, community, variables).GetResponseAsync(endpoint, token), endpoint).Variables();

    public static async Task<IList<Variable>> SetAsync(VersionCode version, IPEndPoint endpoint, OctetString community,
        IList<Variable> variables, CancellationToken token = default) =>
        Checked(await new SetRequestMessage(NextRequestId, version, community, variables).GetResponseAsync(endpoint, token), endpoint).Variables();

    private static ISnmpMessage Checked(ISnmpMessage response, IPEndPoint endpoint) =>
        response.Pdu().ErrorStatus.ToInt32() != 0 ? throw ErrorException.Create("error in response", endpoint.Address, response) : response;
}

public sealed class ErrorException : Exception
{
    private ErrorException(string message) : base(message) { }
    public ISnmpMessage Body { get; private init; } = null!;
    public IPAddress Agent { get; private init; } = IPAddress.None;

    public static ErrorException Create(string message, IPAddress agent, ISnmpMessage body) =>
        new($"{message}: {(ErrorCode)body.Pdu().ErrorStatus.ToInt32()} at index {body.Pdu().ErrorIndex} from {agent}") { Body = body, Agent = agent };
}

public sealed class AgentFoundEventArgs(IPEndPoint agent, Variable? variable) : EventArgs
{
    public IPEndPoint Agent { get; } = agent;
    public Variable? Variable { get; } = variable;
}

public sealed class ExceptionRaisedEventArgs(Exception exception) : EventArgs
{
    public Exception Exception { get; } = exception;
}

/// <summary>Asks an address for sysDescr.0 (v1/v2c) or an engine report (v3) and reports each agent that answers.</summary>
public sealed class Discoverer
{
    public event EventHandler<AgentFoundEventArgs>? AgentFound;
    public event EventHandler<ExceptionRaisedEventArgs>? ExceptionRaised;

    /// <summary>
    /// This stub waits for a single reply from the given endpoint and raises AgentFound at most
    /// once; a timeout ends the search silently. The library keeps listening for the whole interval
    /// and raises AgentFound for every agent that answers the broadcast.
    /// </summary>
    public async Task DiscoverAsync(VersionCode version, IPEndPoint endpoint, OctetString? community, int timeout)
    {
        using var cts = new CancellationTokenSource(timeout);
        try
        {
            ISnmpMessage request = version == VersionCode.V3
                ? await Messenger.GetNextDiscovery(SnmpType.GetRequestPdu).GetResponseAsync(endpoint, cts.Token)
                : await new GetRequestMessage(Messenger.NextRequestId, version, community ?? new OctetString("public"),
                    [new Variable(new ObjectIdentifier("1.3.6.1.2.1.1.1.0"))]).GetResponseAsync(endpoint, cts.Token);
            AgentFound?.Invoke(this, new AgentFoundEventArgs(endpoint, version == VersionCode.V3 ? null : request.Variables().FirstOrDefault()));
        }
        catch (OperationCanceledException) { }
        catch (Exception ex) { ExceptionRaised?.Invoke(this, new ExceptionRaisedEventArgs(ex)); }
    }
}
