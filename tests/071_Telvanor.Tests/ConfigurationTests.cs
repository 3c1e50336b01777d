using dralaria.driver.streletz.configuration;
using dralaria.driver.streletz.module.api;
using dralaria.driver.streletz.module.utils;
using dralaria.primitives.@extension;
using dralaria.primitives.consts;
using dralaria.primitives.poco;

namespace dralaria.driver.streletz.tests;

/// <summary>
/// The rules the download and the actions rest on: the configuration XML, the unit type of each
/// element type, the object id a unit carries, and which connection errors are retried.
/// </summary>
public class ConfigurationTests
{
    private static readonly Guid A = Guid.Parse("00000000-0000-0000-0000-00000000000a");
    private static readonly Guid B = Guid.Parse("00000000-0000-0000-0000-00000000000b");

    [Fact]
    public void Configuration_xml_builds_the_tree_and_rejects_broken_documents()
    {
        // A child listed before its parent is still attached; an element whose parent is not in the
        // document becomes a root; integer attributes are read as numbers.
        var roots = ConfigurationSerializer.Deserialize($"""
            <Configuration>
              <Element Id="{B}" ParentId="{A}" NodeType="104" Address="2" Description="Zone 1" UID="0042" />
              <Element Id="{A}" NodeType="102" Address="1" Description="Segment 1"><Permissions Arm="true" /></Element>
              <Element Id="{Guid.NewGuid()}" ParentId="{Guid.NewGuid()}" NodeType="99999" Address="" />
            </Configuration>
            """);
        Assert.Equal(2, roots.Count);
        var segment = roots.Single(r => r.Id == A);
        Assert.Equal(("AX_STRELETZ_SEGMENT", true), (segment.GetInternalType(), segment.Permissions.Arm));
        var zone = Assert.Single(segment.Children);
        Assert.Equal(("AX_STRELETZ_PARTITION", (object)42), (zone.GetInternalType(), zone.OptionalFields["UID"]));
        Assert.Null(roots.Single(r => r.Id != A).GetInternalType());

        Assert.Throws<ArgumentException>(() => ConfigurationSerializer.Deserialize(" "));
        Assert.Throws<FormatException>(() => ConfigurationSerializer.Deserialize("<C><Element Id=\"x\" NodeType=\"1\" /></C>"));
        Assert.Throws<ArgumentException>(() => ConfigurationSerializer.Deserialize(
            $"<C><Element Id=\"{A}\" NodeType=\"1\" /><Element Id=\"{A}\" NodeType=\"2\" /></C>"));
    }

    [Fact]
    public void Unit_object_id_prefers_strelezid_then_id_and_is_empty_when_unreadable()
    {
        IxrarenUnit Unit(Dictionary<string, object> settings) => new("u", "AX_STRELETZ_PARTITION", "u", UnitType.Area, settings.CreateSettings());
        Assert.Equal(A, Unit(new() { ["strelezid"] = A.ToString(), ["id"] = B.ToString() }).GetDeviceId());
        Assert.Equal(B, Unit(new() { ["strelezid"] = " ", ["id"] = B.ToString() }).GetDeviceId());
        Assert.Equal(Guid.Empty, Unit(new() { ["strelezid"] = "zone 1" }).GetDeviceId());
    }

    [Fact]
    public void Only_connection_losses_anywhere_in_the_chain_are_transient()
    {
        Assert.True(StreletzConnectionErrors.IsTransient(new Exception("call failed", new InvalidOperationException("Connection was not connected"))));
        Assert.True(StreletzConnectionErrors.IsTransient(new Exception("No connection")));
        Assert.False(StreletzConnectionErrors.IsTransient(new InvalidOperationException("Incorrect login or password")));
    }
}
