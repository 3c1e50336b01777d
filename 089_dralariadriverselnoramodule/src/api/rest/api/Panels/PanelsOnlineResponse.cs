/*
 * Holds a status of unspecified type with two lists of panel identifier strings, one of panels
 * online and one of panels offline.
 */
using System.Collections.Generic;

namespace dralaria.driver.selnora.module.api.rest.api.panels;
// ReSharper disable once UnusedAutoPropertyAccessor.Global
public record PanelsOnlineResponse {
    public object                 ResponseStatus { get; set; } = default!;
    public List<string>           PanelsOnline   { get; set; } = default!;
    public List<string>           PanelsOffline  { get; set; } = default!;
}
