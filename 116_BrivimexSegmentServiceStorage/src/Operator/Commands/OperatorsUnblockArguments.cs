/*
 * Arguments named operators_unblock: operator string ids through EntityIDs, plus a reason for the
 * unblock.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Commands;

using global::System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;

[global::System.Name("operators_unblock")]
public class OperatorsUnblockArguments: EntityIDs<String>
{
    public OperatorsUnblockArguments() {}
    public OperatorsUnblockArguments(string item): base(item) {}
    public OperatorsUnblockArguments(IEnumerable<String> items): base(items) {}

    /// <summary>
    /// JsonRequired makes Newtonsoft deserialization throw when reason is missing or null, despite
    /// the nullable string type.
    /// </summary>
    [JsonProperty(PropertyName = "reason")] [JsonRequired] public string? Reason { get; set; }
}
