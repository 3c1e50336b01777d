/// <summary>
/// String keys for core error messages, held as internal constants visible only inside this
/// assembly. Each value is its constant's name in lower case, for example CORE_ERROR_LYNX holds
/// core_error_lynx. All 22 constants follow that pattern, and no two share a value. Because they
/// are const, the compiler copies each value into every place that uses it. So a use site carries
/// the text itself, not a reference to this class.
/// </summary>
internal static class Localizations
{
    internal const string CORE_ERROR_LYNX = "core_error_lynx";
    internal const string CORE_ERROR_ERIDANUS = "core_error_eridanus";
    internal const string CORE_ERROR_CASSIOPEIA = "core_error_cassiopeia";
    internal const string CORE_ERROR_LEO = "core_error_leo";
    internal const string CORE_ERROR_SCORPIUS = "core_error_scorpius";
    internal const string CORE_ERROR_CRUX = "core_error_crux";
    internal const string CORE_ERROR_CANCER = "core_error_cancer";
    internal const string CORE_ERROR_ANDROMEDA = "core_error_andromeda";
    internal const string CORE_ERROR_TAURUS = "core_error_taurus";
    internal const string CORE_ERROR_SAGITTARIUS = "core_error_sagittarius";
    internal const string CORE_ERROR_LYRA = "core_error_lyra";
    internal const string CORE_ERROR_SERPENS = "core_error_serpens";
    internal const string CORE_ERROR_AQUARIUS = "core_error_aquarius";
    internal const string CORE_ERROR_CORVUS = "core_error_corvus";
    internal const string CORE_ERROR_DRACO = "core_error_draco";
    internal const string CORE_ERROR_PERSEUS = "core_error_perseus";
    internal const string CORE_ERROR_PEGASUS = "core_error_pegasus";
    internal const string CORE_ERROR_ORION = "core_error_orion";
    internal const string CORE_ERROR_HYDRA = "core_error_hydra";
    internal const string CORE_ERROR_VELA = "core_error_vela";
    internal const string CORE_ERROR_AQUILA = "core_error_aquila";
    internal const string CORE_ERROR_CAPRICORNUS = "core_error_capricornus";
}
