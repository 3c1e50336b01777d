#nullable enable

using dralaria.driver.selnora.module.api.messages;
using System.Runtime.Serialization;

namespace dralaria.driver.selnora.module.api.Realtime.Events;

/// <summary>
/// Cyvonix Control Center REST Push Notification
/// Event arguments
/// </summary>
[DataContract]
public class OutputStatusEventArgs : BaseStatus
{
    /// <summary>
    /// Output state
    /// </summary>
    [DataMember(Name = "status")]
    public bool? Status { get; set; }

    /// <summary>
    /// Output enabled
    /// </summary>
    [DataMember(Name = "enabled")]
    public bool? Enabled { get; set; }

    /// <summary>
    /// Output overridden
    /// </summary>
    [DataMember(Name = "overridden")]
    public bool? OverrideState { get; set; }

    /// <summary>
    /// Output inverted
    /// </summary>
    [DataMember(Name = "inverted")]
    public bool? Inverted { get; set; }

    /// <summary>
    /// Timezone mode
    /// </summary>
    [DataMember(Name = "TimeZone")]
    public string? TimeZone { get; set; }
}
