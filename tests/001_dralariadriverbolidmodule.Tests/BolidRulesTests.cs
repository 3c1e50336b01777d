/*
 * Checks the Bolid module's rules by calling it directly, with no server. It covers four areas:
 * service registration, which depends on the module's settings section; how a server answer
 * becomes a success or an error; which state codes count as alarms; and how a time window becomes
 * a time zone. The database tests each open a file in a fresh temporary directory. They move the
 * schema to the ReplaceLastEvent migration and past it, so link rows written under one schema are
 * read back under the other.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.interfaces;
using dralaria.driver.bolid.module.map;
using dralaria.driver.bolid.module.utils;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.driver.bolid.module.service;
using dralaria.driver.bolid.module.services;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.bolid.module.tests;

/// <summary>
/// The rules the jobs rest on: the module's registration, how a server answer becomes a result,
/// which states raise an alarm and how a server time window becomes a time zone.
/// </summary>
public class BolidRulesTests
{
    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        // An empty configuration has no dralaria.driver.bolid section, so ConfigureServices is
        // expected to add no descriptor at all.
        new BolidDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }

    [Fact]
    public void The_modules_parts_share_one_repository_so_its_semaphore_orders_every_database_call()
    {
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?> { ["dralaria.driver.bolid:Enabled"] = "true" }).Build();
        // BolidRepository takes a logger, so AddLogging has to be in the collection for the
        // module's services to be built.
        var services = new ServiceCollection().AddLogging();
        new BolidDi().ConfigureServices(services, config);
        using var provider = services.BuildServiceProvider();
        // Both resolutions come from the root provider, so Assert.Same rules out a transient
        // registration: callers share one repository object.
        Assert.Same(provider.GetRequiredService<IBolidRepository>(), provider.GetRequiredService<IBolidRepository>());
    }

    [Fact]
    public void A_server_answer_fails_without_a_result_and_names_the_most_specific_error()
    {
        Assert.True(ApiExtensions.GetApiResult(true, "token", new TServiceError()).Success);
        // Success without a result is a failure.
        var empty = ApiExtensions.GetApiResult<string>(true, null!, new TServiceError());
        // Success with a null result is turned into a failure with ErrorCode -1, not passed on as
        // a success.
        Assert.Equal((false, -1), (empty.Success, empty.ErrorCode));
        var inner = ApiExtensions.GetApiResult<string>(false, null!, new TServiceError { Description = "Failed", InnerExceptionMessage = "Token is not valid" });
        Assert.Equal("Token is not valid", inner.Error);
        Assert.Equal("Failed", ApiExtensions.GetApiResult<string>(false, null!, new TServiceError { Description = "Failed" }).Error);
    }

    [Fact]
    public void Listed_state_codes_and_a_lost_connection_are_alarms()
    {
        // STATE0017 and DISCONNECTED are expected as Alarm, while STATE0001 and CONNECTED stay
        // Normal.
        Assert.Equal(AlarmLevel.Alarm, StateExtension.GetAlarmLevel("STATE0017"));
        Assert.Equal(AlarmLevel.Alarm, StateExtension.GetAlarmLevel("DISCONNECTED"));
        Assert.Equal(AlarmLevel.Normal, StateExtension.GetAlarmLevel("STATE0001"));
        Assert.Equal(AlarmLevel.Normal, StateExtension.GetAlarmLevel("CONNECTED"));
    }

    [Fact]
    public void A_server_time_window_becomes_a_time_zone_with_its_days()
    {
        var converter = new DataConverter();
        var begin = new DateTime(2026, 1, 1, 8, 0, 0);
        var window = new TTimeWindow
        {
            Id = 5, Name = "Working hours",
            TimeIntervals = [new TTimeInterval { StartTime = begin, EndTime = begin.AddHours(10), Days = [true, false, true] }],
        };
        // The two trailing arguments are null, so converting a window is expected not to need
        // them.
        var timezone = converter.Convert(window, null!, null!);
        Assert.Equal("Working hours", timezone.Name);
        var interval = Assert.Single(timezone.Intervals);
        // Days map by index to bits: [true, false, true] sets bit 0 and bit 2, giving 0b101. The
        // begin and end times pass through unchanged.
        Assert.Equal(((ActiveDay)0b101, begin, begin.AddHours(10)), (interval.Days, interval.Begin, interval.End));
        // Window 1 is the server's own "always".
        Assert.Equal("always", converter.Convert(new TTimeWindow { Id = 1 }, null!, null!).Uid);
    }

    [Fact]
    public void Links_written_before_the_device_column_keep_this_systems_identifiers()
    {
        var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "bolid.db");
        using var context = new BolidContext(new DbContextOptionsBuilder<BolidContext>()
            .UseSqlite($"Data Source={file}", o => o.MigrationsAssembly("dralaria.driver.bolid")).Options);
        // Stops the schema at ReplaceLastEvent, before the links gained a device column, so the
        // raw inserts below use the older columns IntellectId and BolidId.
        context.GetService<IMigrator>().Migrate("20251009154244_ReplaceLastEvent");
        var device = Guid.NewGuid();
        // The Guid is written as uppercase text, the form in which EF Core's SQLite provider
        // stores Guids, so it reads back as the same value.
        context.Database.ExecuteSql($"INSERT INTO \"BolidDevices\" (\"BolidDeviceId\", \"LastOffset\", \"LastDate\", \"Address\") VALUES ({device.ToString().ToUpperInvariant()}, 0, '0001-01-01 00:00:00', '127.0.0.1')");
        context.Database.ExecuteSql($"INSERT INTO \"BolidPersonLinks\" (\"IntellectId\", \"BolidId\") VALUES ('person1', 1), ('person2', 2)");
        // Applies the remaining migrations. With one device in the table, each older link is
        // expected to take that device's id.
        context.Database.Migrate();
        // IntellectId arrives as InnerId and BolidId as OuterId. Order sorts the tuples by person,
        // so the check does not depend on row order.
        Assert.Equal([("person1", 1, device), ("person2", 2, device)],
            context.BolidPersonLinks.AsEnumerable().Select(l => (l.InnerId, l.OuterId, l.BolidDeviceId)).Order());
    }

    [Fact]
    public async Task Each_device_keeps_its_own_link_for_one_person()
    {
        var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "bolid.db");
        var options = new DbContextOptionsBuilder<BolidContext>()
            .UseSqlite($"Data Source={file}", o => o.MigrationsAssembly("dralaria.driver.bolid")).Options;
        // The schema is migrated in its own context, which is disposed before the repository opens
        // pooled contexts on the same file.
        using (var context = new BolidContext(options))
            context.Database.Migrate();
        using var repository = new BolidRepository(NullLogger<BolidRepository>.Instance, new PooledDbContextFactory<BolidContext>(options));
        Guid[] devices = [Guid.NewGuid(), Guid.NewGuid()];
        // Zip pairs the first device with outer id 7 and the second with 9. Each device is stored
        // before its link.
        foreach (var (device, outer) in devices.Zip([7, 9]))
        {
            await repository.UpdateDevice(new BolidDevice { BolidDeviceId = device, Address = $"10.0.0.{outer}" }, default);
            await repository.UpdateLink(x => x.BolidPersonLinks, new BolidPersonLink { BolidDeviceId = device, InnerId = "person1", OuterId = outer }, default);
        }
        foreach (var (device, outer) in devices.Zip([7, 9]))
            Assert.Equal(outer, (await repository.GetLink<BolidPersonLink>(device, x => x.BolidPersonLinks, x => x.InnerId == "person1", default)).Result.OuterId);
    }

    [Fact]
    public void A_rolled_back_link_table_keys_this_systems_identifiers()
    {
        var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "bolid.db");
        using var context = new BolidContext(new DbContextOptionsBuilder<BolidContext>()
            .UseSqlite($"Data Source={file}", o => o.MigrationsAssembly("dralaria.driver.bolid")).Options);
        context.Database.Migrate();
        // One device with two links in one table.
        var device = new BolidDevice { BolidDeviceId = Guid.NewGuid(), Address = "127.0.0.1" };
        device.People.Add(new BolidPersonLink { InnerId = "person1", OuterId = 1 });
        device.People.Add(new BolidPersonLink { InnerId = "person2", OuterId = 2 });
        context.BolidDevices.Add(device);
        context.SaveChanges();
        // Migrating down to ReplaceLastEvent takes the table back to its older columns while the
        // two rows stay.
        context.GetService<IMigrator>().Migrate("20251009154244_ReplaceLastEvent");
        // SqlQueryRaw with a scalar type reads a column named Value, hence the alias. The old
        // IntellectId column is expected to hold person1 and person2.
        Assert.Equal(["person1", "person2"], context.Database
            .SqlQueryRaw<string>("SELECT \"IntellectId\" AS \"Value\" FROM \"BolidPersonLinks\"").AsEnumerable().Order());
    }
}
