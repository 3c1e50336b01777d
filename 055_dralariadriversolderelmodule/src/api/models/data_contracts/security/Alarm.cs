/*
 * Bundles one branch's alarm logs, summaries and counters into a single value, where the nullable
 * counts may be absent.
 */
namespace dralaria.driver.solderel.module.api.models.data_contracts.security;
/// <summary>
/// A default instance leaves the arrays and strings null.
/// </summary>
public record struct Alarm(long AlarmLastId,
    AlarmLog[] AlarmLogList,
    AlarmData[] AlarmLogMax,
    int BranchId,
    string BranchName,
    AlarmSumary[] BranchSummaryList,
    int DisconnectedController,
    int? DoorForceAlarm,
    int? DoorHeldAlarm,
    int HeadCount,
    int? TamperFailure,
    int? Total,
    int? TotalInput,
    int? TotalOutput);
