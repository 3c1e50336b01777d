/*
 * Base for schedule requests: all of them target "/vapix/schedule", and Content is null unless a
 * subclass overrides it.
 */
using System.Text.Json.Serialization;
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.ScheduleService;

public record ScheduleRequest : IAxisBaseRequest
{
    public string Service => "/vapix/schedule";
    public virtual object? Content { get; }
}
