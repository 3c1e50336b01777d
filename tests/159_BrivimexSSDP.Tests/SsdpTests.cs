/*
 * Runs SSDP discovery end to end over the loopback interface, and tests the message parsers on
 * their own. Loopback.Announce pairs a server that announces a controller with a client that
 * searches for it. Each discovery test disposes the server when it ends, so the next test starts
 * with no server running. The parsing tests build raw request and response text, read it through
 * the typed header properties, round-trip it through ToByteArray, and probe malformed and repeated
 * headers. The last test checks how device type and UDN strings are split into parts.
 */
using System.Net;
using System.Text;

namespace Brivimex.SSDP.Tests;

public class SsdpTests
{
    [Fact]
    public async Task SearchFindsTheAnnouncedDeviceAndReadsItsDescription()
    {
        var (server, client) = Loopback.Announce(Loopback.Controller());
        // The discard using keeps the server alive for the whole test and disposes it at the end.
        using var _ = server;

        // The one-second window limits how long responses are collected before the result returns.
        var found = await client.SearchDevicesAsync(SsdpSearchTarget.RootDevice, TimeSpan.FromSeconds(1));

        // Single() fails on zero or several results, so a duplicate answer to the search would
        // fail this test as well.
        var device = found.Single().Device.Device;
        Assert.Equal(IPAddress.Loopback, found.Single().Address);
        Assert.Equal(("NC8K 1", "Brivimex", "6f1d2c3b-0001", "NetworkController", "brivimex-com"), (device.Name, device.Manufacturer, device.ID, device.Type, device.Domain));
        Assert.Equal("urn:brivimex-com:service:Bus:1", device.Services.Single().ServiceType);
        using var http = new HttpClient();
        // GetByteArrayAsync returns the whole body, so the icon must be exactly these four bytes,
        // served from the server's HTTP port.
        Assert.Equal(new byte[] { 0x89, 0x50, 0x4e, 0x47 }, await http.GetByteArrayAsync($"http://127.0.0.1:{server.Parameters.HttpPort}/icon.png"));
    }

    [Fact]
    public async Task OnlyMatchingSearchTargetsAreAnswered()
    {
        var (server, client) = Loopback.Announce(Loopback.Controller());
        using var _ = server;

        // The controller offers this service type, so it answers; it has no device of the other
        // type, so the second search gets no reply.
        var byService = await client.SearchAsync("urn:brivimex-com:service:Bus:1", TimeSpan.FromSeconds(1));
        var byOtherType = await client.SearchAsync(SsdpSearchTarget.DeviceURN("MediaServer"), TimeSpan.FromSeconds(1));

        var response = byService.Single().Response;
        // USN joins the device uuid and the search target with "::", and LOCATION is the HTTP port
        // followed by the device ID.
        Assert.Equal((HttpStatusCode.OK, "uuid:6f1d2c3b-0001::urn:brivimex-com:service:Bus:1", $"http://127.0.0.1:{server.Parameters.HttpPort}/6f1d2c3b-0001"), (response.StatusCode, response.USN, response.LOCATION));
        Assert.EndsWith("UPnP/1.1 brivimex/1.4", response.SERVER);
        // A target that matches nothing yields an empty result when the window ends, not an
        // exception.
        Assert.Empty(byOtherType);
    }

    [Fact]
    public void SearchRequestIsParsedFromItsText()
    {
        // Header names are in mixed case, and one line has no colon; TryParse must still succeed
        // despite that line.
        var text = "M-SEARCH * HTTP/1.1\r\nHost: 239.255.255.250:1900\r\nman: \"ssdp:discover\"\r\nMX: 3\r\nST: ssdp:all\r\nbroken line\r\n\r\n";

        Assert.True(SsdpRequestMessage.TryParse(Encoding.UTF8.GetBytes(text), out var request));
        Assert.Equal((SsdpConstants.MethodMSearch, "*", new Version(1, 1)), (request.Method, request.Resource, request.ProtocolVersion));
        // The MX value of 3 is read as a number of seconds into a TimeSpan.
        Assert.Equal(("239.255.255.250:1900", SsdpConstants.RequestManDiscover, TimeSpan.FromSeconds(3), SsdpSearchTarget.All), (request.HOST, request.MAN, request.MX, request.ST));
        // Serialising and parsing again must give equal header collections.
        Assert.True(SsdpRequestMessage.TryParse(request.ToByteArray(), out var again));
        Assert.Equal(request.Headers, again.Headers);
        // A first line that is not in request form makes TryParse return false.
        Assert.False(SsdpRequestMessage.TryParse("NOT A REQUEST\r\n\r\n"u8.ToArray(), out _));
        // The same header repeated in another case keeps the later value, so ST reads as root
        // device.
        Assert.True(SsdpRequestMessage.TryParse("M-SEARCH * HTTP/1.1\r\nST: ssdp:all\r\nst: upnp:rootdevice\r\n\r\n"u8.ToArray(), out var repeated));
        Assert.Equal(SsdpSearchTarget.RootDevice, repeated.ST);
    }

    [Fact]
    public void ResponseIsParsedWithItsHeadersAndContent()
    {
        var response = new SsdpResponseMessage { StatusCode = HttpStatusCode.OK, Content = "<root/>" };
        response.CACHE_CONTROL = TimeSpan.FromSeconds(1800);
        response.DATE = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);

        Assert.True(SsdpResponseMessage.TryParse(response.ToByteArray(), out var read));
        Assert.Equal((HttpStatusCode.OK, "OK", TimeSpan.FromSeconds(1800), "<root/>"), (read.StatusCode, read.StatusDescription, read.CACHE_CONTROL, read.Content.Trim()));
        // The parsed DATE is converted with ToUniversalTime before the comparison, so only the
        // instant has to match, not the DateTimeKind.
        Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), read.DATE!.Value.ToUniversalTime());
        // A status code that is not numeric makes parsing fail.
        Assert.False(SsdpResponseMessage.TryParse("HTTP/1.1 abc\r\n\r\n"u8.ToArray(), out _));
        // Repeated LOCATION headers differing only in case leave the last value.
        Assert.True(SsdpResponseMessage.TryParse("HTTP/1.1 200 OK\r\nLOCATION: http://a/1\r\nLocation: http://a/2\r\n\r\n"u8.ToArray(), out var repeated));
        Assert.Equal("http://a/2", repeated.LOCATION);
    }

    [Fact]
    public void DeviceTypeAndUdnSplitIntoTheirParts()
    {
        var device = new SsdpDevice { DeviceType = "urn:schemas-upnp-org:device:MediaServer:2", UDN = "uuid:1234" };
        var other = new SsdpDevice { DeviceType = "not an urn", UDN = "1234" };

        // A URN splits into domain, type and numeric version, and the "uuid:" prefix is removed
        // from the UDN to give ID.
        Assert.Equal(("schemas-upnp-org", "MediaServer", 2, "1234"), (device.Domain, device.Type, device.Version, device.ID));
        // Text in neither form gives nulls, and Version falls back to 1.
        Assert.Equal((null, null, 1, null), (other.Domain, other.Type, other.Version, other.ID));
    }
}
