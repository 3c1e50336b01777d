/*
 * Gathers a device's MAC address, firmware version and clock time through three sequential API
 * calls and merges them into one SystemInfo result that fails as a whole if any call fails.
 */
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace dralaria.driver.peridect_plus.module.utils;

internal static class ApiExtension
{
    internal static async Task<ApiResult<SystemInfo>> GetDeviceInfo(this IPeridectPlusApi peridectPlusApi,
        CancellationToken token)
    {
        ApiResult<PhysicalAddress> macResult = await peridectPlusApi.GetMac(token);
        ApiResult<string> versionResult = await peridectPlusApi.GetVersion(token);
        ApiResult<DateTime> timeResult = await peridectPlusApi.GetTime(token);

        // All three calls have already run even if an earlier one failed; any single failure
        // yields an unsuccessful result with default data.
        if (!macResult.Success || !versionResult.Success || !timeResult.Success)
        {
            return new ApiResult<SystemInfo>( false, default);
        }

        // PhysicalAddress.ToString gives hex digits with no separators, and a colon is appended
        // after every two characters, so 001A2B becomes 00:1A:2B: and the next line drops the
        // trailing colon.
        string macAddress = Regex.Replace(macResult.Data.ToString(), ".{2}", "$0:");
        macAddress = macAddress.Remove(macAddress.Length - 1);

        // Removes NUL characters from both ends of the version text.
        string version = versionResult.Data.Trim('\0');

        return new ApiResult<SystemInfo>(true, new SystemInfo(macAddress, version, TimeOnly.FromDateTime(timeResult.Data)));
    }
}
