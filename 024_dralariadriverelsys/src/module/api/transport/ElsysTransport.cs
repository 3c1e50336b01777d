/*
 * Sends serialized request envelopes by POST to one fixed XML endpoint and parses the response
 * envelope. Each request is signed with an HMAC-SHA1 digest keyed by the password, taken over the
 * session ID, nonce, timestamp, method, path and body. InitClient has to run before SendRequest so
 * that the base address, password and session ID are set. A semaphore lets only one request run at
 * a time, which keeps the CID counter and the echoed session value in order.
 */
using dralaria.driver.elsys.module.api.models;
using dralaria.lib.driver.interfaces;
using dralaria.lib.driver.utility;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace dralaria.driver.elsys.module.api.transport;

internal class ElsysTransport : IDisposable
{
    private const string URL = "/xmlapi/std";

    private readonly HttpClient _client;
    private int _cid;
    /// <summary>
    /// Holds the SID from the last response; the next request sends it back as SIDResp, and it is 0
    /// before any response arrives.
    /// </summary>
    private int _sidResp;
    private XmlSerializer _serializer = null!;
    private XmlSerializer _deserializer = null!;
    private string _sessionID = "";
    private string _password = "";

    private SemaphoreSlim _slim = new(1, 1);

    public ElsysTransport(HttpClient client)
    {
        // Requests pre-increment the counter, so the first request carries CID 1000.
        _cid = 999;
        _client = client;

        _serializer = new XmlSerializer(typeof(RequestEnvelope));
        _deserializer = new XmlSerializer(typeof(ResponseEnvelope));
    }

    private static string createNonce()
    {
        var b = new byte[20];
        RandomNumberGenerator.Fill(b);
        return Convert.ToBase64String(b);
    }

    private string createDigest(string aNonce, byte[] aContent, string aCreationTime)
    {
        // The digest takes its inputs in this order: session ID, the decoded nonce bytes, creation
        // time, method, path, and then the body bytes.
        var signed = _sessionID.AppendToByteArray(Convert.FromBase64String(aNonce));
        signed = signed.AppendToByteArray(Encoding.ASCII.GetBytes(aCreationTime));
        signed = signed.AppendToByteArray(Encoding.ASCII.GetBytes("POST"));
        signed = signed.AppendToByteArray(Encoding.ASCII.GetBytes(URL));
        signed = signed.AppendToByteArray(aContent);

        using var hmac = new HMACSHA1
        {
            Key = Encoding.ASCII.GetBytes(_password),
        };

        return Convert.ToBase64String(hmac.ComputeHash(signed));
    }

    public void InitClient(string endPoint, string password, string sessionId)
    {
        _password = password;
        _client.BaseAddress = new Uri("http://"+endPoint);
        _sessionID = sessionId;
    }

    internal async ValueTask<ResponseEnvelope?> SendRequest<T>(T body, CancellationToken token) where T : RequestBody
    {
        await _slim.WaitAsync(token);
        using var _ = Defer.Make(() => _slim.Release());

        var envelope = new RequestEnvelope { Body = body };
        envelope.Body.CID = ++_cid;
        envelope.Body.FormattedXML = true;
        envelope.Body.SIDResp = _sidResp;

        using var tw = new StringWriter();
        using var request = new HttpRequestMessage(HttpMethod.Post, URL);

        _serializer.Serialize(tw, envelope);
        var xml = tw.ToString();

        // UTC time to the millisecond; the same string goes into both the header and the digest.
        var now = DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
        var nonce = createNonce();
        var payload = Encoding.UTF8.GetBytes(xml);

        // The digest covers the UTF-8 bytes of the same XML that is sent as the content.
        request.Headers.Add("ECNC-Auth", $"SessionID=\"{_sessionID}\", Nonce=\"{nonce}\", Created=\"{now}\", Digest=\"{createDigest(nonce, payload, now)}\"");
        request.Content = new StringContent(xml);

        var response = await _client.SendAsync(request, token);

        // Any status other than 200 throws, and the exception carries the status code.
        if (response.StatusCode != System.Net.HttpStatusCode.OK)
        {
            throw new HttpRequestException(response.ReasonPhrase, null, response.StatusCode);
        }

        using var stream = await response.Content.ReadAsStreamAsync(token);

        if (_deserializer.Deserialize(stream) is not ResponseEnvelope ret)
            throw new Exception();

        // Kept so the next request can echo it as SIDResp.
        _sidResp = ret.Body.SID;

        return ret;
    }

    public void Dispose()
    {
        _slim.Dispose();
    }
}
