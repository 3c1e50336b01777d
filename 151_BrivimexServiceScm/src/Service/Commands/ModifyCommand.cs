/*
 * ModifyArguments reuses MutationDto unchanged; ModifyResponse pairs the service's current DTO
 * with its previous one, and its empty constructor leaves both unset.
 */
using Brivimex.Service.Scm.Dto;

namespace Brivimex.Service.Scm.Service.Commands
{
    [Name("modify")]
    public class ModifyArguments : MutationDto
    {
    }

    [Name("modify")]
    public class ModifyResponse : EntityModification<ServiceDto>
    {
        public ModifyResponse() { }

        public ModifyResponse(ServiceDto current, ServiceDto old)
        {
            Current = current;

            Old = old;
        }
    }
}
