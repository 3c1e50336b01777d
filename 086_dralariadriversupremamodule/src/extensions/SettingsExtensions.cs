/*
 * Turns a root node's settings into SupremaConnectionSettings. The host must be an http or https
 * URI, login and password must be present, and the poll period is clamped. Small helpers also read
 * the "dynamic" flag and a numeric suprema_id.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.suprema.module.service;

namespace dralaria.driver.suprema.module.extensions;

internal static class SettingsExtensions
{
    internal static SupremaConnectionSettings GetConnectionSettings(
        this RootNode<ISupremaApi> root,
        IStringLocalizer localizer,
        ILogger? logger = null)
    {
        ArgumentNullException.ThrowIfNull(root);

        var rawHost = root.Settings.Get<string>("api_host")?.Trim() ?? "";
        var login = root.Settings.Get<string>("api_user_login");
        var password = root.Settings.Get<string>("password", "");

        // The legacy "api_user_password" key is used only when "password" is blank and the legacy
        // value is non-empty, and this use is logged.
        if (string.IsNullOrWhiteSpace(password))
        {
            var legacy = root.Settings.Get<string>("api_user_password", "");
            if (!string.IsNullOrEmpty(legacy))
            {
                password = legacy;
                logger?.LogInformation(SupremaConstants.LOG_ID, "Using legacy api_user_password configuration");
            }
        }

        int interval = root.Settings.Get<int>("api_poll_period");

        // When "guid" is missing, a new random value is generated on every call; an unparseable
        // value leaves the default Guid without raising an error.
        Guid.TryParse(root.Settings.Get<string>("guid", Guid.NewGuid().ToString()), out var guid);

        // The poll period is clamped to 500–10000 ms, so 100 becomes 500 and 20000 becomes 10000.
        interval = interval < 500 ? 500 : interval;
        interval = interval > 10000 ? 10000 : interval;

        // Both checks throw a plain Exception with a localized message; the host must parse with
        // an http or https scheme.
        if (!Uri.TryCreate(rawHost, new UriCreationOptions(), out var uri) || !Regex.Match(uri.Scheme, "^https?$").Success)
            throw new Exception((string)localizer["err_invalid_host_specified"]);

        if (string.IsNullOrWhiteSpace(login) || string.IsNullOrWhiteSpace(password))
            throw new Exception((string)localizer["err_login_andor_pass_not_specified"]);

        if (logger != null && uri.Port is 80 or 443 &&
            !uri.Host.Equals("localhost", StringComparison.OrdinalIgnoreCase) && uri.Host != "127.0.0.1")
        {
            logger.LogWarning(
                SupremaConstants.LOG_ID,
                "BioStar api_host uses port {Port}; typical BioStar HTTPS port is 441 ({Host})",
                uri.Port,
                rawHost);
        }

        return new SupremaConnectionSettings(
            Host: uri.ToString(),
            Login: login!,
            Password: password!,
            PollPeriodMs: interval,
            RootUid: root.Uid,
            SyncGuid: guid);
    }

    internal static bool IsDynamicEnabled(this RootNode<ISupremaApi> root)
    {
        return root.Settings.Get<bool>("dynamic", false);
    }

    /// <summary>
    /// A long or int value is used as is and a string is parsed with invariant culture; anything
    /// else, including null settings, gives 0.
    /// </summary>
    internal static long GetSupremaId(this ISettings settings) =>
        settings?.Get<object>("suprema_id") switch
        {
            long l  => l,
            int i   => i,
            string s when long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed) => parsed,
            _       => 0
        };
}
