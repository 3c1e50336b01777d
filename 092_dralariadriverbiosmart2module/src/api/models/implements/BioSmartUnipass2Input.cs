/*
 * Input of a Unipass2 controller. The index, its localization key and its settings round trip all
 * come from BaseBioSmartInput. This class adds the type name and empty parameter maps.
 */
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.biosmart2.module.api.models.implements;

public class BioSmartUnipass2Input : BaseBioSmartInput
{
    public BioSmartUnipass2Input(IUnit unit) : base(unit)
    {
    }

    public BioSmartUnipass2Input(BioSmartUnipass2SdkClient sdkClient, int index,  uint? serialNumberOfParent) : base(sdkClient, index,  serialNumberOfParent)
    {
    }

    public override string InternalType => "AX_BIOSMART_UNIPASS2_INPUT";

    protected override Dictionary<int, int> getSysParamsMapByParamId(IUnit unit)
    {
        return new();
    }

    protected override Dictionary<string, int> getSysParamsMapByPropertyName()
    {
        return new();
    }
}
