/*
 * Reader object built either from a BioSmartRfidSdkClient and its parent's serial number, or from
 * a stored unit.
 */
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.biosmart2.module.api.models.implements;

public class BioSmartProxeReader : BaseBioSmartReader
{
    public override string InternalType => "AX_BIOSMART_PROXE_READER";
    public override string LocalizationNameKey => "object_name_reader";

    public BioSmartProxeReader(BioSmartRfidSdkClient sdkClient, uint? serialNumberOfParent) :
        base(sdkClient, serialNumberOfParent)
    {
    }

    public BioSmartProxeReader(IUnit unit) : base(unit)
    {
    }

    /// <summary>
    /// Both parameter maps are empty, so no system parameters are mapped by id or by property name
    /// for this reader.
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
