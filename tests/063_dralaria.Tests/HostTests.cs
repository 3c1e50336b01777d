/*
 * Exercises the driver's Program from outside: its private parseArgs and getLogLevel through
 * reflection, a host started on a free loopback port and queried over gRPC, the mapping of an
 * access event into a ModuleMessage, and reading credentials from a stream's first line. Every
 * host is built from the settings dictionary that parseArgs returns, after NGP_IXRAREN_DATA_PATH
 * has been pointed at a new temporary directory. That variable and the log-level variable are
 * process-wide, so each test sets them itself before the code that reads them runs.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using AutoMapper;
using dralaria.boilerplate.client.module.credentials;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.client.module.extensions;
using dralaria.ixraren.driver;
using dralaria.lib.driver.extension;
using dralaria.primitives.service.interfaces;
using Drivers.Ixraren.V2;
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace dralaria.ixraren.driver.Tests;

public class HostTests
{
    /// <summary>
    /// Both members are private statics, so they are found by name. If either is renamed, the
    /// lookup gives null, the null-forgiving operator lets it through, and the failure shows only
    /// when a test invokes it.
    /// </summary>
    private static readonly MethodInfo parseArgs = typeof(Program).GetMethod("parseArgs", BindingFlags.NonPublic | BindingFlags.Static)!;
    private static readonly MethodInfo getLogLevel = typeof(Program).GetMethod("getLogLevel", BindingFlags.NonPublic | BindingFlags.Static)!;

    /// <summary>
    /// Binding port 0 lets the operating system pick a free port, which is read back and then
    /// released. Nothing holds the port afterwards, so a later bind can in principle find it taken.
    /// </summary>
    private static int freePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    [Fact]
    public async Task Host_ServesUnitTypesDevicesAndTheModuleStream()
    {
        // This is set before the host is built, so the host's data goes to a directory of its own
        // on each run.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var port = freePort();
        // parseArgs takes one string[] parameter, so the array is wrapped as the single element of
        // Invoke's argument array. The boxed result is cast back to the dictionary that
        // CreateHostBuilder takes.
        var settings = (IReadOnlyDictionary<string, object>)parseArgs.Invoke(null, [new[] { "-ip=127.0.0.1", $"-port={port}" }])!;
        // With no ipv6_port given, the extension endpoint is listened on too.
        var extension = freePort();
        // Not disposed, as the access-manager tests' hosts are not: Quartz logs through the last host's logger factory.
        var host = Program.CreateHostBuilder(new Credentials(), settings)
            .ConfigureAppConfiguration(c => c.AddInMemoryCollection(new Dictionary<string, string?> { ["ServiceConfiguration:ExtensionEndPoints:0"] = $"127.0.0.1:{extension}" }))
            .Build();
        await host.StartAsync();
        // Connecting to the extension port proves the host listens there after StartAsync; a
        // refused connection throws and fails the test.
        using (var tcp = new TcpClient())
            await tcp.ConnectAsync(IPAddress.Loopback, extension);
        AppContext.SetSwitch("System.Net.Http.SocketsHttpHandler.Http2UnencryptedSupport", true);
        using var channel = GrpcChannel.ForAddress($"http://127.0.0.1:{port}");
        var client = new IXRARENDriver.IXRARENDriverClient(channel);

        var types = await client.ListUnitTypesAsync(new ListUnitTypesRequest());
        Assert.Contains(types.Items, t => t.Name == "IXRARENFence" && t.DisplayName == "Fence");

        // The stream's reads end with the call's deadline rather than waiting for ever.
        using var stream = client.InitalizeModule(new InitalizeModuleRequest(), deadline: DateTime.UtcNow.AddSeconds(120));
        // The first message the module stream delivers carries a log entry.
        Assert.True(await stream.ResponseStream.MoveNext());
        Assert.NotNull(stream.ResponseStream.Current.Log);

        var device = new Device { Vendor = "Virtual", Model = "IXRAREN Emulator", Firmware = { "1.0.0" } };
        var created = await client.CreateDeviceAsync(new CreateDeviceRequest
        {
            Device = device,
            Configuration = new UnitDescriptor
            {
                Uid = "emu1",
                Properties =
                {
                    new PropertyDescriptor { Id = "fence_count", ValueInt32 = 1 },
                    new PropertyDescriptor { Id = "card_format", ValueInt32 = 0 },
                    new PropertyDescriptor
                    {
                        Id = "server_settings",
                        ValueProperties = new PropertyDescriptorGroup { Properties = { new PropertyDescriptor { Id = "server_enabled", ValueInt32 = 0 } } }
                    }
                }
            }
        });
        // Successed lists the uids the driver created, here only the one configured.
        Assert.Equal(["emu1"], created.Successed);

        // The device's status reaches the module stream.
        var status = false;
        // Messages are read until one is an event for emu1. If the stream ends first, MoveNext
        // gives false and status stays false, which fails the assertion below.
        while (!status && await stream.ResponseStream.MoveNext())
            status = stream.ResponseStream.Current.Event?.Uid == "emu1";
        Assert.True(status);

        // A vendor and model pair that the driver has no unit for is answered with NotFound.
        var missing = await Assert.ThrowsAsync<RpcException>(async () =>
            await client.CreateDeviceAsync(new CreateDeviceRequest { Device = new Device { Vendor = "none", Model = "none", Firmware = { "1" } }, Configuration = new UnitDescriptor { Uid = "x" } }));
        Assert.Equal(StatusCode.NotFound, missing.StatusCode);
        await host.StopAsync();
    }

    [Fact]
    public void AccessEvent_CarriesItsCardsAndPersonOnTheModuleStream()
    {
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var settings = (IReadOnlyDictionary<string, object>)parseArgs.Invoke(null, [new[] { "-ip=127.0.0.1", $"-port={freePort()}" }])!;
        // Not disposed, as the access-manager tests' hosts are not: Quartz logs through the last host's logger factory.
        var host = Program.CreateHostBuilder(new Credentials(), settings).Build();
        // The factory comes from the built host's container, so the event is created and mapped
        // with the same services the driver uses, without starting the host.
        var ev = host.Services.GetRequiredService<IFactory>().CreateEvent("ACCESS_IN", "Access in", "dev1/door.1", "", "Door 1");
        ev.Settings.SetIdentifier(new Identifier<SmartCard>(new SmartCard { Card = "3054" }), CardFormat.Format0);
        ev.Settings.SetConfirmationId(new Identifier<Wiegand>(new Wiegand(12, 3456, 26)));
        ev.Settings.SetPerson(new Person { Uid = "person-1" });

        var message = host.Services.GetRequiredService<IMapper>().Map<ModuleMessage>(ev);

        // Each parameter becomes an id mapped to its value: a boxed int for the int32 case and the
        // string otherwise. This lets both kinds be compared from one dictionary.
        var values = message.Event.Event.Params.ToDictionary(p => p.Id, p => p.ValueCase == PropertyDescriptor.ValueOneofCase.ValueInt32 ? (object)p.ValueInt32 : p.ValueString);
        // The card number 3054 is 0xBEE, so the identifier goes out as the card's hex digits.
        Assert.Equal("BEE", values["identifier"]);
        Assert.Equal((int)CardFormat.Format0, values["card_format"]);
        Assert.Equal(5, values["identifier_type"]);
        // The Wiegand confirmation appears the same way: 12 is hex C and 3456 is hex D80, written
        // here as C followed by 0D80.
        Assert.Equal("C0D80", values["confirmation_id_0"]);
        Assert.Equal("person-1", values["person_uid"]);
        // The person is carried only as its uid under person_uid, never as a whole entry.
        Assert.DoesNotContain("person", values.Keys);
    }

    [Fact]
    public void Arguments_NeedIpAndPort()
    {
        // The option name matches regardless of case, so -IP is stored under ip, and values stay
        // as the strings given.
        var settings = (IReadOnlyDictionary<string, object>)parseArgs.Invoke(null, [new[] { "-IP=127.0.0.1", "-port=5000", "-ipv6_port=5001" }])!;
        Assert.Equal("127.0.0.1", settings["ip"]);
        Assert.Equal("5001", settings["ipv6_port"]);

        // Without -port, parsing throws. Reflection wraps that exception, so the message is read
        // from InnerException.
        var error = Assert.Throws<TargetInvocationException>(() => parseArgs.Invoke(null, [new[] { "-ip=127.0.0.1" }]));
        Assert.Equal("Application arguments is needed", error.InnerException!.Message);
    }

    [Theory]
    [InlineData("ALL", LogLevel.Trace)]
    [InlineData("WARN", LogLevel.Warning)]
    [InlineData("info", LogLevel.None)]
    [InlineData(null, LogLevel.None)]
    public void LogLevel_ComesFromTheEnvironmentExactly(string? value, LogLevel expected)
    {
        // getLogLevel reads the variable that Program.LEVEL names and matches its value exactly.
        // ALL and WARN map to levels, while lowercase info and an unset variable both give None.
        Environment.SetEnvironmentVariable(Program.LEVEL, value);
        Assert.Equal(expected, (LogLevel)getLogLevel.Invoke(null, null)!);
    }

    [Fact]
    public async Task Credentials_AreTheFirstLineOfTheInput()
    {
        var line = """{"auth":{"apiKeyAuth":{"key":"k","value":"v"}},"channel":{"serverEndpoint":"127.0.0.1:1","sslCredentials":{"pemRootCerts":"","serverNameOverride":""}}}""";
        // The JSON line is followed by more input, so the test can see where reading stopped.
        using var input = new MemoryStream(Encoding.UTF8.GetBytes(line + "\nrest"));

        var credentials = await input.GetCredentials(CancellationToken.None);

        Assert.Equal("127.0.0.1:1", credentials!.Channel.ServerEndpoint);
        Assert.Equal("v", credentials.Auth.ApiKeyAuth.Value);
        // GetCredentials consumes the stream only through the first newline; the next byte read is
        // the r of rest.
        Assert.Equal('r', (char)input.ReadByte());
        // An empty first line and an empty stream both give null rather than throwing.
        Assert.Null(await new MemoryStream(Encoding.UTF8.GetBytes("\n")).GetCredentials(CancellationToken.None));
        Assert.Null(await new MemoryStream([]).GetCredentials(CancellationToken.None));
    }
}
