/*
 * Marks a method as a delivery handler and carries its settings for that method.
 */
using System;

namespace Brivimex.Service;

[AttributeUsageAttribute(AttributeTargets.Method)]
public sealed class DeliveryHandlerAttribute : Attribute
{
    public string Name { get; set; }
    /// <summary>
    /// Each of the three flags is stored as an OptionalValue&lt;bool&gt;, and its public bool
    /// property converts to and from it implicitly.
    /// </summary>
    internal OptionalValue<bool> WithValidationValue { get; set; }
    public bool WithValidation { get => WithValidationValue; set => WithValidationValue = value; }
    internal OptionalValue<bool> AutoProgressReportingValue { get; set; }
    public bool AutoProgressReporting { get => AutoProgressReportingValue; set => AutoProgressReportingValue = value; }
    internal OptionalValue<bool> IgnoreExpiredValue { get; set; }
    public bool IgnoreExpired { get => IgnoreExpiredValue; set => IgnoreExpiredValue = value; }
    /// <summary>
    /// Data is required unless the method opts out.
    /// </summary>
    public bool IsDataRequired { get; set; } = true;

    public DeliveryHandlerAttribute() { }
}
