/*
 * String command codes grouped by target: door pulse, resume and override commands, and a single
 * panel disconnect command.
 */
namespace dralaria.driver.selnora.module.consts;

public static class Actions
{
    public static class Door
    {
        public const string PULSE = "PULSE";

        public const string RESUME = "RESUME";

        /// <summary>
        /// The OVER_SCH_ and OVER_RES_ groups list the same eight mode suffixes in the same order
        /// as DoorTimeZoneMode, so a mode maps to one constant in each group.
        /// </summary>
        public const string OVER_SCH_LOCKDOWN = "OVER_SCH_LOCKDOWN";

        public const string OVER_SCH_CARD = "OVER_SCH_CARD";

        public const string OVER_SCH_PIN = "OVER_SCH_PIN";

        public const string OVER_SCH_CARDORPIN = "OVER_SCH_CARDORPIN";

        public const string OVER_SCH_CARDANDPIN = "OVER_SCH_CARDANDPIN";

        public const string OVER_SCH_UNLOCK = "OVER_SCH_UNLOCK";

        public const string OVER_SCH_FIRSTCARD = "OVER_SCH_FIRSTCARD";

        public const string OVER_SCH_DUALCARD = "OVER_SCH_DUALCARD";

        public const string OVER_RES_LOCKDOWN = "OVER_RES_LOCKDOWN";

        public const string OVER_RES_CARD = "OVER_RES_CARD";

        public const string OVER_RES_PIN = "OVER_RES_PIN";

        public const string OVER_RES_CARDORPIN = "OVER_RES_CARDORPIN";

        public const string OVER_RES_CARDANDPIN = "OVER_RES_CARDANDPIN";

        public const string OVER_RES_UNLOCK = "OVER_RES_UNLOCK";

        public const string OVER_RES_FIRSTCARD = "OVER_RES_FIRSTCARD";

        public const string OVER_RES_DUALCARD = "OVER_RES_DUALCARD";
    }//Door

    public static class Panel
    {
        /// <summary>
        /// Panel's only action; like every constant here, its string equals its name.
        /// </summary>
        public const string DISCONNECT = "DISCONNECT";
    }//Panel
}
