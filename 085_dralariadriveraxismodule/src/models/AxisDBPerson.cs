/*
 * Record linking a person's Uid to its UserId and controller, all empty by default.
 */
namespace dralaria.driver.axis.module.models;

public record AxisDBPerson
{
    public string Uid { get; set; } = string.Empty;
    public string UserId { get; set; } = string.Empty;
    public string ControllerUid { get; set; } = string.Empty;
}
