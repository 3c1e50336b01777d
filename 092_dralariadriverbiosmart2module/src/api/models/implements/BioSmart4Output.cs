/*
 * Describes a BioSmart 4 output line: the IO events it can be set to, its type key, and its
 * system-parameter maps. Both maps are empty, so this class links no named parameters to device
 * ids.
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

public class BioSmart4Output : BaseBioSmartOutput
{
    /// <summary>
    /// Returns a new array each time it is read, holding 17 events. The first four match the
    /// BioSmart Proxe output's list; the rest cover identification, blocking, waiting and start-up
    /// states.
    /// </summary>
    public override IOEvent[] AvailableEvents
        => [
            IOEvent.IOE_HACK_CASE,
            IOEvent.IOE_POWER_SUPPLY_FAILED,
            IOEvent.IOE_FIRE_ALARM,
            IOEvent.IOE_BATTERY_LOW,
            IOEvent.IOE_IDENTIFICATION_SUCCESSED,
            IOEvent.IOE_IDENTIFICATION_FAILED,
            IOEvent.IOE_WAIT_FINGERPRINT,
            IOEvent.IOE_HACK_DOOR,
            IOEvent.IOE_USER_BLOCKED,
            IOEvent.IOE_USER_BLOCKED_SCHEDULE,
            IOEvent.IOE_USER_ANTI_PASSBACK,
            IOEvent.IOE_SYSTEM_START,
            IOEvent.IOE_WAIT_WIEGAND,
            IOEvent.IOE_IDENT_PROCESSING,
            IOEvent.IOE_WAIT_FINGER_WIEGAND,
            IOEvent.IOE_USER_BLOCKED_HOLIDAY,
            IOEvent.IOE_FREE_EXIT,
        ];

    public override string InternalType
        => "AX_BIOSMART4_IO_OUTPUT";
    /// <summary>
    /// Takes the BioSmart 4 SDK client, the IOOut value, this output's index and a nullable parent
    /// serial, and passes them all unchanged to the base.
    /// </summary>
    public BioSmart4Output(
        BioSmart4SdkClient sdkClient,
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

    public BioSmart4Output(
        IUnit unit
    ) : base(
        unit
    )
    {
    }
    /// <summary>
    /// Ignores the unit and returns an empty map; the name map below is empty as well.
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
