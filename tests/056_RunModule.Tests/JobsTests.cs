using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.sdk_orion.tests;

public class JobsTests
{
    [Fact]
    public async Task Download_brings_the_cores_lines_devices_and_their_states()
    {
        await using var host = await OrionHost.StartAsync();
        var units = await host.Download();
        Assert.Contains("SDK_ORION_ACS_READER:1.1.1.3.1", units.Keys);
        await host.UntilState(units["SDK_ORION_INPUT:1.1.1.2.1"], "STATE0011");
    }
}
