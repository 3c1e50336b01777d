/*
 * Output of a Unipass2 controller, built from a BioSmartUnipass2SdkClient with an IOOut value and
 * an index, or from a stored unit.
 */
using dralaria.driver.biosmart2.module.api.models.base_models;
using static dralaria.driver.biosmart2.module.dsdk.DeviceSDK;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.biosmart2.module.api.models.implements;

public class BioSmartUnipass2Output: BaseBioSmartOutput
{
    /// <summary>
    /// An empty array, so this output offers no IO events.
    /// </summary>
    public override IOEvent[] AvailableEvents => Array.Empty<IOEvent>();
    public override string InternalType => "AX_BIOSMART_UNIPASS2_IO_OUTPUT";

    public BioSmartUnipass2Output(BioSmartUnipass2SdkClient sdkClient,IOOut output,
        int index, uint? serialNumberOfParent) : base(sdkClient,output, index, serialNumberOfParent)
    {
    }

    public BioSmartUnipass2Output(IUnit unit) : base(unit)
    {
    }

    /// <summary>
    /// Both maps are empty, so no system parameters are mapped for this output.
    /// </summary>
    protected override Dictionary<int, int> getSysParamsMapByParamId(IUnit unit)
    {
        return new();
    }

    protected override Dictionary<string, int> getSysParamsMapByPropertyName()
    {
        return new();
    }
}
