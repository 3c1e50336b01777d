/*
 * Record pairing a time zone's Uid and Token with the ControllerUid it belongs to.
 */
namespace dralaria.driver.axis.module.models;

public record AxisDBTimeZone
{
    public string Uid { get; set; } = string.Empty;
    public string Token { get; set; } = string.Empty;
    public string ControllerUid { get; set; } = string.Empty;
}
