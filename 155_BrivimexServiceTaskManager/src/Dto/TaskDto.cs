using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Json.Serialization;
using System.Json.Serialization.ISO8601;
using FluentValidation;
using Brivimex.Service.TaskManager.Resources;
using Brivimex.Service.TaskManager.TriggerParameters;

namespace Brivimex.Service.TaskManager.Dto
{
    /// <summary>
    /// Extension helpers shared by the task DTOs: building digests and checking trigger parameters
    /// before a trigger is used.
    /// </summary>
    public static class Xtensions
    {
        /// <summary>
        /// <c>ToDigestDto</c> converts a <c>TaskDto</c> into a TaskDigestDto.
        /// </summary>
        /// <remarks>
        /// The returned <c>TaskDigestDto</c> instance contains only members shared by <c>TaskDigestDto</c>.
        /// </remarks>
        /// <param name="this">
        /// The instance of this <c>TaskDto</c>.
        /// </param>
        public static TaskDigestDto ToDigestDto(this TaskDto @this) =>
            new TaskDigestDto
            {
                ID = @this.ID,
                Title = @this.Title,
                Description = @this.Description,
                Enabled = @this.Enabled,
                IsConcurrentExecutionDisabled = @this.IsConcurrentExecutionDisabled,
                CorrelationData = @this.CorrelationData,
            };
        
        /// <summary>
        /// <c>Validate</c> validates a <c>TaskTriggerDto</c> throwing a ValidationException on error.
        /// </summary>
        /// <param name="this">
        /// The instance of this <c>TaskTriggerDto</c>.
        /// </param>
        public static bool Validate(this TaskTriggerDto @this)
        {
            // Validate either returns true or throws a ValidationException, so callers can rely on
            // the exception alone to reject a trigger.
            switch (@this.Type)
            {
                // Event triggers must carry parameters that read as EventTriggerParameters.
                case TaskTriggerType.Event:
                    return CheckEventParameters(@this);
                // Periodic triggers must carry parameters that read as PeriodicTriggerParameters
                // with a non-empty rule.
                case TaskTriggerType.Periodic:
                    return CheckPeriodicParameters(@this);
                // Any other trigger type is rejected, so adding a new TaskTriggerType value needs
                // a matching case here.
                default:
                    throw new ValidationException(TaskManagerValidationErrors.TriggerTypeUnknown);
            }
        }
        
        /// <summary>
        /// Reads the parameters as event trigger parameters and writes the parsed form back onto
        /// the trigger.
        /// </summary>
        private static bool CheckEventParameters(TaskTriggerDto dto)
        {
            // The raw JObject is read into the typed parameters so that its shape is checked
            // before use.
            var parameters = dto.Parameters.FromJson<EventTriggerParameters>();
            // Parameters that yield no object are rejected before the trigger is rewritten.
            if (parameters.IsNull()) throw new ValidationException(TaskManagerValidationErrors.TriggerIsEmptyParameters);
            
            // The parameters are replaced with the serialized typed object, so stored parameters
            // always match the EventTriggerParameters shape.
            dto.Parameters = parameters.ToJson().As<JObject>();
            
            return true;
        }
        
        /// <summary>
        /// Reads the parameters as periodic trigger parameters, requires a rule and writes the
        /// parsed form back onto the trigger.
        /// </summary>
        private static bool CheckPeriodicParameters(TaskTriggerDto dto)
        {
            var parameters = dto.Parameters.FromJson<PeriodicTriggerParameters>();
            // The typed parameters must exist before their rule can be read below.
            if (parameters.IsNull()) throw new ValidationException(TaskManagerValidationErrors.TriggerIsEmptyParameters);
            // A periodic trigger without rule text cannot be scheduled, so an empty rule is
            // rejected.
            if (parameters.Rule.Rule.IsNullOrEmpty()) throw new ValidationException(TaskManagerValidationErrors.PeriodicRuleIsEmpty);
            
            // The trigger keeps the parameters as serialized from the typed object, not the JSON
            // as sent.
            dto.Parameters = parameters.ToJson().As<JObject>();
            
            return true;
        }
    }        

    /// <summary>
    /// Defines the task to return.
    /// </summary>
    public class TaskDto
    {
        /// <summary>
        /// The unique identifier of the existing task.
        /// </summary>
        [JsonProperty(PropertyName = "id")] [JsonRequired]
        public string ID { get; set; }

        /// <summary>
        /// The date of when the task was added to the registry.
        /// </summary>
        [JsonProperty(PropertyName = "added_at")]
        [JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
        public DateTimeOffset AddedAt { get; set; }

        /// <summary>
        /// The name or the identifier of the user who added the task.
        /// </summary>
        [JsonProperty(PropertyName = "added_by")]
        public EntityNameTitle AddedBy { get; set; }

        /// <summary>
        /// The valid localizable title associated with the task.
        /// </summary>        
        [JsonProperty(PropertyName = "title")] [JsonRequired]
        public LocalizedString Title { get; set; }

        /// <summary>
        /// The valid localizable description associated with the task.
        /// </summary>        
        [JsonProperty(PropertyName = "description")]
        public LocalizedString Description { get; set; }
        
        /// <summary>
        /// The actions which must be performed when a triggers occur.
        /// </summary>
        [JsonProperty(PropertyName = "actions")] [JsonRequired]
        public List<TaskActionWithDefinitionDto> Actions { get; set; }
        
        /// <summary>
        /// The value indicating whether the task is enabled for execution.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")] [JsonRequired]
        public bool Enabled { get; set; }

        /// <summary>
        /// The value indicating whether the task allows concurrent execution.
        /// </summary>
        /// <remarks>
        /// Determines whether the task should be restarted if it is already running.
        /// </remarks>
        [JsonProperty(PropertyName = "is_concurrent_execution_disabled")]
        public bool IsConcurrentExecutionDisabled { get; set; }

        /// <summary>
        /// The arbitrary correlation data value that is passed out-of-band.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }

        /// <summary>
        /// The triggers which are used to signal the task is ready to execute.
        /// </summary>
        [JsonProperty(PropertyName = "triggers")]
        public List<TaskTriggerDto> Triggers { get; set; } = new List<TaskTriggerDto>();
    }
}
