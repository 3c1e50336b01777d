/*
 * Service modified event carrying the current and previous ServiceDto, the same shape as
 * ModifyResponse; the empty constructor leaves both unset.
 */
using Brivimex.Service.Scm.Dto;

namespace Brivimex.Service.Scm.Service.Events
{
    [Name("modified")]
    public class ModifiedEvent : EntityModification<ServiceDto>
    {
        public ModifiedEvent() { }

        public ModifiedEvent(ServiceDto current, ServiceDto old)
        {
            Current = current;

            Old = old;
        }
    }
}
