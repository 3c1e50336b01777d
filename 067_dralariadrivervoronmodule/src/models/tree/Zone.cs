/*
 * Defines a zone unit, registered as a Sensor, that tracks connection and two alarm-related state
 * pairs.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.voron.module.models.tree;

internal partial class Zone : UnitBase
{
    /// <summary>
    /// Three pairs of state names, rebuilt on each read.
    /// </summary>
    private static string[][] _binds => new[]
    {
        new[] { "CONNECTED", "DISCONNECTED"},
        new[] { "ALARM_-1", "ALARM_0" },
        new[] { "ALARM", "NORMAL" },
    };

    internal Zone(string uid, string name, ISettings settings)
        : base(uid, "AX_VORON_SENSOR", name, settings, UnitType.Sensor, _binds)
    {
    }
}
