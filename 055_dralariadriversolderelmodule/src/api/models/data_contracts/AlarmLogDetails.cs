/*
 * Mutable record of one alarm log entry giving what, where, who and when plus a long ID; the
 * attribute silences the analyzer's naming warning for ID.
 */
using System.Diagnostics.CodeAnalysis;

namespace dralaria.driver.solderel.module.api.models.data_contracts;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public record struct AlarmLogDetails(string What, string Where, string Who, DateTime When, long ID)
{
    public string What { get; set; } = What;
    public string Where { get; set; } = Where;
    public string Who { get; set; } = Who;
    public DateTime When { get; set; } = When;
    public long ID { get; set; } = ID;
}
