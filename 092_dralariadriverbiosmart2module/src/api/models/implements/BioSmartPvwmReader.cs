/*
 * Reader object typed "AX_BIOSMART_UNIPASS2_PVWM", built from any BioSmart SDK client and a parent
 * serial, or from a stored unit.
 */
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.biosmart2.module.api.models.implements;

public class BioSmartPvwmReader:BaseBioSmartReader
{
    public override string InternalType => "AX_BIOSMART_UNIPASS2_PVWM";
    public override string LocalizationNameKey => "object_name_pvwm";

    public BioSmartPvwmReader(BaseBioSmartSdkClient sdkClient, uint? serialNumberOfParent) : base(sdkClient, serialNumberOfParent)
    {
    }
    
    public BioSmartPvwmReader(IUnit unit) : base(unit)
    {
    }

    /// <summary>
    /// Both parameter maps are empty, so no system parameters are mapped for this reader.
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
