/*
 * Settable Name for requests. This interface does not extend IAxisBaseRequest.
 */
namespace dralaria.driver.axis.module.api.requests.interfaces;

public interface INameRequest
{
    string Name { get; set; }
}
