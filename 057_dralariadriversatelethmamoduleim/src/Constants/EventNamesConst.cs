/*
 * Maps each listed IO state to its DdiConst event name. EventsEmulator looks a state up here when
 * publishing an IO event and sends an empty name for any state not in the table.
 */
using dralaria.driver.satel_ethma.module.impl.Enums;

namespace dralaria.driver.satel_ethma.module.impl.Constants;

/// <summary>
/// Some entries reuse connection and object event names, so the LINK_LOST and DISABLED states
/// publish LINK_LOST and DISABLE_OBJ.
/// </summary>
internal class EventNamesConst
{
    /// <summary>
    /// Represents a dictionary of event names associated with IOStateEnum values.
    /// </summary>
    internal static readonly Dictionary<IOStateEnum, string> eventNames = new Dictionary<IOStateEnum, string>
        {
            { IOStateEnum.ON, DdiConst.EVENT_ON },
            { IOStateEnum.OFF, DdiConst.EVENT_OFF },
            { IOStateEnum.NORMAL, DdiConst.EVENT_NORMAL },
            { IOStateEnum.FAILURE, DdiConst.EVENT_FAILURE },
            { IOStateEnum.ALARM, DdiConst.EVENT_ALARM },
            { IOStateEnum.LOCKED, DdiConst.EVENT_LOCKED },
            { IOStateEnum.LINK_LOST, DdiConst.EVENT_LINK_LOST },
            { IOStateEnum.ANALOG_NORMAL, DdiConst.EVENT_ANALOG_NORMAL },
            { IOStateEnum.ANALOG_WARNING, DdiConst.EVENT_ANALOG_WARNING },
            { IOStateEnum.ANALOG_ALARM, DdiConst.EVENT_ANALOG_ALARM },
            { IOStateEnum.DISABLED, DdiConst.EVENT_DISABLED }
        };
}
