/*
 * String constants naming three device kinds: door, turnstile, gates.
 */
namespace RunModule
{
    public static class Constants
    {
        public const string DOOR = "DOOR";
        public const string TURNSTILE = "TURNSTILE";
        public const string GATES = "GATES";
    }
}
