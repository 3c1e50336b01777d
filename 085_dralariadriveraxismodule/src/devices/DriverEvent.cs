/*
 * Record carrying one access event through the driver. CreateInitial seeds it from an AxisEvent
 * with the event time and access point token and leaves every other field for later steps to fill.
 */
using dralaria.driver.axis.module.api.requests.EventLoggerService;
using dralaria.driver.axis.module.utils;

namespace dralaria.driver.axis.module.devices;

public record DriverEvent
{
    public DriverEventType EventType { get; set; }
    public string DriverEventID { get; set; } = string.Empty;
    public string? ParentID { get; set; }
    public string AxisID { get; set; } = string.Empty;
    public string FriendlyName { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public DateTime EventDateTime { get; set; }
    public string? CredentialTokenID { get; set; }
    public string? CardNumber { get; set; }
    public string? PIN { get; set; }
    public bool? Enabled { get; set; }
    public string? UserUID { get; set; }
    public bool AccessIn { get; set; }

    /// <summary>
    /// Throws ArgumentNullException, with the parameter name accessPointToken, when the event has
    /// no AccessPointToken value, so every event created here has a non-null AxisID. EventType and
    /// the remaining fields keep their defaults.
    /// </summary>
    public static DriverEvent CreateInitial(AxisEvent @event) => new()
        {
            EventDateTime = @event.UtcTime,
            AxisID = @event.GetValue("AccessPointToken") ?? throw new ArgumentNullException("accessPointToken")
        };

}
