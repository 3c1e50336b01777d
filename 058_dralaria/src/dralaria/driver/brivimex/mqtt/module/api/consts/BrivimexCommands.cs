using Microsoft.VisualBasic;

namespace dralaria.driver.brivimex.mqtt.module.api.consts
{
    /// <summary>
    /// Command names are matched as exact strings, so changing a value breaks any sender or handler
    /// using the old text. Direction0 and Direction1 variants target one passage direction and
    /// match BrivimexDirection. The timed variants are a separate command set from the plain open
    /// commands.
    /// </summary>
    public class BrivimexCommands
    {
        public const string OPEN_DOOR = "OPEN_BRIVIMEX_DOOR";
        public const string OPEN_DIRECTION0_DOOR = "OPEN_DIRECTION0_BRIVIMEX_DOOR";
        public const string OPEN_DIRECTION1_DOOR = "OPEN_DIRECTION1_BRIVIMEX_DOOR";
        public const string OPEN_TIMED_DOOR = "OPEN_TIMED_BRIVIMEX_DOOR";
        public const string OPEN_TIMED_DIRECTION0_DOOR = "OPEN_TIMED_DIRECTION0_BRIVIMEX_DOOR";
        public const string OPEN_TIMED_DIRECTION1_DOOR = "OPEN_TIMED_DIRECTION1_BRIVIMEX_DOOR";
        public const string CLOSE_DOOR = "CLOSE_BRIVIMEX_DOOR"; 
        public const string CLOSE_DIRECTION0_DOOR = "CLOSE_DIRECTION0_BRIVIMEX_DOOR";
        public const string CLOSE_DIRECTION1_DOOR = "CLOSE_DIRECTION1_BRIVIMEX_DOOR";
        public const string RELATIVE_ON_DOOR = "RELATIVE_ON_BRIVIMEX_DOOR";
        public const string RELATIVE_OFF_DOOR = "RELATIVE_OFF_BRIVIMEX_DOOR";
        public const string ABSOLUTE_ON_DOOR = "ABSOLUTE_ON_BRIVIMEX_DOOR";
        public const string ABSOLUTE_OFF_DOOR = "ABSOLUTE_OFF_BRIVIMEX_DOOR";
        public const string EMERGENCY_ON_DOOR = "EMERGENCY_ON_BRIVIMEX_DOOR";
        public const string EMERGENCY_OFF_DOOR = "EMERGENCY_OFF_BRIVIMEX_DOOR";
        public const string GUARD_ON_DOOR = "GUARD_ON_BRIVIMEX_DOOR";
        public const string GUARD_OFF_DOOR = "GUARD_OFF_BRIVIMEX_DOOR";
    }
}
