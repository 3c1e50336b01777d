/*
 * Relay object built from any BioSmart SDK client plus a relay id and parent serial, or from a
 * stored unit.
 */
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.biosmart2.module.api.models.implements;

public class BioSmartProxeRelay : BaseBioSmartRelay
{
    public override string InternalType => "AX_BIOSMART_PROXE_RELAY";

    public BioSmartProxeRelay(BaseBioSmartSdkClient sdkClient, int id, uint? serialNumberOfParent) : base(sdkClient,
        id, serialNumberOfParent)
    {
    }

    public BioSmartProxeRelay(IUnit unit) : base(unit)
    {
    }

    /// <summary>
    /// Both maps are empty, so no system parameters are mapped for this relay by id or by property
    /// name.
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
