/*
 * Translates driver action ids into controller command names, checks whether a unit may run an
 * action, and wraps commands in HTTP string bodies. Support is checked first, then the command
 * name from GetCommandName is passed to one of the three content builders.
 */
using dralaria.primitives.poco.interfaces;
using System.Collections.Generic;
using System.Net.Http;

namespace dralaria.driver.rubezh_r3.module.models.converters
{
    internal static class CommandExtensions
    {
        /// <summary>
        /// Units of type AX_RUBEZH_R3 and AX_RUBEZH_R3_AREA accept only their four fixed actions.
        /// Any other type is checked by looking up its classguid setting in supportedCommands; a
        /// class uid that is not a key there makes the indexer throw KeyNotFoundException.
        /// </summary>
        internal static bool IsSupportedCommand(this IUnit unit, string actionId,
            Dictionary<string, List<string>> supportedCommands)
        {
            var classUid = unit.Settings.Get("classguid", string.Empty);
            // This is computed for every unit but only used in the default arm. An unknown action
            // yields string.Empty, which is then searched for in the list as is.
            var command = GetCommandName(actionId);

            return unit.InternalType switch
            {
                "AX_RUBEZH_R3" => 
                    actionId is "AX_RUBEZH_R3_RESET_ALARM" or "AX_RUBEZH_R3_RESET_FIRE"
                        or "AX_RUBEZH_R3_RESET_MALFUNCTIONS" or "AX_RUBEZH_R3_RESET_TESTS",
                
                "AX_RUBEZH_R3_AREA" =>
                    actionId is "AX_RUBEZH_R3_SET_GUARD_ZONE" or "AX_RUBEZH_R3_UNSET_GUARD_ZONE"
                        or "AX_RUBEZH_R3_ADD_IGNORE_ZONE" or "AX_RUBEZH_R3_REMOVE_IGNORE_ZONE",
                
                _ => supportedCommands[classUid].Contains(command)
            };
        }

        /// <summary>
        /// Returns string.Empty for any unlisted id. For example, AX_RUBEZH_R3_SET_GUARD_ZONE gives
        /// "Guard:Set", and device actions get a "Control$" prefix.
        /// </summary>
        internal static string GetCommandName(this string actionId) =>
            actionId switch
            {
                //Объект(Unit)
                "AX_RUBEZH_R3_RESET_ALARM" => "ResetAlarm",
                "AX_RUBEZH_R3_RESET_FIRE" => "ResetFire",
                "AX_RUBEZH_R3_RESET_MALFUNCTIONS" => "ResetMalfunctions",
                "AX_RUBEZH_R3_RESET_TESTS" => "ResetTests",
                
                //Зона(Area)
                "AX_RUBEZH_R3_ADD_IGNORE_ZONE" => "Ignore:Add",
                "AX_RUBEZH_R3_REMOVE_IGNORE_ZONE" => "Ignore:Rem",
                "AX_RUBEZH_R3_SET_GUARD_ZONE" => "Guard:Set",
                "AX_RUBEZH_R3_UNSET_GUARD_ZONE" => "Guard:Unset",
                
                //Итем
                "AX_RUBEZH_R3_RUN_DEVICE" => "Control$Run",
                "AX_RUBEZH_R3_STOP_DEVICE" => "Control$Stop",
                "AX_RUBEZH_R3_BLOCK_DEVICE" => "Control$Block",
                "AX_RUBEZH_R3_UNBLOCK_DEVICE" => "Control$Unblock",
                "AX_RUBEZH_R3_ENABLE_DEVICE" => "Control$Enable",
                "AX_RUBEZH_R3_DISABLE_DEVICE" => "Control$Disable",
                "AX_RUBEZH_R3_RUNWODELAY_DEVICE" => "Control$RunWODelay",
                "AX_RUBEZH_R3_AUTOON_DEVICE" => "Control$AutoOn",
                "AX_RUBEZH_R3_AUTOOFF_DEVICE" => "Control$AutoOff",
                "AX_RUBEZH_R3_RUNWITHPARAM_DEVICE" => "Control$RunWithParam",
                "AX_RUBEZH_R3_RUNNODELAY_DEVICE" => "Control$RunNoDelay",
                "AX_RUBEZH_R3_PAUSE_DEVICE" => "Control$Pause",
                "AX_RUBEZH_R3_RESTORE_DEVICE" => "Control$Restore",
                "AX_RUBEZH_R3_LINEBREAK_DEVICE" => "Control$LineBreak",
                "AX_RUBEZH_R3_LINERESTORE_DEVICE" => "Control$LineRestore",
                "AX_RUBEZH_R3_NORMAL_DEVICE" => "Control$Normal",
                "AX_RUBEZH_R3_OPEN_DEVICE" => "Control$Open",
                "AX_RUBEZH_R3_CLOSE_DEVICE" => "Control$Close",
                _ => string.Empty
            };

        /// <summary>
        /// The body is the command text unchanged, so "ResetAlarm" is sent as "ResetAlarm".
        /// </summary>
        internal static StringContent GetResetCommandContent(this string resetCommand) => 
            new StringContent(resetCommand);

        /// <summary>
        /// Calling this on "Guard:Set" with address "5" gives the body "Zone:Guard:Set:5".
        /// </summary>
        internal static StringContent GetZoneCommandContent(this string command, string address) =>
            new StringContent($"Zone:{command}:{address}");

        /// <summary>
        /// Calling this on "Control$Run" with guid g gives the body "Device:GUID:g:Control$Run".
        /// </summary>
        internal static StringContent GetDeviceCommandContent(this string command, string guid) =>
            new StringContent($"Device:GUID:{guid}:{command}");
    }
}
