/*
 * Instance exited event payload: a ServiceInstanceDto with no added fields.
 */
using Brivimex.Service.Scm.Dto;

namespace Brivimex.Service.Scm.Service.Events
{
    [Name("instance_exited")]
    public class InstanceExitedEvent : ServiceInstanceDto
    {
    }
}
