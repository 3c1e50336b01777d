/*
 * These tests check the AutoMapper profiles and the request factory that the access-manager client
 * registers, using one service provider built for the whole class. Most tests map a domain record
 * out to a protobuf descriptor, assert the wire fields, then map it back and compare the result
 * with the original, so a change to either direction of a mapping shows up. The provider is built
 * from in-memory configuration that sets the person page size and the photo include, which the
 * request and registration tests read back. No endpoint is configured, so the clients are resolved
 * without a server.
 */
using AutoMapper;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.lib.am.client.module;
using dralaria.lib.core.module.containers;
using dralaria.lib.am.client.module.access_manager;
using dralaria.lib.am.client.module.access_manager.options;
using Ixraren.Am;
using IdentifierType = Ixraren.Am.IdentifierType;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Options;
using System.Text.Json;
using MetaRangeConstraint = dralaria.primitives.dto.meta.RangeConstraint;
using Timezone = dralaria.boilerplate.data.model.Timezone;

namespace dralaria.lib.am.client.Tests;

public class AmClientTests
{
    /// <summary>
    /// This is built once when the class is first used and shared by every test, including the
    /// scope in the registration test.
    /// </summary>
    private static readonly ServiceProvider services = build();

    private static ServiceProvider build()
    {
        // Only the person list settings are given here, page size 25 and no photo; the people
        // request test shows IncludeLevels true although nothing here sets it.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["AmConfiguration:ListRequestConfiguration:Person:PageSize"] = "25",
            ["AmConfiguration:ListRequestConfiguration:Person:Includes:IncludePhoto"] = "false",
        }).Build();
        var collection = new ServiceCollection().AddLogging();
        collection.ConfigureCoreDralariaServices(config);
        collection.AddAmGrpcClient(config);
        return collection.BuildServiceProvider();
    }

    /// <summary>
    /// The mapper is resolved from the shared provider on each use.
    /// </summary>
    private static IMapper mapper => services.GetRequiredService<IMapper>();

    private static Dictionary<string, object> parameters(params (string Key, object Value)[] items) =>
        items.ToDictionary(x => x.Key, x => x.Value);

    /// <summary>
    /// Expected codes are the hex of the card's parts: Wiegand(0x12, 0xABCD) gives "12ABCD", the
    /// facility followed by the number padded to four digits, and the smart card's "26" read as
    /// decimal gives "1A". The last Wiegand argument, 3 or 4, goes with the 26- and 32-bit types.
    /// </summary>
    public static TheoryData<IIdentifier, IdentifierType, string> Cards => new()
    {
        { new Identifier<Wiegand>("w26", 0, "card", true, false, [], [], parameters(), new Wiegand(0x12, 0xABCD, 3)), IdentifierType.Wiegand26, "12ABCD" },
        { new Identifier<Wiegand>("w32", 0, "card", false, true, [], [], parameters(), new Wiegand(0x1234, 0xABCD, 4)), IdentifierType.Wiegand32, "1234ABCD" },
        { new Identifier<SmartCard>("m7", 0, "card", false, false, [], [], parameters(), new SmartCard(7, "26", "", "")), IdentifierType.Mifare7, "1A" },
        { new Identifier<TouchMemory>("tm", 0, "key", false, false, [], [], parameters(("floor", 3)), new TouchMemory("00AB")), IdentifierType.TouchMemory, "00AB" },
    };

    [Theory]
    [MemberData(nameof(Cards))]
    public void Identifier_CardGoesOutAsTypedCodeAndComesBackAsTheSameCard(IIdentifier card, IdentifierType type, string code)
    {
        // The descriptor carries the type as an int and the card as a string code.
        var descriptor = mapper.Map<IdentifierDescriptor>(card);

        Assert.Equal((int)type, descriptor.Identifier.Type);
        Assert.Equal(code, descriptor.Identifier.Code);

        var back = mapper.Map<IIdentifier>(descriptor);

        // Besides Equals, the uid, both flags and the extra parameters (the floor on the key) must
        // survive the round trip.
        Assert.True(back.Equals(card));
        Assert.Equal((card.Uid, card.Blocked, card.AntiPassBack), (back.Uid, back.Blocked, back.AntiPassBack));
        Assert.Equal(card.AdditionalParams, back.AdditionalParams);
    }

    [Fact]
    public void Identifier_UnknownTypeKeepsTheCodeAndABadCardCodeFails()
    {
        // Type 99 matches no known type and maps to Unknown with its code kept, while a PIN keeps
        // its digits as a string.
        var unknown = mapper.Map<IIdentifier>(new IdentifierDescriptor { Id = "u", Identifier = new Identifier { Code = "XYZ", Type = 99 } });
        var pin = mapper.Map<IIdentifier>(new IdentifierDescriptor { Id = "p", Identifier = new Identifier { Code = "1234", Type = (int)IdentifierType.Pin } });

        Assert.Equal(new Unknown("XYZ"), Assert.IsType<Identifier<Unknown>>(unknown).Id);
        Assert.Equal(new Pin("1234"), Assert.IsType<Identifier<Pin>>(pin).Id);
        // A Wiegand26 code that is not hex fails with FormatException rather than mapping to
        // Unknown.
        Assert.Throws<FormatException>(() => mapper.Map<IIdentifier>(
            new IdentifierDescriptor { Identifier = new Identifier { Code = "0xZZ", Type = (int)IdentifierType.Wiegand26 } }));
    }

    [Fact]
    public void Interval_KeepsOnlyTheTimeOfDayAndTheLowEightMaskBits()
    {
        // Monday and Friday are expected to give mask 0x11, which is bits 0 and 4.
        var interval = new TimezoneInterval("i1", "work", ActiveDay.Monday | ActiveDay.Friday,
            new DateTime(2024, 5, 6, 8, 30, 15, 500), new DateTime(2024, 5, 6, 17, 0, 0));

        var descriptor = mapper.Map<IntervalDescriptor>(interval);

        // The 500 ms are dropped, so nanos come out as 0, while hours, minutes and seconds are
        // kept.
        Assert.Equal((8, 30, 15, 0), (descriptor.StartedAt.Hours, descriptor.StartedAt.Minutes, descriptor.StartedAt.Seconds, descriptor.StartedAt.Nanos));
        Assert.Equal(0x11, descriptor.DailyMask);

        // A ninth bit is set here; 0x17F comes back as 0x7F, only the low eight bits.
        descriptor.DailyMask = 0x17F;
        var back = mapper.Map<TimezoneInterval>(descriptor);

        Assert.Equal((ActiveDay)0x7F, back.Days);
        // Back on the model, the times sit on 0001-01-01, since only the time of day was sent.
        Assert.Equal((new DateTime(1, 1, 1, 8, 30, 15), new DateTime(1, 1, 1, 17, 0, 0)), (back.Begin, back.End));
    }

    [Fact]
    public void ShiftInterval_SendsTheStartDayApartFromTheTimesAndRefusesAnUnsetDay()
    {
        // The shift's start includes 23:10, and its begin and end lie on another day; only the
        // start's date and the two times of day are sent.
        var shift = new TimezoneShiftworkInterval("s1", "night", 4, new DateTime(2024, 2, 29, 23, 10, 0),
            new DateTime(2024, 1, 1, 22, 0, 0), new DateTime(2024, 1, 1, 6, 0, 0));

        var descriptor = mapper.Map<ShiftIntervalDescriptor>(shift);

        Assert.Equal((2024, 2, 29), (descriptor.StartedDay.Year, descriptor.StartedDay.Month, descriptor.StartedDay.Day));
        Assert.Equal((22, 6), (descriptor.StartedAt.Hours, descriptor.EndedAt.Hours));

        var back = mapper.Map<TimezoneShiftworkInterval>(descriptor);

        // The round trip moves the start to midnight and the begin and end onto 0001-01-01; 22:00
        // to 06:00 is kept as given, with the end before the begin.
        Assert.Equal(shift with { Start = new DateTime(2024, 2, 29), Begin = new DateTime(1, 1, 1, 22, 0, 0), End = new DateTime(1, 1, 1, 6, 0, 0) }, back);
        // An empty date has year, month and day all 0, and mapping it back fails with
        // ArgumentOutOfRangeException.
        descriptor.StartedDay = new Google.Type.Date();
        Assert.Throws<ArgumentOutOfRangeException>(() => mapper.Map<TimezoneShiftworkInterval>(descriptor));
    }

    [Fact]
    public void Timezone_WeeklyScheduleWinsAndParamsSplitIntoFields()
    {
        var interval = new TimezoneInterval("i1", "day", ActiveDay.Monday, new DateTime(1, 1, 1, 9, 0, 0), new DateTime(1, 1, 1, 18, 0, 0));
        var shift = new TimezoneShiftworkInterval("s1", "shift", 2, new DateTime(2024, 1, 1), new DateTime(1, 1, 1, 8, 0, 0), new DateTime(1, 1, 1, 20, 0, 0));
        // Both a weekly interval and a shift are set, but the descriptor holds only one schedule
        // kind.
        var timezone = new Timezone("tz1", 0, "office", [interval], [shift],
            parameters(("external_id", "ext-7"), ("dralaria_source", "device-1"), ("floor", 3)));

        var descriptor = mapper.Map<TimezoneDescriptor>(timezone);

        // The weekly schedule is chosen over the shifts, so the shift is lost on the way back, as
        // the asserts below show.
        Assert.Equal(TimezoneDescriptor.ScheduleOneofCase.WeeklySchedule, descriptor.ScheduleCase);
        // external_id and dralaria_source move to their own fields, and only floor is left as an
        // extended parameter, with its int in ValueInt32.
        Assert.Equal(("ext-7", "device-1"), (descriptor.ExternalId, descriptor.Source));
        var param = Assert.Single(descriptor.ExtendedParams);
        Assert.Equal(("floor", 3), (param.PropertySchemaId, param.ValueInt32));

        var back = mapper.Map<Timezone>(descriptor);

        Assert.Equal(interval, Assert.Single(back.Intervals));
        Assert.Empty(back.ShiftworkIntervals);
        // Back on the model, the fields are folded into AdditionalParams again; the two sides are
        // compared sorted by key.
        Assert.Equal(timezone.AdditionalParams.OrderBy(x => x.Key), back.AdditionalParams.OrderBy(x => x.Key));

        // With no intervals, the shifts are sent and come back.
        var shiftOnly = mapper.Map<TimezoneDescriptor>(timezone with { Intervals = [] });
        Assert.Equal(shift, Assert.Single(mapper.Map<Timezone>(shiftOnly).ShiftworkIntervals));
        // The all-f id maps back to Timezone.Always.
        Assert.Equal(Timezone.Always.Uid, mapper.Map<Timezone>(new TimezoneDescriptor { Id = "ffffffff-ffff-ffff-ffff-ffffffffffff" }).Uid);
    }

    [Fact]
    public void Person_KnownParamsGoToTheirFieldsAndTheRestComeBackKeyedByTheirScheme()
    {
        var card = new Identifier<Wiegand>("c", 0, "", false, false, [], [], parameters(), new Wiegand(1, 0xFF, 3));
        var pin = new Identifier<Pin>("pin", 0, "", new Pin("4321"));
        // Begin has Local kind and must come back as the same value.
        var person = new Person("p-1", 7, new Bio("Anna", "Lind", ""),
            new Properties { IsBlocked = true, Begin = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Local) },
            new AccessData([], [card, pin]), new Department(),
            parameters(("email", "a@b.c"), ("external_id", "e-1"), ("hikvision_user_type", 2)), []);

        var descriptor = mapper.Map<PersonDescriptor>(person);

        // email and external_id fill their own fields and Blocked comes from IsBlocked; the one
        // remaining key goes to ExtendedParams.
        Assert.Equal(("a@b.c", "e-1", true), (descriptor.Email, descriptor.ExternalId, descriptor.Blocked));
        Assert.Equal("hikvision_user_type", Assert.Single(descriptor.ExtendedParams).PropertySchemaId);
        // The card goes to Identifiers as "100FF", which is facility 1 followed by 0xFF padded to
        // 00FF, while the PIN goes to PinCodes.
        Assert.Equal("100FF", Assert.Single(descriptor.Identifiers).Identifier.Code);
        Assert.Equal("4321", Assert.Single(descriptor.PinCodes).Code);

        descriptor.ExtendedParams.Add(new PropertyValueDescriptor { PropertySchemaId = "email", ValueString = "old@b.c" });
        var back = mapper.Map<Person>(descriptor);

        Assert.Equal((2, "a@b.c", "e-1"), (back.AdditionalParams["hikvision_user_type"], back.AdditionalParams["email"], back.AdditionalParams["external_id"]));
        Assert.Equal((person.Properties.Begin, true), (back.Properties.Begin, back.Properties.IsBlocked));
        // The card and the PIN both come back in the single identifier list.
        Assert.Equal(2, back.AccessData.Identifiers.Count(x => x.Equals(card) || x.Equals(pin)));

        // A modified copy of the mapped properties leaves the original's current values as they were.
        var unblocked = back.Properties with { IsBlocked = false };
        Assert.Equal((true, false), ((bool)back.Properties.GetCurrentValues()["IsBlocked"], (bool)unblocked.GetCurrentValues()["IsBlocked"]));
    }

    [Fact]
    public void RangeConstraint_JsonEndsShareTheNarrowestFieldAndNonNumbersLeaveThemUnset()
    {
        // 5000000000 is beyond the Int32 range, and null is not a number.
        var json = JsonDocument.Parse("[0, 5000000000, null]").RootElement;

        // Both ends use the Int64 fields because the max needs them, even though 0 alone would fit
        // a narrower field.
        var wide = mapper.Map<RangeConstraint>(new MetaRangeConstraint(json[0], json[1], json[0]));
        var unset = mapper.Map<RangeConstraint>(new MetaRangeConstraint(json[2], json[2], json[2]));

        Assert.Equal((0L, 5000000000L), (wide.MinInt64, wide.MaxInt64));
        // Ends that are not numbers leave both oneofs at None instead of failing.
        Assert.Equal((RangeConstraint.MinOneofCase.None, RangeConstraint.MaxOneofCase.None), (unset.MinCase, unset.MaxCase));
    }

    [Fact]
    public void PeopleRequest_PagesByTheGivenTokenAndFiltersByTheProbe()
    {
        var factory = services.GetRequiredService<IRequestFactory>();
        var card = new Identifier<Wiegand>("c", 0, "", false, false, [], [], parameters(), new Wiegand(1, 0xFF, 3));
        var person = new Person("p-1", 42, new Bio("Anna", "", " "), new Properties(), new AccessData([], [card]),
            new Department(), parameters(("external_id", "e-1")), []);

        // The first argument is the offset and the second the page size, as the token shows.
        var request = factory.CreatePeopleRequest(100, 50, person);

        Assert.Equal((50, 100), (request.Token.PageSize, request.Token.PageOffset));
        Assert.False(request.Includes.IncludePhoto);
        Assert.True(request.Includes.IncludeLevels);
        var strings = request.GroupFilter.FilterConstraint.Where(x => x.StringGroup != null).Select(x => x.StringGroup.And.Single());
        // Each filled probe field becomes its own string group, in this order; the empty and blank
        // name parts add no filter.
        Assert.Equal(["id=p-1", "name=Anna", "external_id=e-1"], strings.Select(x => $"{x.Id}={x.Value}"));
        var serial = request.GroupFilter.FilterConstraint.Single(x => x.NumericGroup != null).NumericGroup.And.Single();
        // The serial number is matched numerically, as serial_id equal to 42 held as a long.
        Assert.Equal(("serial_id", FieldNumericComparator.Equals, 42L), (serial.Id, serial.Comparator, serial.IntValue));
        Assert.Equal("100FF", Assert.Single(request.IdentifierFilter).Identifier);

        // Without a probe, no group or identifier filters are built.
        var all = factory.CreatePeopleRequest(0, 25);
        Assert.Empty(all.GroupFilter.FilterConstraint);
        Assert.Empty(all.IdentifierFilter);
    }

    [Fact]
    public async Task Registration_BindsTheOptionsAndGivesDetachedClientsWithoutAnEndpoint()
    {
        using var scope = services.CreateScope();

        // The bound options show the page size from the in-memory configuration.
        Assert.Equal(25, scope.ServiceProvider.GetRequiredService<IOptions<AmOptions>>().Value.ListRequestConfiguration.Person.PageSize);
        // With no endpoint configured, a passage call returns an empty result and the health check
        // reports Unhealthy instead of throwing.
        var passages = await scope.ServiceProvider.GetRequiredService<PassageClient>().Pass(new Ixraren.Am.Internal.PassageRequest(), CancellationToken.None);
        Assert.Empty(passages.Uuids);
        var health = await scope.ServiceProvider.GetRequiredService<HealthClient>().Check(CancellationToken.None);
        Assert.Equal(HealthStatus.Unhealthy, health.Status);
    }
}
