/*
 * Defines the argument and response types of operator_current_password_set, which share one
 * command name. The arguments carry the old and new password strings. The response wraps one
 * OperatorDto in Item, set directly by its second constructor.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Operator.Dto;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operator_current_password_set")]
    public class OperatorCurrentPasswordSetArguments
    {
        /// <summary>
        /// Both password fields are Required.Always, so a request that omits either one, or sends
        /// null, fails deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "new_password", Required = Required.Always)]
        public string NewPassword { get; set; }
        
        [JsonProperty(PropertyName = "old_password", Required = Required.Always)]
        public string OldPassword { get; set; }
    }

    [Name("operator_current_password_set")]
    public class OperatorCurrentPasswordSetResponse : EntityItem<OperatorDto>
    {
        public OperatorCurrentPasswordSetResponse()
        {
        }

        public OperatorCurrentPasswordSetResponse(OperatorDto item)
        {
            Item = item;
        }
    }
}
