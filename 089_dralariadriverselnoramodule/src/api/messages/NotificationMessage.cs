#nullable enable

using dralaria.driver.selnora.module.api.realtime.enums;
using System;

namespace dralaria.driver.selnora.module.api.messages;

/// <summary>
/// Notification message
/// </summary>
public record NotificationMessage
{
    /// <summary>
    /// Type
    /// </summary>
    public NotificationType Type { get; set; }

    /// <summary>
    /// Reason
    /// </summary>
    public AccessGrantedDeniedTypes Reason { get; set; }

    /// <summary>
    /// ReaderID
    /// </summary>
    public int? ReaderID { get; set; }

    /// <summary>
    /// User ID
    /// </summary>
    public int? UserID { get; set; }

    /// <summary>
    /// Site code
    /// </summary>
    public string? SiteCode { get; set; }

    /// <summary>
    /// Card number
    /// </summary>
    public string? CardNumber { get; set; }

    /// <summary>
    /// Date time of event
    /// </summary>
    public DateTime EventTime { get; set; }
}
