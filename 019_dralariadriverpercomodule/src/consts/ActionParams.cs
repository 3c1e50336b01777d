/*
 * Holds public string constants used as action parameter keys; unlike the internal key classes,
 * other assemblies can reference them.
 */
using dralaria.primitives.poco.interfaces;
using static System.Net.Mime.MediaTypeNames;

namespace dralaria.driver.perco.module.consts;

public static class ActionParams
{
    public const string TIME = "time";
    public const string OPEN_TYPE = "open_type";
    public const string NEW_MODE = "new_mode";
    public const string DIRECTION = "direction";
}
