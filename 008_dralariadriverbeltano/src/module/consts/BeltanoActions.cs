/*
 * Action name constants for the driver: time sync, state update, controller reboot, and door,
 * guard, siren, anti-passback and biometric device actions.
 */
namespace dralaria.driver.beltano.module.consts
{
    internal static class BeltanoActions
    {
        /// <summary>
        /// nameof makes each value equal to its own identifier, so ACT_OPEN holds "ACT_OPEN", and
        /// renaming a constant changes the string it carries.
        /// </summary>
        internal const string ACT_SYNCHRONIZE_TIME = nameof(ACT_SYNCHRONIZE_TIME);
        internal const string ACT_UPDATE_STATE = nameof(ACT_UPDATE_STATE);

        /// <summary>
        /// These are declared public, but the class is internal, so they are no more visible
        /// outside the assembly than the internal ones.
        /// </summary>
        public const string ACT_REBOOT_CONTROLLER = nameof(ACT_REBOOT_CONTROLLER);

        public const string ACT_BLOCK = nameof(ACT_BLOCK);
        public const string ACT_UNBLOCK = nameof(ACT_UNBLOCK);

        public const string ACT_ARMGUARD = nameof(ACT_ARMGUARD);
        public const string ACT_DISARMGUARD = nameof(ACT_DISARMGUARD);

        public const string ACT_TURN_ON_SIREN = nameof(ACT_TURN_ON_SIREN);
        public const string ACT_TURN_OFF_SIREN = nameof(ACT_TURN_OFF_SIREN);

        public const string ACT_LONG_OPEN = nameof(ACT_LONG_OPEN);
        public const string ACT_OPEN = nameof(ACT_OPEN);
        public const string ACT_CLOSE = nameof(ACT_CLOSE);

        public const string ACT_RESET_ANTI_PASSBACK = nameof(ACT_RESET_ANTI_PASSBACK);

        public const string ACT_RESTART_BIOMETRIC_DEVICE = nameof(ACT_RESTART_BIOMETRIC_DEVICE);
    }
}
