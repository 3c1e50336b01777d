/*
 * Turns an ApiResult into a MODE_WARNING notification to the observers of the device's root
 * object, but only when the event repeater allows broadcasting; otherwise the call does nothing.
 * The notification carries the message, device, context, job configuration and the result's Result
 * value.
 */
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.lib.configuration.jobconf.interfaces;
using dralaria.lib.driver.configuration;
using dralaria.lib.driver.events.interfaces;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.peridect_plus.module.extensions;

static class IRestApiExtension
{
    internal static void Warn(this
            ApiResult apiResult,
        IDevice device,
        string message,
        IEventRepeater eventRepeater,
        IJobConfiguration jConfig,
        object context)
    {
        if (eventRepeater.CanBroadcast())
        {
            device.GetRootObject()
                .NotifyObservers(
                    _ => maVTypeFactory.MODE_WARNING,
                    message,
                    device,
                    context,
                    jConfig,
                    apiResult.Result);
        }
    }
}
