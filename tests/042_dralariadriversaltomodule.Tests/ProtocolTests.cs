/*
 * Checks the protocol layer without the driver: building request XML from an object, an action and
 * named parameters, parsing answers into a name and a parameter node, spotting exception answers
 * and end-of-list pages, reading a framed answer off a real loopback socket, and reading audit
 * dates whatever the current culture is. The transport test pairs one Transport with a TcpListener
 * that the test accepts itself, so it controls how and when the bytes arrive. The culture test
 * swaps CultureInfo.CurrentCulture and restores it in a finally block.
 */
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using dralaria.driver.salto.module.api.salto_models;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace dralaria.driver.salto.module.tests;

public class ProtocolTests
{
    /// <summary>
    /// Built with default LocalizationOptions and no resource for this type, so a lookup falls back
    /// to its key; that is why the timeout assertion below expects the bare text "error_timeout".
    /// </summary>
    private static readonly IStringLocalizer Localizer = new StringLocalizer<ProtocolTests>(
        new ResourceManagerStringLocalizerFactory(Options.Create(new LocalizationOptions()), NullLoggerFactory.Instance));

    [Fact]
    public void Commands_are_named_by_object_and_action_with_their_parameters()
    {
        // Parameters are written in insertion order: an XElement becomes a child as it is, a null
        // value becomes an empty element and a number becomes its text; "D<1>" shows that text is
        // escaped in the expected string.
        var command = SHIP.CreateCommand("OnlineDoor", "Open", new() { ["ExtDoorIDList"] = new XElement("ExtDoorID", "D<1>"), ["Empty"] = null!, ["MaxCount"] = 5 });
        Assert.Equal("<RequestCall><RequestName>OnlineDoor.Open</RequestName><Params><ExtDoorIDList><ExtDoorID>D&lt;1&gt;</ExtDoorID></ExtDoorIDList><Empty /><MaxCount>5</MaxCount></Params></RequestCall>",
            SHIP.ToXml("RequestCall", command));

        // An answer that carries an Exception element counts as an exception, and its Code 502 is
        // what maps to XMLUnknownCommandOrFunction.
        var answer = SHIP.Parse("<RequestResponse><RequestName>X.Read</RequestName><Exception><Code>502</Code><Message>m</Message></Exception></RequestResponse>");
        Assert.True(SaltoException.IsException(answer));
        Assert.Equal(ExceptionDescriptor.XMLUnknownCommandOrFunction, new SaltoException(answer.CmdParam).CodeDesc);
        // A page with EOF 0 is not the last one; GetInnerNodeName("XList", "X") gives the path
        // that selects each X inside XList, and this page has exactly one.
        var page = SHIP.Parse("<RequestResponse><RequestName>X.Read</RequestName><Params><XList><X/></XList><EOF>0</EOF></Params></RequestResponse>");
        Assert.False(SaltoException.IsException(page));
        Assert.False(SHIP.IsEOFReached(page.CmdParam));
        Assert.Single(page.CmdParam.SelectNodes(Utils.GetInnerNodeName("XList", "X"))!);
    }

    [Fact]
    public async Task An_answer_is_read_up_to_its_end_mark_and_a_silent_server_times_out()
    {
        // Port 0 lets the system pick a free port; LocalEndpoint gives the chosen port once Start
        // has run.
        using var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        using var transport = new Transport(NullLogger.Instance, Localizer, Encoding.UTF8, 1);
        await transport.Connect((IPEndPoint)listener.LocalEndpoint, CancellationToken.None);
        using var server = await listener.AcceptTcpClientAsync();
        var stream = server.GetStream();

        // The command is sent without awaiting, so the answer can be written while the transport
        // is already waiting for it.
        var pending = transport.SendCommand(SHIP.CreateCommand("SaltoDBDoorList", "Read", []), CancellationToken.None);
        var answer = Encoding.UTF8.GetBytes("\u0002<RequestResponse><RequestName>SaltoDBDoorList.Read</RequestName><Params><EOF>1</EOF></Params></RequestResponse>\u0003");
        // The answer comes in two pieces.
        await stream.WriteAsync(answer.AsMemory(0, 20));
        await stream.FlushAsync();
        await Task.Delay(100);
        await stream.WriteAsync(answer.AsMemory(20));
        var read = await pending;
        Assert.Equal("SaltoDBDoorList.Read", read.CmdName);
        Assert.True(SHIP.IsEOFReached(read.CmdParam));

        // No answer is written this time, so the call ends in TimeoutException, with the localizer
        // key as its message.
        var error = await Assert.ThrowsAsync<TimeoutException>(() => transport.SendCommand(SHIP.CreateCommand("OnlineDoor", "GetOnlineStatusList", []), CancellationToken.None));
        Assert.Equal("error_timeout", error.Message);
    }

    [Fact]
    public void Audit_events_keep_the_server_dates_under_a_culture_with_another_calendar()
    {
        var culture = CultureInfo.CurrentCulture;
        // th-TH defaults to the Thai Buddhist calendar, in which the year 2024 is written 2567; a
        // parse or format that used the current culture would read or write a different year, so
        // both directions are checked.
        CultureInfo.CurrentCulture = new CultureInfo("th-TH");
        try
        {
            var row = new XmlDocument();
            row.LoadXml("<SaltoDBAuditTrailEvent><EventID>1</EventID><EventDateTime>2024-03-05T10:20:30</EventDateTime></SaltoDBAuditTrailEvent>");
            var ev = new SaltoDBAuditTrail(row.DocumentElement!);
            Assert.Equal(new DateTime(2024, 3, 5, 10, 20, 30), ev.EventDateTime);
            Assert.Equal("2024-03-05T10:20:30", new SaltoDateTime(ev.EventDateTime).ToString());
        }
        finally
        {
            // Restores the culture so that later tests on this thread see the one they started
            // with.
            CultureInfo.CurrentCulture = culture;
        }
    }
}
