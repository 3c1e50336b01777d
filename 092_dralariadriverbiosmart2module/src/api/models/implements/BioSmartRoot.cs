/*
 * Internal top-level object whose parameterless constructor creates its own BioSmartRootSdkClient
 * and passes no parent serial.
 */
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.biosmart2.module.api.models.implements;

internal class BioSmartRoot: BaseBioSmartObject
{
    public override string InternalType => "AX_BIOSMART";
    public override string LocalizationNameKey => "object_name_root";
    
    public BioSmartRoot() : base(new BioSmartRootSdkClient(), null)
    {
    }
    
    public BioSmartRoot(IUnit unit) : base(unit)
    {
    }

    protected override Dictionary<int, int> getSysParamsMapByParamId(IUnit unit)
    {
        return new();
    }

    protected override Dictionary<string, int> getSysParamsMapByPropertyName()
    {
        return new();
    }

    /// <summary>
    /// Empty override: nothing is read from the unit's settings, not even by the base class
    /// implementation.
    /// </summary>
    protected override void readPropertyFromSettings(IUnit unit)
    {
    }
}
