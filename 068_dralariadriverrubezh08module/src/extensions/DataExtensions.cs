/*
 * Converts Rubezh device records into the platform's model. A device person becomes a Person with
 * only two flags carried over. An event's object type, or a TCO type, becomes the list of internal
 * type names for its units. Hardware is split by parsing its id, so a BCP board maps to the root
 * type and other hardware gets the SU type list.
 */
using dralaria.boilerplate.data.model;

using System.Collections.Generic;

using dralaria.driver.rubezh_08.module.consts;
using static dralaria.driver.rubezh_08.module.transport.Protocol;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class DataExtensions
{
    public static Person ToPerson(this RubezhPerson rubezhPerson)
    {
        var bio = new Bio("", "", "");
        // The first flag is set when bit 4 (mask 0b10000, value 16) of Flags is set, e.g. Flags
        // 0x13 gives true; the third is set only when CheckRules is zero.
        var properties = new Properties(
            (rubezhPerson.Flags & 0b0000_0001_0000) > 0,
            false,
            rubezhPerson.CheckRules == 0, null, null);
        var accessData = new AccessData([], []);
        var customProps = new Dictionary<string, object>();

        // All other fields are empty: empty strings, a zero numeric argument, empty bio and access
        // data, and a default department.
        return new Person("", 0, bio, properties, accessData, new Department(), customProps, []);
    }

    public static string[] ToInternalTypes(this RubezhEvent @event) =>
        ToInternalTypes(@event.RubegObjectType, @event.RubegObject);

    public static string[] ToInternalTypes(this RubegObjectTypes type, RubezhObject rubezhObject)
    {
        switch (type)
        {
            case RubegObjectTypes.ZONE:
                return ["AX_RUBEZH_08_ZONE"];
            case RubegObjectTypes.TCO:
                return Types.GetTcoTypes();
            case RubegObjectTypes.HARDWARE:
                HardwareId hardwareId;
                // If the id cannot be parsed, the object falls through to the SU type list, the
                // same as any non-BCP hardware.
                if (rubezhObject.TryParseHardwareId(out hardwareId) &&
                    hardwareId.HardwareType == RubegHardwareTypes.BCP)
                    return ["AX_RUBEZH_08_ROOT"];
                return Types.GetSuTypes();
            case RubegObjectTypes.TCOGROUP:
                return ["AX_RUBEZH_08_GROUP"];
            case RubegObjectTypes.RSPROGRAM:
                return ["AX_RUBEZH_08_SCRIPT"];
            // These three listed types, and any unmatched type, all resolve to the root type.
            case RubegObjectTypes.USER:
            case RubegObjectTypes.TIMEZONE:
            case RubegObjectTypes.ACCESSLEVEL:
            default:
                return ["AX_RUBEZH_08_ROOT"];
        }
    }

    public static string[] ToInternalTypes(this TCOTypes tcoType)
    {
        switch (tcoType)
        {
            case TCOTypes.ALARM:
                return ["AX_RUBEZH_08_TCO_ALARM"];
            case TCOTypes.PANIC:
                return ["AX_RUBEZH_08_TCO_PANIC"];
            case TCOTypes.FIRE:
                return ["AX_RUBEZH_08_TCO_FIRE"];
            case TCOTypes.TECHNO:
                return ["AX_RUBEZH_08_TCO_TECHNO"];
            case TCOTypes.ED:
                return ["AX_RUBEZH_08_TCO_ED"];
            case TCOTypes.AP:
                return ["AX_RUBEZH_08_TCO_AP"];
            case TCOTypes.TERMINAL:
                return ["AX_RUBEZH_08_TCO_TERMINAL"];
            case TCOTypes.SLUICE:
                return ["AX_RUBEZH_08_TCO_SLUICE"];
            case TCOTypes.ASPT:
                return ["AX_RUBEZH_08_TCO_ASPT"];
            // ANY expands to every concrete TCO type name; unknown values give an empty array.
            case TCOTypes.ANY:
                return ["AX_RUBEZH_08_TCO_ALARM", "AX_RUBEZH_08_TCO_PANIC", "AX_RUBEZH_08_TCO_FIRE", "AX_RUBEZH_08_TCO_TECHNO", "AX_RUBEZH_08_TCO_ED", "AX_RUBEZH_08_TCO_AP", "AX_RUBEZH_08_TCO_TERMINAL", "AX_RUBEZH_08_TCO_SLUICE", "AX_RUBEZH_08_TCO_ASPT"];
            default:
                return [];
        }
    }
}
