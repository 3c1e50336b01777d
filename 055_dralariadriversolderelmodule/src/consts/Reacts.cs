/*
 * Command names for reactions. Each constant equals its own identifier through nameof, so LOCK is
 * "LOCK", and renaming a constant also changes its string value.
 */
namespace dralaria.driver.solderel.module.consts;

internal static class Reacts
{
    internal const string LOCK = nameof(LOCK);
    internal const string UNLOCK = nameof(UNLOCK);
    internal const string OPEN = nameof(OPEN);
    internal const string ACTIVATE = nameof(ACTIVATE);
    internal const string NORMALIZE = nameof(NORMALIZE);
    internal const string UNLOCK_ALL_DOOR = nameof(UNLOCK_ALL_DOOR);
    internal const string LOCK_ALL_DOOR = nameof(LOCK_ALL_DOOR);
}
