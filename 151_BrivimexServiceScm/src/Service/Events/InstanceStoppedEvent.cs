/*
 * Instance stopped event payload: a ServiceInstanceDto with no added fields.
 */
using Brivimex.Service.Scm.Dto;

namespace Brivimex.Service.Scm.Service.Events
{
    [Name("instance_stopped")]
    public class InstanceStoppedEvent : ServiceInstanceDto
    {
    }
}
