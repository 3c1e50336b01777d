/*
 * Base record for requests sent to the /vapix/pacs service path. Subclasses supply the request
 * body through Content.
 */
using System.Collections.Concurrent;
using dralaria.driver.axis.module.api.requests.interfaces;
using MediatR;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record AccessControlRequest() : IAxisBaseRequest
{
    public string Service => "/vapix/pacs";

    private readonly object? _content;
    /// <summary>
    /// This returns null here because _content is never assigned. Requests that carry a body
    /// override it.
    /// </summary>
    public virtual object? Content => _content;

}
