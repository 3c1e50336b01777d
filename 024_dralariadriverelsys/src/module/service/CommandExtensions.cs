/*
 * Turns an action whose id is REACT followed by two uppercase hex digits into an ApiReact request
 * for the unit, taking the device id from its sdk_id setting.
 */
namespace dralaria.driver.elsys.module.service
{
    using System.Globalization;
    using System.Text.RegularExpressions;
    using dralaria.driver.elsys.module.api.api_models;
    using dralaria.driver.elsys.module.extensions;
    using dralaria.primitives.poco.interfaces;
    using dralaria.primitives.poco.interfaces.messages;
    using dralaria.primitives.server.exceptions;
    using Microsoft.Extensions.Logging;

    internal static partial class CommandExtensions
    {
        internal static ApiReact CreateCommand(this IAction action, ILogger logger, IUnit unit)
        {
            // The two captured digits always fit a byte, so REACT1F gives command 31. An id that
            // does not match, such as lowercase react1f, leaves the group empty, and TryParse
            // fails.
            if (!byte.TryParse(CommandRegex().Match(action.Id).Groups["cmd"].Value, NumberStyles.HexNumber, null, out byte cmd))
            {
                throw new CoreException("Command cannot be executed " + action.Id);
            }

            int sdkId = unit.Settings.Get<int>("sdk_id");
            return new ApiReact { Command = cmd, SdkId = sdkId, Type = unit.InternalType.GetDevType(), };
        }

        [GeneratedRegex("^REACT(?<cmd>[0-9A-F]{2})$")]
        private static partial Regex CommandRegex();
    }
}
