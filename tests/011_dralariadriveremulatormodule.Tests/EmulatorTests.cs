using System.Net;
using System.Net.Http.Json;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.primitives;
using dralaria.primitives.extension;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Xunit;

namespace dralaria.driver.emulator.tests;

public class EmulatorTests
{
    private const string Zone1 = "emulator/EMULATOR_ZONE_GROUP.1/EMULATOR_ZONE.1";
    private const string Group1 = "emulator/EMULATOR_ZONE_GROUP.1";

    [Fact]
    public async Task UnitTypesAreListed()
    {
        await using var host = new EmulatorHost();

        var tree = await host.Context.GetService<IMetaProviderFactory>()!.Create(host.Driver.GetType()).GetTree(CancellationToken.None);

        Assert.Equal("EMULATOR_ROOT", tree.Root.InternalType);
        Assert.Equal(["EMULATOR_PAD", "EMULATOR_LOCK", "EMULATOR_TERN_LOCK", "EMULATOR_FENCE", "EMULATOR_RADAR", "EMULATOR_LOOP",
                      "EMULATOR_ZONE_GROUP", "EMULATOR_VERIFIER"], tree.Root.Units.Select(x => x.InternalType));
        Assert.Equal(["EMULATOR_ZONE", "EMULATOR_ZONE_DETECTOR", "EMULATOR_INPUT", "EMULATOR_OUTPUT"],
                     tree.Root.Units.Single(x => x.InternalType == "EMULATOR_ZONE_GROUP").Units.Select(x => x.InternalType));
    }

    [Fact]
    public async Task DeviceIsCreatedAndItsConfigurationDownloadedIntoTheTree()
    {
        await using var host = new EmulatorHost();

        var units = await host.Start();

        var uids = units.Select(x => x.unit.Uid).Where(x => x != EmulatorHost.Uid).ToHashSet();
        Assert.Contains("emulator/EMULATOR_LOCK.1/EMULATOR_READER.1", uids);
        Assert.Contains(Zone1, uids);
        Assert.Contains("emulator/EMULATOR_ZONE_GROUP.2/EMULATOR_OUTPUT.2", uids);
        Assert.Contains("emulator/EMULATOR_VERIFIER.1", uids);
        var summary = units.Last().unit.Properties.Single(x => x.Id == "type_group").ValuePropertiesGroup;
        Assert.Equal(2, summary.Single(x => x.Id == "zonegroup").Value);
        Assert.Equal(Zone1, (await host.Driver.GetElement(Zone1))!.Uid);
    }
}
