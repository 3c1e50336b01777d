/*
 * Extension methods that turn a text action id into one of three IZaryaApi calls, for a single
 * lamp or a lamp group, passing the entity's Id with the caller's transport and cancellation
 * token.
 */
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using dralaria.driver.zarya.module.tree;
using dralaria.lib.driver.transport;

namespace dralaria.driver.zarya.module.api;

public static class ApiExtension
{
    /// <summary>
    /// Matching is exact and case-sensitive, so "off" does not match. An unknown id makes no call
    /// and returns HttpStatusCode.Ambiguous at once.
    /// </summary>
    internal static ValueTask<HttpStatusCode> DoLampAction(this IZaryaApi api, Lamp lamp, string actionId
        , IBlockingTransport<string> blockingTransport, CancellationToken token) => actionId switch
        {
            "OFF" => api.LanternOff(lamp.Id, blockingTransport, token),
            "REGULAR_MODE" => api.LanternDuty(lamp.Id, blockingTransport, token),
            "ALARM_MODE" => api.LanternAlarm(lamp.Id, blockingTransport, token),
            _ => ValueTask.FromResult(HttpStatusCode.Ambiguous)
        };

    /// <summary>
    /// Same mapping as the lamp overload, sent to the group calls with group.Id.
    /// </summary>
    internal static ValueTask<HttpStatusCode> DoLampAction(this IZaryaApi api, LampGroup group, string actionId
        , IBlockingTransport<string> blockingTransport, CancellationToken token) => actionId switch
        {
            "OFF" => api.LanternGroupOff(group.Id, blockingTransport, token),
            "REGULAR_MODE" => api.LanternGroupDuty(group.Id, blockingTransport, token),
            "ALARM_MODE" => api.LanternGroupAlarm(group.Id, blockingTransport, token),
            _ => ValueTask.FromResult(HttpStatusCode.Ambiguous)
        };
}
