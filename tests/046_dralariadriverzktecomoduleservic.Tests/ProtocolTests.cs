/*
 * Checks the ZKTeco push protocol helpers on bare HttpContext objects: reading command results,
 * registration options, events and biodata from request bodies, writing queued commands to poll
 * responses, parsing the upstream's registration reply, unpacking real-time state fields and
 * formatting commands and times. No server runs; each body is a MemoryStream and the serial number
 * comes from the SN query parameter.
 */
using System.Text;
using System.Threading.Channels;
using dralaria.driver.zkteco.module.services.api.extensions;
using dralaria.driver.zkteco.module.services.server.extensions;
using dralaria.driver.zkteco.module.services.server.formatters;
using dralaria.driver.zkteco.module.services.server.middleware;
using dralaria.driver.zkteco.module.services.server.models;
using dralaria.driver.zkteco.module.services.server.models.requests;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace dralaria.driver.zkteco.module.tests;

public class ProtocolTests
{
    /// <summary>
    /// Every request defaults to serial ZK1, which is why each parsed result carries "ZK1".
    /// </summary>
    private static HttpContext request(string body, string query = "?SN=ZK1")
    {
        var context = new DefaultHttpContext();
        context.Request.QueryString = new QueryString(query);
        context.Request.Body = new MemoryStream(Encoding.UTF8.GetBytes(body));
        return context;
    }

    [Fact]
    public async Task Command_results_registration_and_events_are_parsed_from_their_bodies()
    {
        // Each newline-ended line is one result with ID, Return and CMD split on '&'; the return
        // code is parsed as an integer, so -1002 keeps its sign.
        var results = await request("ID=7&Return=-1002&CMD=CONTROL DEVICE\nID=8&Return=0&CMD=DATA UPDATE\n").ReadCommandResults(default);
        Assert.Equal([("7", -1002, "CONTROL DEVICE", "ZK1"), ("8", 0, "DATA UPDATE", "ZK1")],
            results.Select(r => (r.Id, r.ResultCode, r.Command, r.SerialNumber)));
        // A non-numeric return code is a fault of the terminal, not a result.
        await Assert.ThrowsAsync<FormatException>(async () => await request("ID=9&Return=x&CMD=A\n").ReadCommandResults(default));

        // Registration options lose their '~' and give the lock count and biometric support.
        var config = await request("DeviceType=acc,~DeviceName=inBIO460,LockCount=4,MultiBioDataSupport=0:1:0:0:0:0:0:0:1:0\r\n").ReadConfiguration(default);
        // The options are comma-separated key=value pairs; LockCount=4 becomes the integer 4, and
        // the colon-separated MultiBioDataSupport flags report fingerprint and palm support but
        // not face.
        Assert.Equal(("inBIO460", 4, true, true, false, true), (config["DeviceName"], config.LockCount, config.IsInbio, config.IsFingerprintSupported(), config.IsFaceSupported(), config.IsPalmSupported()));

        // Card numbers are hexadecimal only in multi-card mode.
        const string line = "time=2024-01-01 10:00:00\tpin=5\tcardno=1A\tevent=0\teventaddr=2\tinoutstatus=1\tverifytype=4\tindex=3\r\n";
        // Fields are tab-separated; in multi-card mode cardno 1A is read as hexadecimal, 0x1A =
        // 26, while eventaddr, inoutstatus and pin give Address 2, Direction 1 and UserId "5".
        var events = await request(line).ReadEvents(true, default);
        Assert.Equal(("26", 2, 1, "5"), (events[0].CardNumber, events[0].Address, events[0].Direction, events[0].UserId));
        // Without multi-card mode the same cardno text 1A gives an empty card number.
        Assert.Equal("", (await request(line).ReadEvents(false, default))[0].CardNumber);
    }

