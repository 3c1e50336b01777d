/*
 * Declares the event payloads the service manager emits, each tagged with a Name key. Four
 * instance events reuse ServiceInstanceDto; only the crash event adds a field, for standard error
 * text. The registry events carry ServiceDto lists, and the modification event builds its change
 * list the same way ServicesModifyResponse does.
 */
using Newtonsoft.Json;
using Brivimex.Service.Scm.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Service.Scm.Manager.Events
{
    [Name("service_instance_crashed")]
    public class ServiceInstanceCrashedEvent : ServiceInstanceDto
    {
        /// <summary>
        /// Nullable, so a crash event may omit the error text; the JSON key is
        /// standard_error_output.
        /// </summary>
        [JsonProperty(PropertyName = "standard_error_output")]
        public string? StandardErrorOutput { get; set; }
    }

    [Name("service_instance_exited")]
    public class ServiceInstanceExitedEvent : ServiceInstanceDto
    {
    }

    [Name("service_instance_started")]
    public class ServiceInstanceStartedEvent : ServiceInstanceDto
    {
    }

    [Name("service_instance_stopped")]
    public class ServiceInstanceStoppedEvent : ServiceInstanceDto
    {
    }

    [Name("services_modified")]
    public class ServicesModifiedEvent : EntityModifications<ServiceDto>
    {
        public ServicesModifiedEvent()
        {
        }

        public ServicesModifiedEvent(IEnumerable<ServiceDto> current, IEnumerable<ServiceDto> old)
        {
            // Uses the same Name-keyed diff as ServicesModifyResponse, so both produce the same
            // change list from identical inputs.
            this.Changes = GetChanges(current, old, x => x.Name).ToList();
        }
    }

    [Name("services_registered")]
    public class ServicesRegisteredEvent : EntityItems<ServiceDto>
    {
        public ServicesRegisteredEvent()
        {
        }

        public ServicesRegisteredEvent(IEnumerable<ServiceDto> items)
            : base(items)
        {
        }
    }

    [Name("services_unregistered")]
    public class ServicesUnregisteredEvent : EntityItems<ServiceDto>
    {
        public ServicesUnregisteredEvent()
        {
        }

        public ServicesUnregisteredEvent(IEnumerable<ServiceDto> items)
            : base(items)
        {
        }
    }
}
