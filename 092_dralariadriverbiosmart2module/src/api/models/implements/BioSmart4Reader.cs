/*
 * Reader attached to a BioSmart 4. It supplies its type and localization keys and two empty
 * system-parameter maps, so it links no named parameters to device ids.
 */
namespace dralaria.driver.biosmart2.module.api.models.implements;

using boilerplate.data.enumeration;

using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

using dralaria.driver.biosmart2.module.extensions;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.api.models.base_models;

using System.Collections.Generic;

/// <summary>BioSmart4のリーダー</summary>
public class BioSmart4Reader : BaseBioSmartReader
{
    /// <summary>
    /// Takes the base SDK client type rather than BioSmart4SdkClient, so any BaseBioSmartSdkClient
    /// subtype is accepted. The parent serial may be null.
    /// </summary>
    public BioSmart4Reader(BaseBioSmartSdkClient sdkClient, uint? serialNumberOfParent)
        : base(sdkClient, serialNumberOfParent)
    {
    }

    public BioSmart4Reader(IUnit unit)
        : base(unit)
    {
    }

    public override string InternalType
        => "AX_BIOSMART_4_READER";

    public override string LocalizationNameKey
        => "object_name_biosmart4_reader";
    /// <summary>
    /// Ignores the unit and returns an empty map, as the name map below does.
    /// </summary>
    protected override Dictionary<int, int> getSysParamsMapByParamId(IUnit unit)
    {
        return new Dictionary<int, int>();
    }

    protected override Dictionary<string, int> getSysParamsMapByPropertyName()
    {
        return new Dictionary<string, int>();
    }
}
