/*
 * Describes an output line on a BioSmart Proxe: its type key, the four IO events it offers, and
 * empty system-parameter maps, so it links no named parameters to ids.
 */
namespace dralaria.driver.biosmart2.module.api.models.implements;

using boilerplate.data.enumeration;

using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

using static dralaria.driver.biosmart2.module.dsdk.DeviceSDK;
using dralaria.driver.biosmart2.module.extensions;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.api.models.base_models;

using System.Collections.Generic;

public class BioSmartProxeOutput : BaseBioSmartOutput
{
    public override string InternalType
        => "AX_BIOSMART_PROXE_IO_OUTPUT";

    /// <summary>
    /// Returns a new four-item array each time it is read. These four events are also the first
    /// four of the BioSmart 4 output's seventeen.
    /// </summary>
    public override IOEvent[] AvailableEvents
        => [
            IOEvent.IOE_HACK_CASE,
            IOEvent.IOE_POWER_SUPPLY_FAILED,
            IOEvent.IOE_FIRE_ALARM,
            IOEvent.IOE_BATTERY_LOW,
        ];

    public BioSmartProxeOutput(
        BioSmartProxeSdkClient sdkClient,
        IOOut output,
        int index,
        uint? serialNumberOfParent
    ) : base(
        sdkClient,
        output,
        index,
        serialNumberOfParent
    )
    {
    }

    public BioSmartProxeOutput(
        IUnit unit
    ) : base(
        unit
    )
    {
    }
    /// <summary>
    /// Ignores the unit and returns an empty map; the name map below is empty too.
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
