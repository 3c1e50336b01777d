/*
 * State names for units, grouped into connection, lock, door and output states, plus IDLE and
 * UNKNOWN. Each value equals its own identifier through nameof, so renaming a constant changes the
 * string it carries.
 */
namespace dralaria.driver.solderel.module.consts;

internal static class States
{
    internal const string IDLE = nameof(IDLE);
    internal const string UNKNOWN = nameof(UNKNOWN);
    // Connection State
    internal const string CONNECTED = nameof(CONNECTED);
    internal const string DISCONNECTED = nameof(DISCONNECTED);
    // Lock State
    internal const string LOCKED = nameof(LOCKED);
    internal const string UNLOCKED = nameof(UNLOCKED);
    internal const string NORMAL = nameof(NORMAL);
    // Door State
    internal const string OPEN = nameof(OPEN);
    internal const string CLOSED = nameof(CLOSED);
    internal const string HELD = nameof(HELD);
    internal const string FORCED = nameof(FORCED);
    // Output State
    internal const string ACTIVATED = nameof(ACTIVATED);
    internal const string DISABLED = nameof(DISABLED);
}
