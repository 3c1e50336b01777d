/*
 * Holds an optional DeviceResponse and Response, either of which may be null.
 */
namespace dralaria.driver.suprema.module.api.error_messages;

public class ApiResponse
{
    public DeviceResponse? DeviceResponse { get; set; }
    public Response? Response { get; set; }
}