    [Fact]
    public async Task Replies_keep_their_commands_templates_and_registration_codes()
    {
        // A command past the response limit waits for the next poll; alone it still goes out.
        var channel = Channel.CreateUnbounded<IPushMessage>();
        // Together the two commands pass the response limit, so the first poll may take only the
        // first one.
        channel.Writer.TryWrite(new LegacyResponseModel(new string('a', 1_500_000)));
        channel.Writer.TryWrite(new LegacyResponseModel(new string('b', 2_100_000)));
        var polls = new[] { request(""), request("") };
        foreach (var poll in polls)
        {
            poll.Response.Body = new MemoryStream();
            // Each poll reports that it wrote something; the unbounded channel keeps the second
            // command between polls.
            Assert.True(await poll.WriteCommands(channel.Reader, default));
        }
        // Each body holds one command plus four bytes, so the second command never rode along with
        // the first.
        Assert.Equal([1_500_004L, 2_100_004L], polls.Select(p => p.Response.Body.Length));

        // CRLF-terminated biodata lines give templates without the CR.
        const string bio = "biodata pin=5\tno=0\tindex=0\tvalid=1\tduress=0\ttype=9\tmajorver=58\tminorver=12\tformat=0\ttmp=";
        // The biodata lines end in CRLF; BioData is the text after tmp= with the CR dropped.
        var templates = await request($"{bio}QUJD\r\n{bio}RUZH\r\n").ReadBioData(default);
        Assert.Equal(["QUJD", "RUZH"], templates.Data.ToArray().Select(t => t.BioData));

        // The upstream's registration codes keep their case and their places.
        var reply = new DefaultHttpContext();
        // The forwarder middleware leaves the upstream reply in HttpContext.Items under
        // c_RESPONSE_KEY; its body is newline-separated key=value pairs.
        reply.Items[ForwarderMiddleware.c_RESPONSE_KEY] = new CVSResponse(200, "registry=ok\nRegistryCode=Ab12\nSessionGID=Cd34\nPushProtVer=3.1.2", true);
        // The reply parses as a RegisteredModel, and PushProtVer, SessionGID and RegistryCode fill
        // PushVersion, SessionId and RegistryCode.
        var registered = Assert.IsType<RegisteredModel>(reply.ParseInteractionResponse(NullLogger.Instance));
        Assert.Equal(("3.1.2", "Cd34", "Ab12"), (registered.PushVersion, registered.SessionId, registered.RegistryCode));
    }

    [Fact]
    public void States_unpack_two_sensor_bits_and_one_alarm_byte_per_door()
    {
        // The hex fields give one sensor state per door for four doors and an alarm list per door;
        // only the first door's alarm and the size of the second's list are checked.
        var state = new StateRequest("", "0102", "", "", "12", "ZK1").ToApiState();
        Assert.Equal(["ST_OPEN", "ST_NO_SENSOR", "ST_CLOSED", "ST_NO_SENSOR"], state.States.SensorStatus);
        Assert.Equal(["ST_ACCIDENTAL_DOOR_OPENING"], state.States.AlarmStatus[0]);
        Assert.Single(state.States.AlarmStatus[1]);
    }

    [Fact]
    public void Commands_carry_their_id_and_times_the_protocol_encoding()
    {
        // A command line is "C:", the id, ":" and the command text; in the normal-open CONTROL
        // DEVICE code the door, here 2, fills the second byte.
        Assert.Equal("C:4:CONTROL DEVICE 04020100", new EnableNormalOpenModel(4, 2).GetCommand());
        // Months and days count from zero, so 2024-02-03 01:01:01 is 24 years, 24 * 12 + 1 = 289
        // months, 289 * 31 + 2 = 8961 days and 3661 seconds more: 774,234,061.
        Assert.Equal("C:5:DATA DELETE user Pin=12", new RemoveUserModel { Id = 5, UserId = 12 }.GetCommand());
        // Seconds since 2000 with 31-day months and 372-day years.
        Assert.Equal(((24L * 12 + 1) * 31 + 2) * 86400 + 3661, new DateTime(2024, 2, 3, 1, 1, 1).OldEncodeTime());
    }
}
