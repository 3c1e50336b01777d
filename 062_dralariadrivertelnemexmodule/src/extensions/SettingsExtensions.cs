/*
 * Reads connection and titrator settings from node settings, unwraps Param values, and validates
 * them. Any missing, mistyped or out-of-range value raises FormatException.
 */
using dralaria.driver.telnemex.module.models.api_models;
using dralaria.primitives;
using dralaria.primitives.dto.meta;
using System.Text.RegularExpressions;
using dralaria.primitives.poco.interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.driver.telnemex.module.api;
using dralaria.driver.telnemex.module.consts;

namespace dralaria.driver.telnemex.module.extensions
{
    internal static class SettingsExtensions
    {
        private const string _ipPattern = @"^(25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]?[0-9])\.(25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]?[0-9])\.(25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]?[0-9])\.(25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]?[0-9])$";

        internal static ConnectionSettings GetConnectionSettings(this RootNode<ITelnemexApi> root)
        {
            // Get parameters.
            var rawIp = root.Settings.Get(TelnemexConsts.ADDRESS);
            var rawPort = root.Settings.Get(TelnemexConsts.PORT);
            var rawPollInterval = root.Settings.Get(TelnemexConsts.POLL_INTERVAL);

            // Parse.
            return getConnectionSettings(rawIp is Param ipParam ? ipParam.Value : rawIp,
                                         rawPort is Param portParam ? portParam.Value : rawPort,
                                         rawPollInterval is Param pollIntervalParam ? pollIntervalParam.Value : rawPollInterval);
        }

        internal static DataTitratorSettings GetDataTitratorSettings(this IUnit unit)
        {
            // Get parameters.
            var rawIp = unit.Settings.Get(TelnemexConsts.DATA_TITRATOR_IP_ADDRESS);
            var rawPort = unit.Settings.Get(TelnemexConsts.DATA_TITRATOR_PORT);

            // Parse.
            return getDataTitratorSettings(rawIp is Param ipParam ? ipParam.Value : rawIp,
                                           rawPort is Param portParam ? portParam.Value : rawPort);
        }

        private static ConnectionSettings getConnectionSettings(object ipSetting, object portSetting, object pollIntervalSetting)
        {
            // The IP must already be a string. Port and poll interval may be any object whose
            // ToString parses as an int, so both 502 and "502" work.
            if (ipSetting is not string ip || !int.TryParse(portSetting.ToString(), out int port) || !int.TryParse(pollIntervalSetting.ToString(), out int pollInterval))
                throw new FormatException();

            // Check the ip address.
            if (!Regex.IsMatch(ip, _ipPattern) || port < 1 || pollInterval < 1)
                throw new FormatException();

            return new ConnectionSettings(ip, port, pollInterval);
        }

        private static DataTitratorSettings getDataTitratorSettings(object ipSetting, object portSetting)
        {
            // Same rules as the connection settings, without a poll interval.
            if (ipSetting is not string ip || !int.TryParse(portSetting.ToString(), out int port))
                throw new FormatException();

            // Check the ip address.
            if (!Regex.IsMatch(ip, _ipPattern) || port < 1)
                throw new FormatException();

            return new DataTitratorSettings(ip, port);
        }

        internal static bool IsAdditionalInfoRequired(this RootNode<ITelnemexApi> root)
        {
            // A missing setting reads as false.
            return root.Settings.Get(TelnemexConsts.IS_ADDITIONAL_INFO_REQ, false);
        }

    }
}
