/*
 * Reads the settings the driver needs from the root and its controllers, and falls back to
 * defaults for missing or unusable values. These cover the connection address, the terminal list,
 * the request timeout and each controller's terminal number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dralaria.boilerplate.common;
using dralaria.driver.heart.module.api.interfaces;
using dralaria.driver.heart.module.consts;
using dralaria.driver.heart.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.heart.module.extensions;

internal static class SettingsExtensions
{
    #region Internal methods

    internal static ConnectionSettings GetConnectionSettings(this RootNode<IHeartApi> root)
    {
        var ip   = root.Settings.Get<string>("param_ip_address", "127.0.0.1");
        var port = root.Settings.Get<ushort>("param_port",        (ushort)9000);

        return new ConnectionSettings(ip, port);
    }

    internal static IEnumerable<byte> GetConnectedTerminals(this RootNode<IHeartApi> root)
    {
        var numbers = root.Settings.Get<string>("param_terminal_numbers", "1,2,3,4,5");

        // A blank list means every address from 1 to 255 is used.
        if (string.IsNullOrWhiteSpace(numbers))
            return Enumerable.Range(1, 255)
                             .Select(x => (byte)x);

        // Entries are trimmed and parsed, and unparseable, zero and repeated numbers are dropped,
        // so " 3, 0,x,3,256" yields only 3, since 256 fails byte parsing. The array is built once
        // rather than parsed again on each enumeration.
        return numbers.Split(',', StringSplitOptions.RemoveEmptyEntries)
                      .Select(s => byte.TryParse(s.Trim(),
                                                 out var num)
                                       ? num
                                       : (byte?)null)
                      .OfType<byte>()
                      .Where(v => v > 0)
                      .Distinct()
                      .ToArray();
    }

    internal static HeartOptions GetHeartOptions(this RootNode<IHeartApi> root)
    {
        var timeout = root.Settings.Get<int>("param_timeout", 30);
        // A zero or negative timeout falls back to 30 seconds.
        if (timeout <= 0) timeout = 30;
        return new HeartOptions { Timeout = TimeSpan.FromSeconds(timeout) };
    }

    internal static byte GetTerminalNumber(this IUnit unit)
    {
        // Only controller units carry a terminal address; any other unit type raises
        // CoreException.
        if (unit.InternalType != "AX_HEART_CONTROLLER") throw new CoreException("Internal type is wrong");

        return unit.Settings.Get<byte>("param_address");
    }

    #endregion
}
