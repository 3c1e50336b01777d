/*
 * Settable Description for requests. This interface does not extend IAxisBaseRequest.
 */
namespace dralaria.driver.axis.module.api.requests.interfaces;

public interface IDescriptionRequest
{
    string Description { get; set; }
}
