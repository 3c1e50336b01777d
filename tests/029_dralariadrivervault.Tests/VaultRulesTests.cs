/*
 * Checks the vault module in two parts: VaultStateEvents, a static table that decides which
 * numeric log events count as states and for which object kind, and VaultClient, which talks over
 * HTTP to an in-process VaultServer on a loopback port. The client test runs in a fixed order. A
 * refused login comes first, after which ping and event reads must fail or come back empty. A good
 * login follows, and the entries the server then logs are read back by id range, by device and by
 * allowed event set.
 */
using dralaria.driver.vault.module.api;
using dralaria.driver.vault.module.consts;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.vault.tests;

/// <summary>
/// The server client's answers and the table that turns log events into states.
/// </summary>
public class VaultRulesTests
{
    [Fact]
    public void Only_mapped_log_events_become_states_of_their_object_kind()
    {
        Assert.True(VaultStateEvents.TryMapToType(1100, out var forced));
        Assert.Equal("ALARM_FORCED", forced);
        Assert.False(VaultStateEvents.TryMapToType(999, out _));
        // Order() is applied because the test checks which ids the set holds, not the order in
        // which it yields them.
        Assert.Equal([1001, 1005, 1010, 1011, 1012, 1013, 1016, 1019, 1020], VaultStateEvents.GetAllowedFor("vault_device").Order());
        // A blank object kind yields an empty set rather than throwing.
        Assert.Empty(VaultStateEvents.GetAllowedFor(" "));
        var events = new List<DeviceLogEvent> { new() { Id = 1, EventId = 999 }, new() { Id = 2, EventId = 1300 } };
        Assert.Equal(2, Assert.Single(VaultStateEvents.FilterStates(events)).Id);
    }

    [Fact]
    public async Task The_client_logs_in_reads_the_log_and_answers_refusals_with_empty_results()
    {
        var server = new VaultServer("admin", "secret");
        // Port 0 lets the server choose a free port, and StartAsync returns the port it chose.
        var url = $"http://127.0.0.1:{await server.StartAsync(0)}";
        using var client = new VaultClient(NullLogger<VaultClient>.Instance, new HttpClient());
        Assert.False(await client.Login(url, "admin", "wrong", "password", default));
        Assert.False(await client.PingAsync(default));
        Assert.Empty(await client.GetEventsBatch(0, 10, default));

        Assert.True(await client.Login(url, "admin", "secret", "password", default));
        Assert.True(await client.PingAsync(default));
        server.Log(11, 1103, null);
        server.Log(11, 1100, null);
        // Reading from 5 returns only entries with a greater id, so [6, 7] shows that the server
        // already held five entries before these two were logged.
        Assert.Equal([6, 7], (await client.GetEventsBatch(5, 10, default)).Select(e => e.Id));
        Assert.Equal(1, (await client.GetEventsBatch(0, 1, default)).Single().Id);
        Assert.Equal(1103, (await client.GetLastEventState(11, default, 1102, 1103))!.EventId);
        Assert.Null(await client.GetLastEventState(11, default));
        Assert.Equal([11, 12], (await client.GetAccessPointsForController(1, default)).Select(d => d.Id));
        // The same device and values with a different second argument are refused, then accepted;
        // only the accepted command logs 1206 for device 21.
        Assert.False(await client.ControlDevice(21, 1, 1, 0, default));
        Assert.True(await client.ControlDevice(21, 2, 1, 0, default));
        Assert.Equal(1206, (await client.GetLastEventState(21, default, 1206))!.EventId);
    }
}
