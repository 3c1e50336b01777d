/*
 * Controller object typed "AX_BIOSMART_UNIPASS2", built only from a BioSmartUnipass2SdkClient plus
 * a parent serial, or from a stored unit.
 */
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.biosmart2.module.api.models.implements;

public class BioSmartUnipass2 : BaseBioSmartController
{
    public override string InternalType => "AX_BIOSMART_UNIPASS2";
    public override string LocalizationNameKey => "object_name_unipass2";

    public BioSmartUnipass2(BioSmartUnipass2SdkClient sdkClient, uint? serialNumberOfParent) : base(sdkClient, serialNumberOfParent)
    {
    }

    public BioSmartUnipass2(IUnit unit) : base(unit)
    {
    }

    /// <summary>
    /// Both maps are empty, so no system parameters are mapped by id or by property name.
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
