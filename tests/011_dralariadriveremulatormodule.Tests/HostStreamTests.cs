/*
 * Starts the emulator's own host on a free local port, opens the module stream over gRPC, then
 * creates and downloads one emulator device and drives its lock through reader and lock actions.
 * The stream is opened before the device exists, so every event the actions raise comes through
 * it. The stream is then read until the lock's ALARM event arrives, and the severity parameter
 * that event carries is checked.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using dralaria.boilerplate.client.module.credentials;
using dralaria.ixraren.driver;
using Drivers.Ixraren.V2;
using Grpc.Core;
using Grpc.Net.Client;

namespace dralaria.driver.emulator.tests;

/// <summary>
/// Runs the emulator inside the driver host and reads the host's module stream, where each event
/// carries the severity the module's meta gives it.
/// </summary>
public class HostStreamTests
{
    [Fact]
    public async Task OpeningALockedLockRaisesItsAlarmWithTheSeverityOfItsMeta()
    {
        // Points the module's data path at a fresh temporary directory, so nothing stored by an
        // earlier run is loaded.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var port = EmulatorHost.FreePort();
        // parseArgs is non-public, so it is reached by reflection and given the -ip and -port
        // arguments the program takes on its command line.
        var parseArgs = typeof(Program).GetMethod("parseArgs", BindingFlags.NonPublic | BindingFlags.Static)!;
        var settings = (IReadOnlyDictionary<string, object>)parseArgs.Invoke(null, [new[] { "-ip=127.0.0.1", $"-port={port}" }])!;
        using var host = Program.CreateHostBuilder(new Credentials(), settings).Build();
        await host.StartAsync();
        // Lets the HTTP client use HTTP/2 over plain http, which the unencrypted channel below
        // needs.
        AppContext.SetSwitch("System.Net.Http.SocketsHttpHandler.Http2UnencryptedSupport", true);
        using var channel = GrpcChannel.ForAddress($"http://127.0.0.1:{port}");
        var client = new IXRARENDriver.IXRARENDriverClient(channel);
        // The 60-second deadline bounds every later MoveNext on this stream, so a missing event
        // ends the test instead of hanging it.
        var stream = client.InitalizeModule(new InitalizeModuleRequest(), deadline: DateTime.UtcNow.AddSeconds(60));
        // The module's context stands once the stream has sent its first message.
        Assert.True(await stream.ResponseStream.MoveNext());

        // Every listed count is zero and acs_count is one, so the device holds only the units
        // acs_count brings, the lock the actions address among them.
        var counts = new[] { "fsa_count", "tern_lock_count", "fence_count", "radar_count", "loop_count", "zone_group_count" };
        await client.CreateDeviceAsync(new CreateDeviceRequest
        {
            Device = new Device { Vendor = "Virtual", Model = "IXRAREN Emulator", Firmware = { "1.0.0" } },
            Configuration = new UnitDescriptor
            {
                Uid = "emu1",
                Properties =
                {
                    counts.Select(id => new PropertyDescriptor { Id = id, ValueInt32 = 0 }),
                    new PropertyDescriptor { Id = "acs_count", ValueInt32 = 1 },
                    new PropertyDescriptor
                    {
                        Id = "server_settings",
                        ValueProperties = new PropertyDescriptorGroup { Properties = { new PropertyDescriptor { Id = "server_enabled", ValueInt32 = 0 } } }
                    }
                }
            }
        });
        // The download stream is drained to its end, so the configuration is in place before any
        // action is sent.
        using (var download = client.DownloadConfiguration(new DownloadConfigurationRequest { Uid = "emu1" }))
            await foreach (var _ in download.ResponseStream.ReadAllAsync()) { }

        // The reader's opening and closing leave its lock LOCKED; opening the lock then raises ALARM,
        // whose severity is the lock's ALARM state type.
        const string lockUid = "emu1/EMULATOR_LOCK.1";
        foreach (var (uid, action) in new[] { (lockUid + "/EMULATOR_READER.1", "OPEN"), (lockUid + "/EMULATOR_READER.1", "CLOSE"), (lockUid, "OPEN") })
            await client.PerformActionAsync(new PerformActionRequest { Uid = uid, Id = action });

        ModuleEvent? alarm = null;
        // Every other message is skipped; if the stream ends first, alarm stays null and the
        // NotNull check fails.
        while (alarm is null && await stream.ResponseStream.MoveNext())
            if (stream.ResponseStream.Current.Event is { Uid: lockUid, Event.Id: "ALARM" } e)
                alarm = e;
        stream.Dispose();
        await host.StopAsync();
        Assert.NotNull(alarm);
        Assert.Equal(2, alarm.Event.Params.Single(p => p.Id == "ixraren_event_severity_level").ValueInt32);
    }
}
