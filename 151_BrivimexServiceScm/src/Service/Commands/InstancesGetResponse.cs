/*
 * Response of instances_get: a collection of ServiceInstanceDto entity items.
 */
using Brivimex.Service.Scm.Dto;

namespace Brivimex.Service.Scm.Service.Commands
{
    [Name("instances_get")]
    public class InstancesGetResponse : EntityItems<ServiceInstanceDto>
    {
    }
}
