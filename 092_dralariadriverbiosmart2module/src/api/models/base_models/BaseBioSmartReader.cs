using dralaria.primitives.poco.interfaces;
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.api.models.base_models;

/// <summary>
/// Base class for biosmart reader.
/// You cannot create an instance of BioSmartReader directly,
/// as this is an abstract class.
/// </summary>
public abstract class BaseBioSmartReader : BaseBioSmartObject
{
    /// <summary>
    /// Adds nothing to BaseBioSmartObject; reader subclasses supply their own behaviour.
    /// </summary>
    public BaseBioSmartReader(BaseBioSmartSdkClient sdkClient,
        uint? serialNumberOfParent) :
        base(sdkClient, serialNumberOfParent)
    {
    }

    public BaseBioSmartReader(IUnit unit) : base(unit)
    {
    }
}
