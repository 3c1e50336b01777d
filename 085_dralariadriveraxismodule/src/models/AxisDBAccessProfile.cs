/*
 * Record linking a profile Uid and Token to a time zone, an access point and a controller, each
 * referenced by its Uid string.
 */
namespace dralaria.driver.axis.module.models;

public record AxisDBAccessProfile
{
    public string Uid { get; set; } = string.Empty;
    public string Token { get; set; } = string.Empty;
    public string TimezoneUid { get; set; } = string.Empty;
    public string AccessPointUid { get; set; } = string.Empty;
    public string ControllerUid { get; set; } = string.Empty;
}
