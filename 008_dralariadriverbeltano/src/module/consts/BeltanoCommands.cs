/*
 * Command names for Beltano devices: two push-configuration strings, plus one enum each for
 * controller, door, gate, gateway, BeltanoTourniquetCommands and face terminal commands.
 */
namespace dralaria.driver.beltano.module.consts
{
    internal static class BeltanoCommonCommands
    {
        /// <summary>
        /// The string values, such as "PushConfiguration", differ from the constant names.
        /// </summary>
        internal const string PUSH_CONFIGURATION = "PushConfiguration";
        internal const string PUSH_CONFIGURATION_LIGHT = "PushConfigurationLight";
    }

    /// <summary>
    /// No enum here sets its values, so members are numbered from 0 in declaration order; inserting
    /// or reordering a member changes the numbers of all members after it.
    /// </summary>
    public enum BeltanoControllerCommands
    {
        SynchronizeTime,
        RestartController
    }

    public enum BeltanoDoorCommands
    {
        Block,
        Unblock,
        ArmGuard,
        DisarmGuard,
        TurnOnSiren,
        TurnOffSiren,

        LongOpen,
        Open,
        Close,

        ResetAntiPassback,
    }

    public enum BeltanoGateCommands
    {
        OpenEntry,
        OpenExit,
        Open,
        Close,
        LongOpen,
        Block,
        Unblock,

        EmergencyOpen,
        ResetAntiPassback,
    }
    public enum BeltanoGatewayCommands
    {
        OpenEntry,
        OpenExit,
        Close,
        LongOpen,
        Skip,
        Return,
        Block,
        Unblock,
        ResetAntiPassback
    }
    public enum BeltanoTourniquetCommands
    {
        Block,
        Unblock,

        OpenEntry,
        OpenExit,
        Close,
        ResetAntiPassback
    }

    public enum BeltanoFaceTerminalCommands
    {
        /// <summary>
        /// The only member, RestartBiometricDevice1, is 0 and is therefore the type's default.
        /// </summary>
        RestartBiometricDevice1
    }
}
