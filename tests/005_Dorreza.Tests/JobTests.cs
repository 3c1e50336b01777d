/*
 * Drives the Dorreza driver through DorrezaHost, which starts it with a download and exposes a
 * monitor whose readings, modes and connection the tests control. One test follows counts and an
 * alarm from the monitor into events and states. A second sends mode actions and reads the
 * monitor's modes back. A third moves the monitor's address and port through wrong and right
 * values and checks each reported error.
 */
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.dorreza.tests;

public class JobTests
{
    [Fact]
    public async Task The_download_brings_the_monitor_whose_states_and_events_reach_the_stream()
    {
        await using var host = new DorrezaHost();
        var root = await host.StartAsync();
        Assert.Equal(("AX_DORREZA", "IXRAREN"), (root.InternalType, root.Type));
        var krp = Assert.Single(root.Units);
        Assert.Equal((DorrezaHost.Krp, "AX_DORREZA_DEVICE_KRP", "IXRARENSensor"), (krp.Uid, krp.InternalType, krp.Type));
        Assert.Equal("127.0.0.2", krp.Properties.Single(p => p.Id == "ip_address").Value.ToString());
        await host.States("NORMAL");

        host.Monitor.Counts(1520);
        host.Monitor.Alarm(2, "Cs-137", 7.5);
        var alarm = await host.Event("ALARM2");
        // The alarm text joins the latest count, 1520, with the alarm's isotope and sigma; 7.5
        // appears as both sigma and sigma max here.
        Assert.Equal("Sigma = 7.5,  Total counts = 1520,  Isotope = Cs-137,  Sigma max = 7.5,  Test = Off,  Sound = On,  Light = Off", alarm.Description);
        Assert.Equal(("7.5", "Cs-137", "7.5"), (alarm.Settings.Get<string>("sigma"), alarm.Settings.Get<string>("isotope"), alarm.Settings.Get<string>("sigma_max")));
        await host.States("ALARM2");

        host.Monitor.Finish();
        var fin = await host.Event("ALARM_FIN");
        // The finish message names the alarm's isotope and level and gives a time of day for its
        // maximum.
        Assert.Matches(@"^Alarm finished: isotope Cs-137, level 2, maximum at \d\d:\d\d:\d\d$", fin.Description);
        await host.States("ALARM_FIN");
        // Only a change of state is an event: the status repeated after each keep-alive is not.
        Assert.Single(host.Bus.OfType<IEvent>(), e => e.Id == "ALARM2");
    }

    [Fact]
    public async Task Actions_set_the_monitors_modes_and_their_result_comes_back()
    {
        await using var host = new DorrezaHost();
        await host.StartAsync();
        // The download's settings restart the monitor's connection, and the first one may show NORMAL
        // while it closes; a state the monitor takes now comes through the new one alone.
        host.Monitor.Preparation();
        await host.States("PREPARATION");
        host.Monitor.Ready();
        await host.States("NORMAL");

        // The action id's suffix carries the mode: SOUND_2 sets the monitor's Sound to 2 and
        // BLINK_2 its Blink to 2, while a bare BLINK has no mode and gets a refusal message.
        var result = (IEvent)await host.Act("SOUND", "SOUND_2");
        Assert.Equal(("SYS_INFO", DorrezaHost.Krp, "Command \"Sound mode\" sent"), (result.Id, result.Uid, result.Description));
        await host.Event("SYSTEM_MESSAGE", e => e.Description == "Command sent");
        await DorrezaHost.Until(() => host.Monitor.Sound == 2 ? host.Monitor : null);
        // Commands carry the server id the root took from the machine name.
        Assert.Equal(Environment.MachineName, host.Monitor.ServerId);

        // TEST_1 is expected to put the monitor in PREPARATION.
        await host.Act("TEST", "TEST_1");
        await host.States("PREPARATION");
        await host.Act("BLINK", "BLINK_2");
        await DorrezaHost.Until(() => host.Monitor.Blink == 2 ? host.Monitor : null);

        await host.Act("BLINK", "BLINK");
        await host.Event("SYSTEM_MESSAGE", e => e.Description == "Command not sent: no mode or a wrong one");
    }

    [Fact]
    public async Task Changed_settings_move_the_monitor_and_a_wrong_address_gives_its_error()
    {
        await using var host = new DorrezaHost();
        // No address for the new monitors in the root's settings.
        await host.StartAsync(new() { ["count_device"] = 1 });
        // Without an address the monitor is reported DISCONNECTED with its reason, and an action
        // gets a system message instead of reaching it.
        await host.Event("DISCONNECTED", e => e.Description == "Incorrect monitor IP address");
        await host.Act("SOUND", "SOUND_1");
        await host.Event("SYSTEM_MESSAGE", e => e.Description == "Command not sent: No connection to the monitor");

        await host.Change(new() { ["ip_address"] = "127.0.0.2", ["ip_port"] = host.Monitor.EndPoint.Port });
        await host.States("NORMAL");
        await host.Change(new() { ["ip_address"] = "127.0.0.1" });
        await host.States("DISCONNECTED");
        // 70000 is beyond 65535, the largest TCP port, and is reported as an incorrect port.
        await host.Change(new() { ["ip_address"] = "127.0.0.2", ["ip_port"] = 70000 });
        await host.Event("DISCONNECTED", e => e.Description == "Incorrect monitor port");

        // A port where nothing listens: the driver keeps trying and reports the refusal.
        var free = new System.Net.Sockets.TcpListener(DorrezaHost.Address, 0);
        free.Start();
        var port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
        // Starting and stopping a listener leaves a port with nothing behind it, so the driver's
        // attempts are refused.
        free.Stop();
        await host.Change(new() { ["ip_port"] = port });
        await host.Event("DISCONNECTED", e => e.Description == "Connection refused");
        await host.States("DISCONNECTED");
    }
}
