/*
 * Response of the service get command: a single ServiceDto as an entity item.
 */
using Brivimex.Service.Scm.Dto;

namespace Brivimex.Service.Scm.Service.Commands
{
    [Name("get")]
    public class GetResponse : EntityItem<ServiceDto>
    {
    }
}
