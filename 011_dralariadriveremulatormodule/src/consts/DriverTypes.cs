/*
 * Names the emulated driver types as string constants.
 */
namespace dralaria.driver.emulator.module.consts;

/// <summary>
/// Driver type
/// </summary>
public static class DriverTypes
{
    /// <summary>
    /// Each value is "EMULATOR_" followed by the constant's own name, so VERIFIER holds
    /// "EMULATOR_VERIFIER".
    /// </summary>
    public const string VERIFIER = "EMULATOR_VERIFIER";
    public const string FENCE = "EMULATOR_FENCE";
    public const string RADAR = "EMULATOR_RADAR";
    public const string PAD = "EMULATOR_PAD";
    public const string LOCK = "EMULATOR_LOCK";
    /// <summary>
    /// These values differ from LOCK and READER only by the TERN_ part, so every listed type keeps
    /// a unique string.
    /// </summary>
    public const string TERN_LOCK = "EMULATOR_TERN_LOCK";
    public const string READER = "EMULATOR_READER";
    public const string TERN_READER = "EMULATOR_TERN_READER";
    public const string INPUT = "EMULATOR_INPUT";
    public const string OUTPUT = "EMULATOR_OUTPUT";
    public const string LOOP = "EMULATOR_LOOP";
    public const string ZONE_GROUP = "EMULATOR_ZONE_GROUP";
    public const string ZONE = "EMULATOR_ZONE";
    public const string ZONE_DETECTOR = "EMULATOR_ZONE_DETECTOR";
    public const string ROOT = "EMULATOR_ROOT";
}
